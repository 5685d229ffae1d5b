/*
 * Bridges a trading platform and an INtListener in both directions: the constructor opens a
 * single-instance WCF host, and the platform's inbound market-data, status and order events are
 * forwarded to the listener. The service behavior makes WCF use this one object for all calls and
 * run them one at a time. AddInstrument or subscribe creates a per-alias Snapshot. Bid and ask
 * updates are stored on that Snapshot so that later trades can be classified by aggressor before
 * its TradeAggregator emits them. Outbound order commands from the listener go through a service
 * client, and each is retried once on a freshly created client after a failure.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using DallaNix.Adapter.Common;
using DallaNix.Adapter.Counters;
using DallaNix.WcfProxy;

namespace DallaNix.Adapter.Nt
{
    /// <summary>
    /// <see cref="NtProvider"/> provides interface between client and server
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    internal sealed class NtProvider : IDallaNixService, INtProvider, IProviderBase, IDisposable
    {
        /// <summary>
        /// The listener registration happens before the mutex check, so the listener is linked even
        /// when no host is opened. The timer fires once, two seconds after construction, because a
        /// period of -1 ms disables repeats. It then signals the named wait handle.
        /// </summary>
        public NtProvider(INtListener listener, String synchronizationObjectName)
        {
            _listener = listener;
            _listener.add_listener(this);
            _mutex = DallaNixServiceHost.TryAcquireInstanceMutex();
            // When no instance mutex is obtained, the provider has neither a WCF host nor a
            // startup timer. Order commands still work, because they use the service client field.
            if (null == _mutex)
            {
                return;
            }
            StartWcfHost();
            if (!String.IsNullOrEmpty(synchronizationObjectName))
                _startupSignalTimer = new System.Threading.Timer(delegate(Object state) { EventWaitHandle.OpenExisting(synchronizationObjectName).Set(); }, null, TimeSpan.FromSeconds(2), TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Dispose(false) does nothing, so only explicit Dispose, shut_down or fini stop the host
        /// and release the mutex.
        /// </summary>
        ~NtProvider()
        {
            Dispose(false);
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool isDisposing)
        {
            // On the finalizer path the host and mutex may already have been finalized, so they
            // are touched only during explicit disposal.
            if (!isDisposing) return;
            StopWcfHost();
        }

        private void StartWcfHost()
        {
            Uri baseAddress = new Uri(DallaNixServiceHost.DallaNixServiceAddress);
            _host = new ServiceHost(this, baseAddress);
            _host.AddServiceEndpoint(typeof (IDallaNixService),
                                     DallaNixServiceHost.BindingFor(baseAddress.AbsoluteUri), baseAddress);
            _host.Open();
        }

        /// <summary>
        /// Each field is nulled after use, so the repeated calls from Dispose, shut_down and fini
        /// do nothing after the first one.
        /// </summary>
        private void StopWcfHost()
        {
            if (_mutex != null)
            {
                _mutex.ReleaseMutex();
                _mutex = null;
            }
            if (_host != null)
            {
                _host.Close();
                _host = null;
            }
        }

        public void OnWarning(String message, bool showPopup)
        {
            _listener.on_warn(message, showPopup);
        }

        public void AddInstrument(String symbol, String exchange, String type, double pips, double multiplier, String alias)
        {
            _listener.add_instrument(symbol, exchange, type, pips, multiplier, alias);
            // Any existing snapshot for the alias is replaced, which resets Bid and Ask to NaN.
            // The pips value is kept separately so that a later subscribe can rebuild the snapshot
            // with the same tick size.
            _subscribed[alias] = new Snapshot(_listener, alias, pips);
            _pips[alias] = pips;
        }

        public void DelInstrument(String symbol, String message)
        {
            _listener.remove_instrument(symbol, message);
        }

        public void OnTrade(String alias, double price, Int64 size)
        {
            Snapshot snapshot;
            // Trades for an alias with no snapshot, meaning one never added or since unsubscribed,
            // are dropped silently.
            if (_subscribed.TryGetValue(alias, out snapshot))
                snapshot.OnTrade(price, size);
        }

        public void OnBid(String alias, double price, Int64 volume)
        {
            Snapshot snapshot;
            if (_subscribed.TryGetValue(alias, out snapshot))
            {
                // The aggregator is notified of the depth change, and the stored bid becomes the
                // reference used to classify the aggressor of later trades on this alias.
                snapshot.OnDepth();
                snapshot.Bid = price;
                // The boolean marks the side: true means bid, and OnAsk passes false.
                _listener.on_data(alias, true, price, volume);
            }
        }

        public void OnAsk(String alias, double price, Int64 volume)
        {
            Snapshot snapshot;
            if (_subscribed.TryGetValue(alias, out snapshot))
            {
                snapshot.OnDepth();
                snapshot.Ask = price;
                _listener.on_data(alias, false, price, volume);
            }
        }

        public void OnDepthData(String alias, int marketDataType, int position, int operation, double price, Int64 volume)
        {
            // The counter times the whole handler, including the lookup, even when the alias is
            // unknown and nothing is forwarded.
            _domTimeCounter.Start();
            Snapshot snapshot;
            if (_subscribed.TryGetValue(alias, out snapshot))
            {
                snapshot.OnDepth();
                _listener.on_depth_data(alias, marketDataType, String.Empty, position, operation, price, volume);
            }
            _domTimeCounter.Stop();
        }

        public int SelectAccount(String[] accounts)
        {
            // The account is chosen once and cached. The listener is asked only when there is more
            // than one account; otherwise index 0 is used, even for an empty array. For example,
            // if the first call with ["A","B"] yields 1, a later call with ["C"] still returns 1.
            lock (_listener)
            {
                if (_accountNumber < 0)
                    _accountNumber = accounts.Length > 1 ? _listener.select_account(accounts) : 0;
                return _accountNumber;
            }
        }

        public void OnStatus(String alias, double pnl, int position, int workingBuy, int workingSell, int volume, string avgPrice)
        {
            // The listener's parameter order differs from this method's: avgPrice moves ahead of
            // workingBuy.
            _listener.on_status(alias, pnl, position, avgPrice, workingBuy, workingSell, volume);
        }

        public void OnExecution(string alias, string orderId, string executionId, bool isOrderFilled, double price, int size)
        {
            _listener.on_execution(alias, orderId, executionId, isOrderFilled, price, size);
        }

        public void OnNewOrder(string alias, string orderId, bool isBuy, double price, int size)
        {
            _listener.on_new_order(alias, orderId, isBuy, price, size);
        }

        public void OnOrderCancelled(string alias, string orderId)
        {
            _listener.on_order_cancelled(alias, orderId);
        }

        public void OnOrderUpdated(string alias, string orderId, double price, int size)
        {
            _listener.on_order_updated(alias, orderId, price, size);
        }

        /// <summary>
        /// This falls back to a pips value of 1 when AddInstrument never recorded one. Trades then
        /// round to whole price units, so a trade at 101.3 is reported as 101.
        /// </summary>
        void IProviderBase.subscribe(String alias, String exchange, String type)
        {
            double pips;
            _subscribed[alias] = new Snapshot(_listener, alias, _pips.TryGetValue(alias, out pips) ? pips : 1);
        }

        /// <summary>
        /// Only the snapshot is removed, and the recorded pips stay, so resubscribing keeps the
        /// instrument's tick size.
        /// </summary>
        void IProviderBase.unsubscribe(String alias)
        {
            _subscribed.Remove(alias);
        }

        /// <summary>
        /// The call is tried once and, after any exception, retried once on a new client. If the
        /// retry also fails, the error is logged and the listener sees a rejection with an empty
        /// order id.
        /// </summary>
        void IProviderBase.send_order(String alias, bool isBuy, double limitPrice, double stopPrice, int size, string duration)
        {
            try
            {
                _ninjaTraderServiceClient.SendOrder(alias, isBuy, limitPrice, stopPrice, size, duration);
            }
            catch (Exception)
            {
                try
                {
                    RecreateClient();
                    _ninjaTraderServiceClient.SendOrder(alias, isBuy, limitPrice, stopPrice, size, duration);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("send_order() problem: {0}", e.ToString());
                    _listener.on_order_rejected(alias, String.Empty, isBuy, limitPrice, size);
                }
            }
        }

        /// <summary>
        /// This follows the same retry-once pattern as send_order, but a final failure is only
        /// logged and the listener is not told.
        /// </summary>
        void IProviderBase.ModifyOrderPrice(string alias, string orderId, double price)
        {
            try
            {
                _ninjaTraderServiceClient.ModifyOrderPrice(alias, orderId, price);
            }
            catch (Exception)
            {
                try
                {
                    RecreateClient();
                    _ninjaTraderServiceClient.ModifyOrderPrice(alias, orderId, price);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("ModifyOrder() problem: {0}", e);
                }
            }
        }

        /// <summary>
        /// This uses the same retry-once pattern. Unlike its siblings it is a public member rather
        /// than an explicit interface implementation.
        /// </summary>
        public void ModifyOrderSize(string alias, string orderId, int quantity)
        {
            try
            {
                _ninjaTraderServiceClient.ModifyOrderSize(alias, orderId, quantity);
            }
            catch (Exception)
            {
                try
                {
                    RecreateClient();
                    _ninjaTraderServiceClient.ModifyOrderSize(alias, orderId, quantity);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("ModifyOrder() problem: {0}", e);
                }
            }
        }

        void IProviderBase.cancel_order(String alias, String orderId)
        {
            try
            {
                _ninjaTraderServiceClient.CancelOrder(alias, orderId);
            }
            catch (Exception)
            {
                try
                {
                    RecreateClient();
                    _ninjaTraderServiceClient.CancelOrder(alias, orderId);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("cancel_order() problem: {0}", e);
                }
            }
        }

        void IProviderBase.cancel_all(String alias)
        {
            try
            {
                _ninjaTraderServiceClient.CancelAll(alias);
            }
            catch (Exception)
            {
                try
                {
                    RecreateClient();
                    _ninjaTraderServiceClient.CancelAll(alias);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("cancel_all() problem: {0}", e.ToString());
                }
            }
        }

        void IProviderBase.close_positions(String alias)
        {
            try
            {
                _ninjaTraderServiceClient.ClosePositions(alias);
            }
            catch (Exception)
            {
                try
                {
                    RecreateClient();
                    _ninjaTraderServiceClient.ClosePositions(alias);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("close_positions() problem: {0}", e.ToString());
                }
            }
        }

        /// <summary>
        /// This does the same as fini: it drops every snapshot so that later events are ignored,
        /// then stops the host.
        /// </summary>
        void IProviderBase.shut_down()
        {
            _subscribed.Clear();
            StopWcfHost();
        }

        void IProviderBase.fini()
        {
            _subscribed.Clear();
            StopWcfHost();
        }

        String IProviderBase.format_price(String alias, double price)
        {
            // Every alias gets an empty string here; no formatting is done.
            return String.Empty;
        }

        /// <summary>
        /// Errors from closing the old client are swallowed, because a faulted WCF channel throws
        /// on Close, and that must not stop its replacement from being created.
        /// </summary>
        private void RecreateClient()
        {
            Console.Error.WriteLine("Creating a new client");
            try
            {
                _ninjaTraderServiceClient.Close();
            }
            catch (Exception)
            {
            }
            _ninjaTraderServiceClient = new NinjaTraderServiceClient();
        }

        /// <summary>
        /// Holds per-alias trade state. Prices go into the aggregator as integer ticks (price
        /// divided by pips, then rounded), and the callback multiplies them back. With pips 0.25, a
        /// trade at 100.5 becomes tick 402 and is reported as 100.5.
        /// </summary>
        private sealed class Snapshot : ITradeListener
        {
            public Snapshot(INtListener listener, string alias, double pips)
            {
                _tradeAggregator = new TradeAggregator(this);
                _listener = listener;
                _alias = alias;
                _pips = pips;
                Bid = Double.NaN;
                Ask = Double.NaN;
            }

            public double Bid { get; set; }
            public double Ask { get; set; }

            public void OnTrade(double price, Int64 size)
            {
                _tradeAggregator.ApplyTrade((int)Math.Round(price/_pips), (int) size,
                                            Aggressor.Calculate(price, Bid, Ask, Double.NaN, 0));
            }

            public void OnDepth()
            {
                _tradeAggregator.ApplyDepth();
            }

            void ITradeListener.OnTrade(int price, int volume, int aggressor)
            {
                // The aggregator calls this for each trade it emits, turning tick units back into
                // a price for the listener.
                _listener.on_trade(_alias, price*_pips, volume, aggressor, 0);
            }

            private readonly TradeAggregator _tradeAggregator;
            private readonly INtListener _listener;
            private readonly string _alias;
            private readonly double _pips;
        }

        private readonly INtListener _listener;

        private ServiceHost _host;
        private Mutex _mutex;
        private System.Threading.Timer _startupSignalTimer;
        /// <summary>
        /// Ordinal comparison makes alias lookup case-sensitive and culture-independent, so "ES"
        /// and "es" are separate entries.
        /// </summary>
        private readonly IDictionary<string, Snapshot> _subscribed = new Dictionary<string, Snapshot>(StringComparer.Ordinal);
        /// <summary>
        /// Tick sizes recorded by AddInstrument and read by subscribe; entries are never removed.
        /// </summary>
        private readonly IDictionary<string, double> _pips = new Dictionary<string, double>(StringComparer.Ordinal);
        private readonly ITimeCounter _domTimeCounter = CountersFactory.GetDomAverageTimeCounter();
        /// <summary>
        /// -1 means no account has been chosen yet; SelectAccount replaces it on its first call.
        /// </summary>
        private int _accountNumber = -1;
        /// <summary>
        /// Created with the provider and replaced only by RecreateClient after a failed command.
        /// </summary>
        private NinjaTraderServiceClient _ninjaTraderServiceClient = new NinjaTraderServiceClient();
    }
}
