/*
 * Bridges a listener-facing trading interface to the CQG COM API: it turns alias-based calls into
 * CQG instrument, order and position operations, and turns CQG callbacks back into listener
 * notifications. Subscribe and unsubscribe calls made before the data connection is up are queued
 * in `_buffered` and replayed when it comes up. Subscriptions go through a two-step map:
 * `apiSubscribe` adds a null placeholder under the requested symbol, and
 * `apiOnInstrumentSubscribed` replaces it with an `InstrumentData` under the instrument's full
 * name. Every order operation needs a working API, trading enabled by `apiOnCelStarted`, and a
 * default account picked in `apiOnAccountChanged`; otherwise it reports an info message and does
 * nothing. Position, P/L and working-order totals are recomputed by `apiOnStatus` after each
 * order, fill or account change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using DallaNix.Adapter.Common;

namespace DallaNix.Adapter.Cqg
{
    internal sealed partial class CqgProvider : ICqgProvider
    {
        /// <summary>
        /// Receives every outgoing notification: warnings, instrument registration, order events,
        /// account selection and status rows.
        /// </summary>
        private readonly ICqgListener _listener;

        /// <summary>
        /// Converts between listener aliases and CQG full instrument names in both directions.
        /// </summary>
        private readonly NamesDictionary _namesDictionary = new NamesDictionary();

        /// <summary>
        /// Requested once in `apiOnCelStarted`; its incorrect-symbol callback is dropped in
        /// `apiOnIncorrectSymbol` so the user never sees it.
        /// </summary>
        private const string FakeSymbolForEnablementsCheck = "ZZZ";

        private CQG.CQGCEL _api;
        /// <summary>
        /// Set only by `apiOnDataConnectionStatusChanged`; decides whether subscribe and
        /// unsubscribe run now or are queued.
        /// </summary>
        private bool _isApiConnected;
        /// <summary>
        /// Null blocks every order operation and `apiOnStatus`. It is set on the initial account
        /// subscription and reset to null when the gateway connection goes down.
        /// </summary>
        private CQG.CQGAccount _defaultAccount;
        /// <summary>
        /// Keys use ordinal, case-sensitive comparison. A null value marks a symbol that was
        /// requested but not yet confirmed; a non-null value is keyed by the instrument's full
        /// name.
        /// </summary>
        private readonly Dictionary<string, InstrumentData> _active = new Dictionary<string, InstrumentData>(StringComparer.Ordinal);
        /// <summary>
        /// Holds subscribe and unsubscribe calls in arrival order until the data connection comes
        /// up.
        /// </summary>
        private readonly LinkedList<Action> _buffered = new LinkedList<Action>();

        /// <summary>
        /// Starts true and turns false only when setting the account subscription level succeeds in
        /// `apiOnCelStarted`. While it is true, orders, status reports and gateway status changes
        /// are all ignored.
        /// </summary>
        private bool _isTradingDisabledInCqgApi = true;

        #region Constructors and destructors

        /// <summary>
        /// Registers this provider with the listener before the API is created.
        /// </summary>
        public CqgProvider(ICqgListener listener)
        {
            _listener = listener;
            listener.add_listener(this);
            createCqgApi();
        }

        /// <summary>
        /// `dispose(false)` does no work, so the API is torn down only through `Dispose`, `fini`,
        /// `shut_down` or a fatal data error.
        /// </summary>
        ~CqgProvider()
        {
            dispose(false);
        }

        #endregion Constructors and destructors

        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Can run more than once, from `Dispose`, `fini`, `shut_down` and `apiOnDataError`.
        /// Clearing the queue drops any subscribe requests still waiting for a connection.
        /// </summary>
        private void dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _buffered.Clear();
                destroyCqgApi();
            }
        }

        #region IProviderBase

        /// <summary>
        /// Only `contract` is used; `exchange` and `type` are ignored. The contract goes to CQG
        /// as-is, without alias translation, and the queued lambda captures it so it is replayed
        /// unchanged.
        /// </summary>
        void IProviderBase.subscribe(string contract, string exchange, string type)
        {
            if (_isApiConnected)
            {
                apiSubscribe(contract);
                return;
            }
            _buffered.AddLast(() => apiSubscribe(contract));
        }

        /// <summary>
        /// The queued lambda resolves the alias when it is replayed, not when it is queued.
        /// </summary>
        void IProviderBase.unsubscribe(string alias)
        {
            if (_isApiConnected)
            {
                apiUnsubscribe(getCqgName(alias));
                return;
            }
            _buffered.AddLast(() => apiUnsubscribe(getCqgName(alias)));
        }

        string IProviderBase.format_price(string alias, double price)
        {
            return apiFormatPrice(getCqgName(alias), price);
        }

        /// <summary>
        /// Blocks the calling thread for one second after disposing.
        /// </summary>
        void IProviderBase.fini()
        {
            dispose(true);
            Thread.Sleep(1000);
        }

        void IProviderBase.shut_down()
        {
            dispose(true);
        }

        /// <summary>
        /// Side is encoded in the sign of the quantity: a sell of 3 becomes -3, a buy of 3 stays 3.
        /// </summary>
        void IProviderBase.send_order(string alias, bool isbuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            apiSendOrder(getCqgName(alias), limitPrice, stopPrice, isbuy ? qty : -qty, duration);
        }

        void IProviderBase.ModifyOrderPrice(string alias, string orderId, double price)
        {
            apiModifyOrderPrice(getCqgName(alias), orderId, price);
        }

        void IProviderBase.ModifyOrderSize(string alias, string orderId, int quantity)
        {
            apiModifyOrderSize(getCqgName(alias), orderId, quantity);
        }

        void IProviderBase.cancel_order(string alias, string orderId)
        {
            apiCancelOrder(getCqgName(alias), orderId);
        }

        void IProviderBase.cancel_all(string alias)
        {
            apiCancelAllOrders(getCqgName(alias));
        }

        /// <summary>
        /// Working orders are cancelled before the flattening market order is sent.
        /// </summary>
        void IProviderBase.close_positions(string alias)
        {
            var fullName = getCqgName(alias);

            apiCancelAllOrders(fullName);
            apiClosePosition(fullName);
        }

        #endregion IProviderBase

        /// <summary>
        /// Credentials and the demo flag are ignored.
        /// </summary>
        void ICqgProvider.Connect(string aUserName, string aPassword, bool isDemo)
        {
            // do nothing
        }

        /// <summary>
        /// The boolean passed to `on_warn` separates informational messages (false) from warnings
        /// (true).
        /// </summary>
        private void info(string message)
        {
            _listener.on_warn(message, false);
        }

        private void warn(string message)
        {
            _listener.on_warn(message, true);
        }

        private void error(string message)
        {
            // Prefixes a fixed hint about starting the terminal and enabling the API before the
            // original text.
            _listener.on_warn("Make sure CQG is running and API is enabled before launching DallaNix.\nOriginal error:\n" + message, true);
        }

        /// <summary>
        /// The two steps sit in separate try blocks, so the probe instrument is still requested
        /// when setting the account level fails. Trading is enabled only when that assignment
        /// succeeds.
        /// </summary>
        private void apiOnCelStarted()
        {
            try
            {
                _api.AccountSubscriptionLevel = CQG.eAccountSubscriptionLevel.aslAll;
                _isTradingDisabledInCqgApi = false;
            }
            catch (Exception err)
            {
                warn(err.Message);
            }

            try
            {
                _api.NewInstrument(FakeSymbolForEnablementsCheck);
            }
            catch (Exception err)
            {
                error(err.Message);
            }
        }

        /// <summary>
        /// A "Not logged on" error is only a warning. Any other error is reported and then tears
        /// the API down through `dispose(true)`.
        /// </summary>
        private void apiOnDataError(object errorObject, string errorDescription)
        {
            if (errorDescription.Contains("Not logged on"))
            {
                warn(errorDescription);
            }
            else
            {
                error(errorDescription);
                dispose(true);
            }
        }

        /// <summary>
        /// Without a working API or a known instrument, the price falls back to the round-trip "R"
        /// invariant format; for example, 1234.5 becomes "1234.5".
        /// </summary>
        private string apiFormatPrice(string fullName, double price)
        {
            if (!isApiWorking())
            {
                info("Unable to format price, CQG API is not working now, check CQGT is running and logged in.");
                return price.ToString("R", CultureInfo.InvariantCulture);
            }

            var instrument = _api.Instruments[fullName];
            if (instrument == null)
            {
                info("Unable to format price, instrument '" + fullName + "' is not found in CQG API.");
                return price.ToString("R", CultureInfo.InvariantCulture);
            }

            return instrument.ToDisplayPrice(price);
        }

        private bool isApiWorking()
        {
            return _api != null && _api.IsStarted;
        }

        private string getCqgName(string alias)
        {
            return _namesDictionary.GetCqgName(alias);
        }

        private string getAlias(CQG.ICQGInstrument instrument)
        {
            return _namesDictionary.GetAlias(instrument);
        }

        /// <summary>
        /// The null placeholder makes a repeated request for the same symbol return early before
        /// `NewInstrument` runs again. `apiOnInstrumentSubscribed` later replaces the placeholder.
        /// </summary>
        private void apiSubscribe(string symbol)
        {
            try
            {
                if (!isApiWorking())
                {
                    info("Unable to subscribe symbol, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_active.ContainsKey(symbol))
                {
                    return;
                }
                _active.Add(symbol, null);

                _api.NewInstrument(symbol);
            }
            catch (Exception)
            {
                info("Unable to subscribe symbol " + symbol +
                     " using CQG API. Please check that CQGTrader is started.");
            }
        }

        /// <summary>
        /// The map entry is removed before the API lookup, so it is gone even when CQG no longer
        /// knows the instrument. Data is switched to no subscription before the instrument is
        /// removed.
        /// </summary>
        private void apiUnsubscribe(string fullName)
        {
            try
            {
                if (!isApiWorking())
                {
                    info("Unable to unsubscribe symbol, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                InstrumentData instrumentData;
                if (_active.TryGetValue(fullName, out instrumentData))
                {
                    _active.Remove(fullName);
                }

                var instrument = _api.Instruments[fullName];
                if (instrument == null)
                {
                    info("Unable to unsubscribe symbol '" + fullName + "' - instrument not found in CQG API.");
                    return;
                }

                instrument.DataSubscriptionLevel = CQG.eDataSubscriptionLevel.dslNone;
                _api.RemoveInstrument(instrument);
            }
            catch (Exception)
            {
                info("Unable to unsubscribe symbol using CQG API. Please check that CQGTrader is started.");
            }
        }

        /// <summary>
        /// Any status other than up or down leaves the connected flag unchanged.
        /// </summary>
        private void apiOnDataConnectionStatusChanged(CQG.eConnectionStatus newStatus)
        {
            switch (newStatus)
            {
                case CQG.eConnectionStatus.csConnectionUp:
                    _isApiConnected = true;
                    // The queue is cleared after replay, so a later reconnect does not run the
                    // same calls again; a subscribe already in the active map returns early.
                    foreach (var buffered in _buffered)
                    {
                        buffered();
                    }
                    _buffered.Clear();
                    break;
                case CQG.eConnectionStatus.csConnectionDown:
                    _isApiConnected = false;
                    break;
            }
        }

        /// <summary>
        /// Rows are forwarded only for instruments whose full name is a key in `_active`.
        /// </summary>
        private void apiOnInstrumentDomChanged(CQG.ICQGInstrument instrument, CQG.ICQGDOMQuotes prevAsks,
                                               CQG.ICQGDOMQuotes prevBids)
        {
            InstrumentData instrumentData;
            if (!_active.TryGetValue(instrument.FullName, out instrumentData))
            {
                return;
            }

            instrumentData.OnDoM(instrument.DOMBids, instrument.DOMAsks);
        }

        /// <summary>
        /// The trade is forwarded before the snapshot. The snapshot is sent only if the update
        /// carries a valid bid or ask; a side missing from the update is filled from the
        /// instrument's current quotes.
        /// </summary>
        private void apiOnInstrumentChanged(CQG.ICQGInstrument instrument, CQG.ICQGQuotes quotes,
                                            CQG.ICQGInstrumentProperties instrumentProperties)
        {
            InstrumentData instrumentData;
            if (!_active.TryGetValue(instrument.FullName, out instrumentData))
            {
                return;
            }

            var trade = quotes[CQG.eQuoteType.qtTrade];
            var bid = quotes[CQG.eQuoteType.qtBid];
            var ask = quotes[CQG.eQuoteType.qtAsk];
            if (isValidQuote(trade))
            {
                instrumentData.TryOnTrade(trade, getAggressorValue(instrument));
            }
            if (!isValidQuote(bid) &&
                !isValidQuote(ask))
            {
                return;
            }

            // `??` replaces only a null quote; a side that is present but invalid is passed
            // through as it is.
            bid = bid ?? instrument.Quotes[CQG.eQuoteType.qtBid];
            ask = ask ?? instrument.Quotes[CQG.eQuoteType.qtAsk];

            instrumentData.TryOnSnapshot(bid, ask);
        }

        /// <summary>
        /// Runs only for a symbol that still holds its null placeholder; a repeated confirmation or
        /// an unrequested symbol returns early. The entry is re-keyed from the requested symbol to
        /// the full name, because every later lookup uses `instrument.FullName`.
        /// </summary>
        private void apiOnInstrumentSubscribed(string symbol, CQG.CQGInstrument instrument)
        {
            InstrumentData instrumentData;
            if (!_active.TryGetValue(symbol, out instrumentData) ||
                instrumentData != null)
            {
                return;
            }

            // A subscription level that is already set is kept; only "none" is raised to DOM.
            if (instrument.DataSubscriptionLevel == CQG.eDataSubscriptionLevel.dslNone)
            {
                instrument.DataSubscriptionLevel = CQG.eDataSubscriptionLevel.dslDOM;
            }

            _active.Remove(symbol);
            var alias = getAlias(instrument);
            instrumentData = new InstrumentData(instrument, _listener, alias, instrument.TickSize);
            _active[instrument.FullName] = instrumentData;
            // The last argument is value per whole price unit; for example, a tick value of 12.5
            // and a tick size of 0.25 give 50.
            _listener.add_instrument(alias, symbol, instrument.TickSize, instrument.TickValue / instrument.TickSize);
            _listener.on_aux("type: " + instrument.InstrumentType);
            _listener.on_aux("name: " + instrument.FullName);

            if (_defaultAccount != null)
            {
                // Loads existing orders for this instrument; results arrive through
                // `apiOnOnQueryProgress`.
                _api.QueryOrders(_defaultAccount, instrument, CQG.eOrderStatusFilter.osfAll, DateTime.MinValue,
                                 CQG.eOrderSide.osdUnknown);
            }

            // The initial trade, snapshot and status are pushed only when a valid last trade
            // exists.
            var trade = instrument.Trade;
            if (isValidQuote(trade))
            {
                instrumentData.TryOnTrade(trade, getAggressorValue(instrument));
                var bid = instrument.Bid;
                var ask = instrument.Ask;
                instrumentData.TryOnSnapshot(bid, ask);
                apiOnStatus(instrument);
            }
        }

        private void apiOnIncorrectSymbol(string symbol)
        {
            if (symbol.Equals(FakeSymbolForEnablementsCheck, StringComparison.Ordinal))
                return;

            _listener.instrument_not_found(symbol, "Instrument not found. Please check symbol and try again.");
        }

        private static int getAggressorValue(CQG.ICQGInstrument instrument)
        {
            return Aggressor.Calculate(instrument.Trade.Price, instrument.Bid.Price, instrument.Ask.Price, double.NaN, 0);
        }

        private static bool isValidQuote(CQG.ICQGQuote quote)
        {
            return quote != null && quote.IsValid;
        }

        /// <summary>
        /// NaN means a price is absent. No stop and no limit gives a market order, a limit only
        /// gives a limit order, a stop only gives a stop order, and both give a stop-limit order.
        /// For example, stop NaN with limit 100.5 gives a limit order.
        /// </summary>
        private void apiSendOrder(string fullName, double limitPrice, double stopPrice, int quantity, string duration)
        {
            try
            {
                if (!isApiWorking() || _isTradingDisabledInCqgApi)
                {
                    info("Unable to place order, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_defaultAccount == null)
                {
                    info("Unable to place order, default account not set or CQGT not connected to order routing.");
                    return;
                }

                var instrument = _api.Instruments[fullName];
                if (instrument == null)
                {
                    info("Unable to place order, instrument '" + fullName + "' is not found in CQG API.");
                    return;
                }

                CQG.eOrderType type;
                if (double.IsNaN(stopPrice))
                {
                    type = double.IsNaN(limitPrice) ? CQG.eOrderType.otMarket : CQG.eOrderType.otLimit;
                }
                else
                {
                    type = double.IsNaN(limitPrice) ? CQG.eOrderType.otStop : CQG.eOrderType.otStopLimit;
                }
                var os = _api.CreateOrder(type, instrument, _defaultAccount, quantity, CQG.eOrderSide.osdUnknown, limitPrice, stopPrice, string.Empty);
                // Duration strings are mapped by `getOrderDurationType`; any unrecognised value
                // becomes DAY.
                os.DurationType = getOrderDurationType(duration);
                os.Place();
            }
            catch (Exception err)
            {
                info("Unable to place order for symbol '" + fullName + "' using CQG API. Please check that CQGTrader is started." +
                     "Details: " + err.Message);
            }
        }

        /// <summary>
        /// Orders are looked up by GUID and must belong to `fullName`. Market and other order types
        /// return without modifying anything.
        /// </summary>
        private void apiModifyOrderPrice(string fullName, string orderId, double price)
        {
            try
            {
                if (!isApiWorking() || _isTradingDisabledInCqgApi)
                {
                    info("Unable to cancel order, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_defaultAccount == null)
                {
                    info("Unable to cancel order, default account not set or CQGT not connected to order routing.");
                    return;
                }

                var order = _api.Orders.get_ItemByGuid(orderId);
                if (order == null)
                {
                    info("Unable to cancel order by ID (" + orderId + "). Order not found in CQG API collections.");
                    return;
                }

                if (order.InstrumentName != fullName)
                {
                    info("Incorrect instument name for cancelling order!");
                    return;
                }

                var modifyProperty = order.PrepareModify();
                switch (order.Type)
                {
                    case CQG.eOrderType.otLimit:
                        modifyProperty.Properties[CQG.eOrderProperty.opLmtPrice].Value = price;
                        break;
                    case CQG.eOrderType.otStop:
                        modifyProperty.Properties[CQG.eOrderProperty.opStopPrice].Value = price;
                        break;
                    // Keeps the stop-to-limit gap. For example, stop 101 and limit 100.5 give a
                    // gap of 0.5, so a new price of 102 sets stop 102 and limit 101.5.
                    case CQG.eOrderType.otStopLimit:
                        var oldDelta = order.StopPrice - order.LimitPrice;
                        modifyProperty.Properties[CQG.eOrderProperty.opStopPrice].Value = price;
                        modifyProperty.Properties[CQG.eOrderProperty.opLmtPrice].Value = price - oldDelta;
                        break;
                    default:
                        return;
                }

                order.Modify(modifyProperty);
            }
            catch (Exception)
            {
                info("Unable to modify order '" + orderId + "' for symbol '" + fullName + "' using CQG API. Please check that CQGTrader is started.");
            }
        }

        /// <summary>
        /// The caller gives the new remaining size, and CQG expects the total lots. For example,
        /// quantity 2 with a filled quantity of -3 sets lots to 2 + 3 = 5.
        /// </summary>
        private void apiModifyOrderSize(string fullName, string orderId, int quantity)
        {
            try
            {
                if (!isApiWorking() || _isTradingDisabledInCqgApi)
                {
                    info("Unable to cancel order, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_defaultAccount == null)
                {
                    info("Unable to cancel order, default account not set or CQGT not connected to order routing.");
                    return;
                }

                var order = _api.Orders.get_ItemByGuid(orderId);
                if (order == null)
                {
                    info("Unable to cancel order by ID (" + orderId + "). Order not found in CQG API collections.");
                    return;
                }

                if (order.InstrumentName != fullName)
                {
                    info("Incorrect instument name for cancelling order!");
                    return;
                }

                var modifyProperty = order.PrepareModify();
                modifyProperty.Properties[CQG.eOrderProperty.opLotsQty].Value = quantity + Math.Abs(order.FilledQuantity);
                order.Modify(modifyProperty);
            }
            catch (Exception)
            {
                info("Unable to change orders for symbol '" + fullName + "' using CQG API. Please check that CQGTrader is started.");
            }
        }

        /// <summary>
        /// The GUID must resolve to an order on the same instrument before `Cancel` is called.
        /// </summary>
        private void apiCancelOrder(string fullName, string orderId)
        {
            try
            {
                if (!isApiWorking() || _isTradingDisabledInCqgApi)
                {
                    info("Unable to cancel order, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_defaultAccount == null)
                {
                    info("Unable to cancel order, default account not set or CQGT not connected to order routing.");
                    return;
                }

                var cqgOrder = _api.Orders.get_ItemByGuid(orderId);
                if (cqgOrder == null)
                {
                    info("Unable to cancel order by ID (" + orderId + "). Order not found in CQG API collections.");
                    return;
                }

                if (cqgOrder.InstrumentName != fullName)
                {
                    info("Incorrect instument name for cancelling order!");
                    return;
                }

                cqgOrder.Cancel();
            }
            catch (Exception)
            {
                info("Unable to cancel order '" + orderId + "' for symbol '" + fullName +
                     "' using CQG API. Please check that CQGTrader is started.");
            }
        }

        private void apiCancelAllOrders(string fullName)
        {
            try
            {
                if (!isApiWorking() || _isTradingDisabledInCqgApi)
                {
                    info("Unable to cancel all orders, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_defaultAccount == null)
                {
                    info("Unable to cancel all orders, default account not set or CQGT not connected to order routing.");
                    return;
                }

                var instrument = _api.Instruments[fullName];
                if (instrument == null)
                {
                    info("Unable to cancel all orders, instrument '" + fullName + "' is not found in CQG API.");
                    return;
                }

                // Cancels all orders for this instrument on the default account, for either side.
                _api.CancelAllOrders(_defaultAccount, instrument, false, false, CQG.eOrderSide.osdUnknown);
            }
            catch (Exception)
            {
                info("Unable to cancel all orders for symbol '" + fullName +
                     "' using CQG API. Please check that CQGTrader is started.");
            }
        }

        /// <summary>
        /// Flattens by sending a market order for the negated position; for example, a long
        /// position of 4 sends -4. A flat position sends nothing. Both prices are 0 because a
        /// market order uses neither.
        /// </summary>
        private void apiClosePosition(string fullName)
        {
            try
            {
                if (!isApiWorking() || _isTradingDisabledInCqgApi)
                {
                    info("Unable to close positin, CQG API is not working now, check CQGT is running and logged in.");
                    return;
                }

                if (_defaultAccount == null)
                {
                    info("Unable to close position, default account not set or CQGT not connected to order routing.");
                    return;
                }

                var instrument = _api.Instruments[fullName];
                if (instrument == null)
                {
                    info("Unable to close position, instrument '" + fullName + "' is not found in CQG API.");
                    return;
                }

                var position = _defaultAccount.Positions[fullName];
                if (position == null)
                {
                    info("Unable to close position, position on instrument '" + fullName + "' is not found in CQG API.");
                    return;
                }

                var quantity = -position.Quantity;
                if (quantity != 0)
                {
                    _api.CreateOrder(CQG.eOrderType.otMarket, instrument, _defaultAccount, quantity, CQG.eOrderSide.osdUnknown, 0, 0, string.Empty).Place();
                }
            }
            catch (Exception)
            {
                info("Unable to close position for symbol '" + fullName +
                     "' using CQG API. Please check that CQGTrader is started.");
            }
        }

        /// <summary>
        /// Ignored while trading is disabled. Gateway up re-requests all accounts; gateway down
        /// drops the default account until the next initial subscription picks one again.
        /// </summary>
        private void apiOnGwConnectionStatusChanged(CQG.eConnectionStatus status)
        {
            if (_isTradingDisabledInCqgApi)
                return;

            switch (status)
            {
                case CQG.eConnectionStatus.csConnectionUp:
                    _api.AccountSubscriptionLevel = CQG.eAccountSubscriptionLevel.aslAll;
                    break;
                case CQG.eConnectionStatus.csConnectionDown:
                    _defaultAccount = null;
                    break;
            }
        }

        /// <summary>
        /// On the initial subscription the default account is chosen and set to auto-subscribe its
        /// instruments with ATE position level. Fill and OTE changes refresh one instrument, and
        /// only for the default account. The initial and instrument-subscription cases refresh
        /// every confirmed instrument.
        /// </summary>
        private void apiOnAccountChanged(CQG.eAccountChangeType changeType, CQG.ICQGAccount account, CQG.ICQGPosition position)
        {
            var needRefresh = false;

            switch (changeType)
            {
                case CQG.eAccountChangeType.actInitialSubscription:
                    _defaultAccount = getDefaultAccount();
                    if (_defaultAccount != null)
                    {
                        _defaultAccount.AutoSubscribeInstruments = true;
                        _defaultAccount.PositionSubcriptionLevel = CQG.ePositionSubscriptionLevel.pslATE;
                    }
                    needRefresh = true;
                    break;
                case CQG.eAccountChangeType.actFillPosition:
                case CQG.eAccountChangeType.actOTEPosition:
                    if (account == _defaultAccount)
                        apiOnStatus(position.Instrument);
                    break;
                case CQG.eAccountChangeType.actInstrumentSubscription:
                    needRefresh = true;
                    break;
            }

            if (!needRefresh)
                return;

            foreach (var instrumentData in _active.Values)
            {
                // Null placeholders are skipped because they have no instrument yet.
                if (instrumentData == null)
                    continue;

                apiOnStatus(instrumentData.Instrument);
            }
        }

        /// <summary>
        /// A fill reports execution, progress, possible completion and status, then returns before
        /// the add, change and gateway-status handling. Other changes report submission or update,
        /// then rejection or cancellation from the gateway status, then status.
        /// </summary>
        private void apiOnOrderChanged(CQG.eChangeType changeType, CQG.ICQGOrder order,
                                       CQG.ICQGOrderProperties oldProperties, CQG.ICQGFill fill, CQG.ICQGError error)
        {
            var alias = getAlias(order.Instrument);
            var id = order.GUID;

            if (fill != null)
            {
                // Only the first fill entry, at index 0, is read; the reported size is its
                // absolute value.
                var fillQty = fill.get_Quantity(0);
                _listener.on_execution(alias, id, fill.get_Price(0), Math.Abs(fillQty));
                reportOrderUpdated(alias, order);
                if (order.RemainingQuantity == 0)
                {
                    _listener.on_order_filled(alias, id);
                }
                apiOnStatus(order.Instrument);
                return;
            }

            // Stop and stop-limit orders are reported at their stop price; all other types at
            // their limit price.
            var orderPrice = order.Type == CQG.eOrderType.otStop || order.Type == CQG.eOrderType.otStopLimit
                ? order.StopPrice : order.LimitPrice;
            switch (changeType)
            {
                case CQG.eChangeType.ctAddOrderStatus:
                    _listener.on_order_submitted(alias, id, order.Quantity > 0, orderPrice, Math.Abs(order.Quantity));
                    break;
                case CQG.eChangeType.ctChangeOrderStatus:
                    reportOrderUpdated(alias, order);
                    break;
            }

            switch (order.GWStatus)
            {
                case CQG.eOrderStatus.osRejected:
                // Reads the error description when an error object comes with the rejected status.
                case CQG.eOrderStatus.osUnknownRejected:
                    _listener.on_order_rejected(alias, id, order.Quantity > 0, orderPrice, Math.Abs(order.Quantity), error != null ? error.Description : string.Empty);
                    break;
                case CQG.eOrderStatus.osCancelled:
                // A replaced order is reported as cancelled under its own GUID.
                case CQG.eOrderStatus.osReplaced:
                case CQG.eOrderStatus.osUnknownCancelled:
                    _listener.on_order_canceled(alias, id);
                    break;
            }

            apiOnStatus(order.Instrument);
        }

        /// <summary>
        /// Adds each received chunk to the live orders and reports each order as submitted and then
        /// updated. Status is recomputed once per chunk, for the first order's instrument.
        /// </summary>
        private void apiOnOnQueryProgress(CQG.CQGOrdersQuery query, CQG.CQGError error)
        {
            var chunkOrders = query.LastChunk;
            if (chunkOrders.Count > 0)
            {
                chunkOrders.AddToLiveOrders();
                var statusUpdated = false;
                foreach (CQG.CQGOrder order in chunkOrders)
                {
                    if (!statusUpdated)
                    {
                        apiOnStatus(order.Instrument);
                        statusUpdated = true;
                    }
                    var orderPrice = order.Type == CQG.eOrderType.otStop || order.Type == CQG.eOrderType.otStopLimit
                        ? order.StopPrice : order.LimitPrice;
                    var alias = getAlias(order.Instrument);
                    _listener.on_order_submitted(alias, order.GUID, order.Quantity > 0, orderPrice, Math.Abs(order.Quantity));
                    reportOrderUpdated(alias, order);
                }
            }
        }

        /// <summary>
        /// Buys and sells sum the absolute sizes of confirmed orders for the instrument; for
        /// example, orders of +2, -3 and +1 give buys 3 and sells 3. P/L is OTE plus realized
        /// profit; price is "--" when flat or without a position; volume sums the absolute sizes of
        /// matched trades.
        /// </summary>
        private void apiOnStatus(CQG.ICQGInstrument instrument)
        {
            if (_defaultAccount == null || _isTradingDisabledInCqgApi)
                return;

            var buys = 0;
            var sells = 0;

            foreach (CQG.ICQGOrder order in _defaultAccount.Orders.SelectByInstrumentName(instrument.FullName).SelectByOrderStatus(CQG.eOrderStatus.osConfirmed))
            {
                if (order.Quantity > 0)
                {
                    buys += order.Quantity;
                }
                else
                {
                    sells -= order.Quantity;
                }
            }

            var position = _defaultAccount.Positions[instrument.FullName];

            var pl = position != null ? position.OTE + position.ProfitLoss : 0;
            var posSize = position != null ? position.Quantity : 0;
            var posPrice = position != null && posSize != 0 ? instrument.ToDisplayPrice(position.AveragePrice) : "--";
            var volume = 0;

            if (position != null)
            {
                volume += position.MatchedTrades.Cast<CQG.CQGTrade>().Sum(trade => Math.Abs(trade.Quantity));
            }

            _listener.on_status(getAlias(instrument), pl, posSize, posPrice, buys, sells, volume);
        }

        /// <summary>
        /// With no accounts, the current default is kept. With one, it is used directly. With
        /// several, the listener gets "id\tname," entries and returns an index, and a negative
        /// index means none is chosen.
        /// </summary>
        private CQG.CQGAccount getDefaultAccount()
        {
            if (_api.Accounts.Count == 0)
            {
                return _defaultAccount;
            }

            if (_api.Accounts.Count == 1)
            {
                return _api.Accounts.get_ItemByIndex(0);
            }

            var accountsString = _api.Accounts.Cast<CQG.CQGAccount>().Aggregate(new StringBuilder(),
                (current, account) => current.AppendFormat("{0}\t{1},", account.GWAccountID, account.GWAccountName));

            var accountIdx = _listener.select_account(accountsString.ToString());

            if (accountIdx < 0)
                return null;

            return _api.Accounts.get_ItemByIndex(accountIdx);
        }

        /// <summary>
        /// Filled size is total minus remaining, both taken as absolute values; for example,
        /// quantity -5 with remaining -2 reports filled 3 and remaining 2.
        /// </summary>
        private void reportOrderUpdated(string alias, CQG.ICQGOrder order)
        {
            var orderPrice = order.Type == CQG.eOrderType.otStop || order.Type == CQG.eOrderType.otStopLimit
                    ? order.StopPrice : order.LimitPrice;

            _listener.on_order_updated(alias, order.GUID, orderPrice, Math.Abs(order.Quantity - order.RemainingQuantity), Math.Abs(order.RemainingQuantity));
        }

        /// <summary>
        /// Matching is exact and case-sensitive; null or any other string gives DAY.
        /// </summary>
        private static CQG.eOrderDuration getOrderDurationType(string duration)
        {
            switch (duration)
            {
                case "GTC":
                    return CQG.eOrderDuration.odurGTC;
                case "FAK":
                    return CQG.eOrderDuration.odurFAK;
                case "FOK":
                    return CQG.eOrderDuration.odurFOK;
                case "ATC":
                    return CQG.eOrderDuration.odurATC;
                case "ATO":
                    return CQG.eOrderDuration.odurATO;
            }

            return CQG.eOrderDuration.odurDAY;
        }
    }
}
