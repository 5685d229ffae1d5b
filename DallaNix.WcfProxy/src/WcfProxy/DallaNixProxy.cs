/*
 * Connects per-chart instrument callbacks to an external DallaNix process through a service
 * client, and starts that process when no running instance is detected. Each instance registers in
 * a shared static dictionary under the alias "symbol @ exchange", and only the first instance in
 * an alias's list sends data or raises command events. While the process start is pending,
 * instance calls are saved as delegates and replayed once the launched process sets a named
 * startup event. Any failed client call resets the shared flags and empties the registry, then
 * rethrows to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using DallaNix.Adapter.Nt;

namespace DallaNix.WcfProxy
{
    public sealed class DallaNixProxy
    {
        /// <summary>
        /// Lists are kept per alias, and their order decides which proxy is active: index 0
        /// forwards and receives commands, and later entries wait until earlier ones are removed.
        /// Ordinal comparison means aliases must match exactly, including case.
        /// </summary>
        private static readonly IDictionary<string, List<DallaNixProxy>> _proxies =
            new Dictionary<string, List<DallaNixProxy>>(StringComparer.Ordinal);

        private static readonly NinjaTraderServiceHost _ninjaTraderServiceHost = new NinjaTraderServiceHost();

        /// <summary>
        /// While true, every instance method queues its call on _pendingEvents instead of sending
        /// it. The background start clears it on failure, early exit or success, and
        /// ClearActiveProxiesList also clears it.
        /// </summary>
        private static volatile bool _isDallaNixProcessStartPending;

        /// <summary>
        /// Set once the process is known to run, either because the instance mutex could not be
        /// acquired or because the startup signal arrived. IsActiveProxy requires it.
        /// </summary>
        private static volatile bool _isDallaNixProcessWorking;

        private readonly DallaNixServiceClient _dallaNixServiceClient = new DallaNixServiceClient();

        private readonly string _symbol;
        private readonly string _exchange;
        private readonly string _type;
        private readonly double _pips;
        private readonly double _multiplier;
        private readonly string _alias;

        /// <summary>
        /// Multicast delegate of deferred calls. On startup only the first proxy's queue is
        /// replayed; calls from other proxies would stop at IsActiveProxy anyway.
        /// </summary>
        private Action _pendingEvents;

        public DallaNixProxy(string symbol, string exchange, string type, double pips, double multiplier)
        {
            _symbol = symbol;
            _exchange = exchange;
            _type = type;
            _multiplier = multiplier;
            _pips = pips;
            // For example, symbol "ES" and exchange "CME" give the alias "ES @ CME", which also
            // keys the registry and every service call.
            _alias = _symbol + " @ " + _exchange;
            // The start is attempted before registration, so the first proxy created sets off the
            // launch and can already queue its calls.
            TryToStartDallaNixIfNeeded();
            List<DallaNixProxy> l;
            if (_proxies.TryGetValue(_alias, out l))
            {
                l.Add(this);
            }
            else
            {
                l = new List<DallaNixProxy> { this };
                _proxies.Add(_alias, l);
            }
        }

        /// <summary>
        /// Returns at once if the process is known to run or a start is under way, so concurrent
        /// constructors launch at most one process per pending cycle.
        /// </summary>
        private void TryToStartDallaNixIfNeeded()
        {
            if (_isDallaNixProcessWorking) return;

            if (_isDallaNixProcessStartPending) return;

            // A null mutex means another holder owns it, which this code treats as a running
            // process.
            var mutex = DallaNixServiceHost.TryAcquireInstanceMutex();
            if (mutex == null)
            {
                // DallaNix process already running.
                _isDallaNixProcessWorking = true;
                return;
            }

            _isDallaNixProcessStartPending = true;
            // The mutex serves only as a probe, so it is released right away.
            mutex.Close(); // immediately release

            ThreadPool.QueueUserWorkItem(_ =>
            {
                // The "B" format gives a braced GUID, so the argument looks like "ninja@{...}".
                // The wait below expects the launched process to set the event opened under this
                // same name.
                var key = Guid.NewGuid().ToString("B");
                using (var startupSignal = new EventWaitHandle(false, EventResetMode.ManualReset, key))
                {
                    // Missing running or working directories fall back to the current directory.
                    var runningDir = DallaNixServiceHost.GetRunningDirectory() ?? Environment.CurrentDirectory;
                    var workingDir = DallaNixServiceHost.GetWorkingDirectory() ?? Environment.CurrentDirectory;
                    var fileName = Path.Combine(runningDir, "DallaNix.exe");
                    var args = "ninja@" + key;
                    var startInfo = new ProcessStartInfo(fileName, args) { WorkingDirectory = workingDir };
                    Process process;
                    try
                    {
                        process = Process.Start(startInfo);
                    }
                    catch (Exception)
                    {
                        // A failed launch leaves _isDallaNixProcessStartPending and
                        // _isDallaNixProcessWorking both false, so the next constructor tries
                        // again. Already queued calls stay in _pendingEvents until a later start
                        // succeeds.
                        _isDallaNixProcessStartPending = false;
                        return;
                    }
                    // A process that ends before it signals leaves the start, as a failed start does.
                    while (!startupSignal.WaitOne(500))
                    {
                        if (process.HasExited)
                        {
                            _isDallaNixProcessStartPending = false;
                            return;
                        }
                    }
                    // Waits a fixed 2000 ms after the signal before calls are forwarded.
                    Thread.Sleep(2000);
                    _isDallaNixProcessStartPending = false;
                    _isDallaNixProcessWorking = true;

                    // A replayed call that fails clears _proxies, so a copy is walked.
                    foreach (var list in new List<List<DallaNixProxy>>(_proxies.Values))
                    {
                        if (list != null && list.Count > 0)
                        {
                            // Each replayed call re-enters a public method. With pending now
                            // false, it passes the pending check and goes through IsActiveProxy to
                            // the client.
                            var events = list[0]._pendingEvents;
                            if (events != null)
                            {
                                // The queue is cleared before it is invoked, so it is never
                                // replayed twice. Exceptions are swallowed so that one alias's
                                // failure does not stop the others.
                                list[0]._pendingEvents = null;
                                try
                                {
                                    events();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// After this, existing proxies are no longer registered, so they fail IsActiveProxy and
        /// stay silent. Only proxies constructed later register and can start the process again.
        /// </summary>
        private static void ClearActiveProxiesList()
        {
            _isDallaNixProcessStartPending = false;
            _isDallaNixProcessWorking = false;
            _proxies.Clear();
        }

        /// <summary>
        /// The command events below are raised only by the static methods further down, and only on
        /// the active proxy for the alias.
        /// </summary>
        public event Action<double, double, int, string> OnSendOrder;

        public event Action<string, double> OnModifyOrderPrice;

        public event Action<string, int> OnModifyOrderSize;

        public event Action<string> OnCancelOrder;

        public event Action OnCancelAll;

        public event Action OnClosePositions;

        public void OnStartUp()
        {
            // Queues itself for replay and returns without sending anything.
            if (_isDallaNixProcessStartPending) { _pendingEvents += OnStartUp; return; }
            // Inactive proxies, meaning later duplicates for the same alias or proxies created
            // before a reset, do nothing.
            if (!IsActiveProxy()) return;

            try
            {
                _dallaNixServiceClient.AddInstrument(_symbol, _exchange, _type, _pips, _multiplier, _alias);
            }
            catch (Exception)
            {
                ClearActiveProxiesList();
                throw;
            }
        }

        public void OnMarketData(int marketDataType, double price, long volume)
        {
            if (_isDallaNixProcessStartPending) { _pendingEvents += () => OnMarketData(marketDataType, price, volume); return; }
            if (!IsActiveProxy()) return;

            try
            {
                // Code 0 is ask, 1 is bid and 2 is trade. Any other value is silently ignored.
                switch (marketDataType)
                {
                    case 0:
                        _dallaNixServiceClient.OnAsk(_alias, price, volume);
                        break;
                    case 1:
                        _dallaNixServiceClient.OnBid(_alias, price, volume);
                        break;
                    case 2:
                        _dallaNixServiceClient.OnTrade(_alias, price, volume);
                        break;
                }
            }
            catch (Exception)
            {
                ClearActiveProxiesList();
                throw;
            }
        }

        public void OnMarketDepth(int marketDataType, int position, int operation, double price, long volume)
        {
            if (_isDallaNixProcessStartPending) { _pendingEvents += () => OnMarketDepth(marketDataType, position, operation, price, volume); return; }
            if (!IsActiveProxy()) return;

            try
            {
                _dallaNixServiceClient.OnDepthData(_alias, marketDataType, position, operation, price, volume);
            }
            catch (Exception)
            {
                ClearActiveProxiesList();
                throw;
            }
        }

        public void OnOrderStatus(int orderStatus, string orderId, bool isBuy, double price, int size)
        {
            if (_isDallaNixProcessStartPending) { _pendingEvents += () => OnOrderStatus(orderStatus, orderId, isBuy, price, size); return; }
            if (!IsActiveProxy()) return;

            try
            {
                switch (orderStatus)
                {
                    // Rejected orders map to a new-then-cancelled pair, and statuses not listed
                    // here send nothing.
                    case (int)enOrderOrExecutionStatus.Initialized:
                        _dallaNixServiceClient.OnNewOrder(_alias, orderId, isBuy, price, size);
                        break;

                    case (int)enOrderOrExecutionStatus.Cancelled:
                        _dallaNixServiceClient.OnOrderCancelled(_alias, orderId);
                        break;

                    case (int)enOrderOrExecutionStatus.Rejected:
                        _dallaNixServiceClient.OnNewOrder(_alias, orderId, isBuy, price, size); // to register an order in case of a market rejection
                        _dallaNixServiceClient.OnOrderCancelled(_alias, orderId);
                        break;

                    // These three statuses all report as an update carrying the current price and
                    // size.
                    case (int)enOrderOrExecutionStatus.PendingReplace:
                    case (int)enOrderOrExecutionStatus.Working:
                    case (int)enOrderOrExecutionStatus.ChangeSubmitted:
                        _dallaNixServiceClient.OnOrderUpdated(_alias, orderId, price, size);
                        break;
                }
            }
            catch (Exception)
            {
                ClearActiveProxiesList();
                throw;
            }
        }

        public void OnExecution(string orderId, string executionId, bool isOrderFilled, double price, int size)
        {
            if (_isDallaNixProcessStartPending) { _pendingEvents += () => OnExecution(orderId, executionId, isOrderFilled, price, size); return; }
            if (!IsActiveProxy()) return;

            try
            {
                _dallaNixServiceClient.OnExecution(_alias, orderId, executionId, isOrderFilled, price, size);
            }
            catch (Exception)
            {
                ClearActiveProxiesList();
                throw;
            }
        }

        public void OnPosition(double profitLoss, int position, int workingBuy, int workingSell, int volume, string avgPrice)
        {
            if (_isDallaNixProcessStartPending) { _pendingEvents += () => OnPosition(profitLoss, position, workingBuy, workingSell, volume, avgPrice); return; }
            if (!IsActiveProxy()) return;

            try
            {
                _dallaNixServiceClient.OnStatus(_alias, profitLoss, position, workingBuy, workingSell, volume, avgPrice);
            }
            catch (Exception)
            {
                ClearActiveProxiesList();
                throw;
            }
        }

        /// <summary>
        /// With fewer than two accounts it returns index 0 without contacting the service.
        /// Otherwise it blocks in 50 ms steps while a start is pending. The call is not gated by
        /// IsActiveProxy, and a failure does not reset shared state.
        /// </summary>
        public int SelectAccount(string[] accounts)
        {
            if (accounts.Length < 2) return 0;
            while (_isDallaNixProcessStartPending) Thread.Sleep(50);
            return _dallaNixServiceClient.SelectAccount(accounts);
        }

        /// <summary>
        /// The side is folded into the sign of the size: a buy of 5 passes 5 and a sell of 5 passes
        /// -5. An unknown alias, an empty list or a throwing handler is ignored.
        /// </summary>
        internal static void SendOrder(string alias, bool isBuy, double limitPrice, double stopPrice, int size, string duration)
        {
            try
            {
                List<DallaNixProxy> l;
                if (_proxies.TryGetValue(alias, out l) && l.Count > 0)
                {
                    l[0].OnSendOrder?.Invoke(limitPrice, stopPrice, isBuy ? size : -size, duration);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same lookup as SendOrder, so only the active proxy's subscribers see the
        /// request.
        /// </summary>
        internal static void ModifyOrderPrice(string alias, string orderId, double price)
        {
            try
            {
                List<DallaNixProxy> l;
                if (_proxies.TryGetValue(alias, out l) && l.Count > 0)
                {
                    l[0].OnModifyOrderPrice?.Invoke(orderId, price);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the same pattern, but is public while its siblings are internal.
        /// </summary>
        public static void ModifyOrderSize(string alias, string orderId, int quantity)
        {
            try
            {
                List<DallaNixProxy> l;
                if (_proxies.TryGetValue(alias, out l) && l.Count > 0)
                {
                    l[0].OnModifyOrderSize?.Invoke(orderId, quantity);
                }
            }
            catch (Exception)
            {
            }
        }

        internal static void CancelOrder(string alias, string orderId)
        {
            try
            {
                List<DallaNixProxy> l;
                if (_proxies.TryGetValue(alias, out l) && l.Count > 0)
                {
                    l[0].OnCancelOrder?.Invoke(orderId);
                }
            }
            catch (Exception)
            {
            }
        }

        internal static void CancelAll(string alias)
        {
            try
            {
                List<DallaNixProxy> l;
                if (_proxies.TryGetValue(alias, out l) && l.Count > 0)
                {
                    l[0].OnCancelAll?.Invoke();
                }
            }
            catch (Exception)
            {
            }
        }

        internal static void ClosePositions(string alias)
        {
            try
            {
                List<DallaNixProxy> l;
                if (_proxies.TryGetValue(alias, out l) && l.Count > 0)
                {
                    l[0].OnClosePositions?.Invoke();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes this proxy, so the next proxy in the list becomes active. When the last proxy
        /// for an alias leaves, the instrument is removed from the service. If DelInstrument
        /// throws, the state is reset and the exception escapes before Close runs.
        /// </summary>
        public void OnTermination()
        {
            List<DallaNixProxy> l;
            if (_proxies.TryGetValue(_alias, out l))
            {
                l.Remove(this);
            }
            // l is null when the alias is not registered, for example after a reset, and then no
            // removal is sent.
            if (l != null && l.Count == 0)
            {
                try
                {
                    _dallaNixServiceClient.DelInstrument(_alias, "Last chart pane closed.");
                }
                catch (Exception)
                {
                    ClearActiveProxiesList();
                    throw;
                }
            }
            _dallaNixServiceClient.Close();
        }

        /// <summary>
        /// For example, with two charts on "ES @ CME" the one constructed first forwards. After it
        /// terminates, the other becomes l[0] and takes over.
        /// </summary>
        private bool IsActiveProxy()
        {
            List<DallaNixProxy> l;
            return _isDallaNixProcessWorking
                   && _proxies.TryGetValue(_alias, out l)
                   && l.Count > 0
                   && ReferenceEquals(l[0], this);
        }
    }
}
