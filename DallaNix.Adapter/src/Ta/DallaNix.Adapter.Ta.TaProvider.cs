/*
 * Adapts a TransAct price and order API pair to the DallaNix provider interface, sending commands
 * one way and turning API callbacks into listener events the other way. Connect logs on in the
 * background on a thread-pool thread. Subscriptions requested before logon are queued and replayed
 * once logon succeeds. Every command is wrapped in try/catch and reports failures through the
 * listener's on_warn rather than throwing. Order IDs shown to the listener are the first broker ID
 * of an order, and two dictionaries map that ID to the broker's current ID as modifications
 * replace it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using DallaNix.Adapter.Common;
using TAOrderAPIWrapper;
using TAPriceEngineAPIWrapper;
using TAWireTypesCPPWrapper;
using Transact.CommonEnums;

namespace DallaNix.Adapter.Ta
{
    internal sealed class TaProvider : ITaProvider
    {
        #region Private fields

        /// <summary>
        /// Receives every event and warning the provider produces; the constructor registers this
        /// provider with it, so it must not be null.
        /// </summary>
        private readonly ITaListener _listener;
        private bool _isDisposed;

        /// <summary>
        /// Passed unchanged as the vendor identifier to both the price and order API constructors.
        /// </summary>
        private const string VendorId = "00000000-0000-0000-0000-000000000000";

        private TAPriceAPIWrapper _priceApi;
        private OrderAPIWrapper _orderApi;

        /// <summary>
        /// Set by connectApi to the first account the order API lists; its ID filters order
        /// notifications, working orders and fills.
        /// </summary>
        private WireAccountWrapper _account;

        /// <summary>
        /// Maps every broker order ID seen in a modify chain to the first ID of that chain, which
        /// is the ID reported to the listener.
        /// </summary>
        private readonly IDictionary<int, int> _originalOrderIdsDictionary = new Dictionary<int, int>();
        /// <summary>
        /// Reverse map from a chain's first order ID to the broker's latest ID for it, used to turn
        /// listener IDs back into IDs the API accepts.
        /// </summary>
        private readonly IDictionary<int, int> _lastOrderIdsDictionary = new Dictionary<int, int>();

        /// <summary>
        /// Source of apiOrderID values; it is advanced with Interlocked.Increment before use, so
        /// the first order gets 2.
        /// </summary>
        private int _lastOrderId = 1;

        /// <summary>
        /// Written by connectApi on a thread-pool thread and read by subscribe callers on other
        /// threads, hence volatile.
        /// </summary>
        private volatile bool _isLoggedIn;
        /// <summary>
        /// Holds only the symbol, so replayed subscriptions reach the listener with empty exchange
        /// and type strings.
        /// </summary>
        private readonly Queue<string> _pendingSubscriptions = new Queue<string>();

        /// <summary>
        /// Keyed by contract alias with ordinal comparison; the concurrent dictionary is used
        /// through IDictionary, so Add and Remove are the interface calls.
        /// </summary>
        private readonly IDictionary<string, InstrumentData> _subscriptions =
            new ConcurrentDictionary<string, InstrumentData>(StringComparer.Ordinal);

        #endregion

        #region Constructor, destructor, Dispose

        public TaProvider(ITaListener listener)
        {
            _listener = listener;

            // Registration happens before any connection, so the listener knows this provider even
            // if Connect is never called.
            _listener.add_listener(this);
        }

        /// <summary>
        /// The finalizer passes false, which only marks the object disposed and leaves the API
        /// wrappers alone.
        /// </summary>
        ~TaProvider()
        {
            dispose(false);
        }

        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Idempotent: the flag makes repeated calls from Dispose, fini or shut_down do nothing
        /// after the first.
        /// </summary>
        private void dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }

            if (disposing)
            {
                destroyTaApi();
            }

            _isDisposed = true;
        }

        #endregion

        #region ITaProvider implementation

        void IProviderBase.fini()
        {
            Dispose();
        }

        void IProviderBase.shut_down()
        {
            Dispose();
        }

        /// <summary>
        /// Returns at once; logon runs on the thread pool and its outcome arrives only as listener
        /// messages.
        /// </summary>
        void ITaProvider.Connect(string aUserName, string aPassword, bool isDemo)
        {
            ThreadPool.QueueUserWorkItem(
                _ =>
                {
                    connectApi(aUserName, aPassword, isDemo);
                });
        }

        void IProviderBase.subscribe(string symbol, string exchange, string type)
        {
            processApiSubscribe(symbol, exchange, type);
        }

        void IProviderBase.unsubscribe(string alias)
        {
            processApiUnsubscribe(alias);
        }

        string IProviderBase.format_price(string alias, double price)
        {
            return processApiPriceFormat(alias, price);
        }

        void IProviderBase.send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            processApiSendOrder(alias, isBuy, limitPrice, stopPrice, qty, duration);
        }

        void IProviderBase.ModifyOrderPrice(string alias, string orderId, double price)
        {
            processApiModifyOrderPrice(alias, orderId, price);
        }

        void IProviderBase.ModifyOrderSize(string alias, string orderId, int quantity)
        {
            processApiModifyOrderSize(alias, orderId, quantity);
        }

        void IProviderBase.cancel_order(string alias, string oid)
        {
            processApiCancelOrder(alias, oid);
        }

        void IProviderBase.cancel_all(string alias)
        {
            processApiCancelAllOrders(alias);
        }

        void IProviderBase.close_positions(string alias)
        {
            processApiClosePosition(alias);
        }

        #endregion
        #region Helper methods

        /// <summary>
        /// Non-urgent message: on_warn with the flag false, while Warn passes true.
        /// </summary>
        private void Info(string message)
        {
            _listener.on_warn(message, false);
        }

        private void Warn(string message)
        {
            _listener.on_warn(message, true);
        }

        /// <summary>
        /// Prefixes an installation hint, since this is used for failures while connecting to the
        /// API.
        /// </summary>
        private void Error(string message)
        {
            _listener.on_warn("Make sure TA API is installed properly before launching DallaNix.\n" +
                "Original error:\n" + message, true);
        }

        #endregion

        #region TA API Helpers

        /// <summary>
        /// Builds both API wrappers in paper or live mode, then checks each step's error code and
        /// stops at the first failure with an Error message. Any exception, including one from an
        /// empty account list, is caught and reported the same way.
        /// </summary>
        private void connectApi(string aUserName, string aPassword, bool isDemo)
        {
            try
            {
                var ip = isDemo ? "203.0.113.10" : "203.0.113.10";
                _priceApi = new TAPriceAPIWrapper(ip, VendorId, aUserName, aPassword,
                    (isDemo ? enumAPIMode.modePaper : enumAPIMode.modeLive));
                _orderApi = new OrderAPIWrapper(ip, VendorId, aUserName, aPassword,
                    (isDemo ? enumAPIMode.modePaper : enumAPIMode.modeLive));
                var errorCode = enumErrors.okay;
                // The price API's account list is not used; only its error code is checked.
                _priceApi.GetAccountList(out errorCode);
                if (errorCode != enumErrors.okay)
                {
                    Error(string.Format("Unable to get accounts list ({0})", errorCode));
                    return;
                }
                var list = _orderApi.GetAccountList(out errorCode);
                if (errorCode != enumErrors.okay)
                {
                    Error(string.Format("Unable to get accounts list ({0})", errorCode));
                    return;
                }
                // The order API's first account is the one both APIs log on with.
                _account = list.First();
                _priceApi.LogonForAccount(_account.accountID, out errorCode);
                if (errorCode != enumErrors.okay)
                {
                    Error(string.Format("Unable to logon for account ({0})", errorCode));
                    return;
                }
                errorCode = _orderApi.Logon(_account.accountID);
                if (errorCode != enumErrors.okay)
                {
                    Error(string.Format("Unable to logon for account ({0})", errorCode));
                    return;
                }
                // Event handlers and pricing level are set up before _isLoggedIn becomes true, so
                // the queued subscriptions replayed next get prices and order notifications at
                // once.
                subscribePriceEvents();
                subscribeOrderEvents();
                _priceApi.SetPricingLevel(enumPriceLevel.pricingLevelLatest);
                _isLoggedIn = true;
                subscribePendingContracts();
                Info("TransAct API logged on successfully.");
            }
            catch (Exception ex)
            {
                Error(string.Format("Unable to connect TransAct API: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Clears _isLoggedIn first so subscribe calls made during or after shutdown are queued
        /// instead of reaching a disposed API. An exception stops the remaining steps and is
        /// reported as a warning.
        /// </summary>
        private void destroyTaApi()
        {
            try
            {
                _isLoggedIn = false;
                if (_priceApi != null)
                {
                    // Handlers are detached before logoff and disposal so no callback reaches this
                    // object through a dying wrapper.
                    unsubscribePriceEvents();
                    _priceApi.Logoff();
                    _priceApi.Dispose();
                    _priceApi = null;
                }
                if (_orderApi != null)
                {
                    unsubscribeOrderEvents();
                    _orderApi.Logoff();
                    _orderApi.Dispose();
                    _orderApi = null;
                }
                Info("TransAct API logged off successfully.");
            }
            catch (Exception ex)
            {
                Warn(string.Format("Unable to disconnect TransAct API: {0}", ex.Message));
            }
        }

        private void subscribePriceEvents()
        {
            _priceApi.OnPriceUpdate += processApiOnPriceReceived;
        }

        private void unsubscribePriceEvents()
        {
            _priceApi.OnPriceUpdate -= processApiOnPriceReceived;
        }

        private void subscribeOrderEvents()
        {
            _orderApi.OnOrderNotification += processApiOnOrderUpdate;
        }

        private void unsubscribeOrderEvents()
        {
            _orderApi.OnOrderNotification -= processApiOnOrderUpdate;
        }

        /// <summary>
        /// The contract name is the key for _subscriptions and the alias sent to the listener.
        /// </summary>
        private static string getAlias(WireContractWrapper contract)
        {
            return contract.name;
        }

        /// <summary>
        /// Divides by the decimal size of one tick and rounds to the nearest whole tick. Example:
        /// tick 0.25, price 100.3 gives 401.2, so 401. Math.Round rounds halves to even, so 100.125
        /// gives 400.5 and then 400.
        /// </summary>
        private int priceToTicks(WireContractWrapper aContract, double aPrice)
        {
            return (int)Math.Round(aPrice / aContract.TicksToDecimal(1));
        }

        private void processApiSendOrder(string alias, bool isBuy, double limitPrice, double stopPrice, int quantity, string duration)
        {
            try
            {
                var contract = _priceApi.GetContract(alias);
                // NaN marks a price that was not given: neither price means market, limit only
                // means limit, stop only means stop, both mean stop-limit.
                var orderType = double.IsNaN(stopPrice)
                    ? (double.IsNaN(limitPrice) ? enumOrderTypes.otMarket : enumOrderTypes.otLimit)
                    : (double.IsNaN(limitPrice) ? enumOrderTypes.otStop : enumOrderTypes.otStopLimit);

                // The API order ID comes from the shared counter; prices are converted to ticks
                // only when present.
                var order = new WireOrderWrapper
                {
                    isBuy = isBuy,
                    contractID = contract.contractID,
                    apiOrderID = Interlocked.Increment(ref _lastOrderId),
                    orderType = orderType,
                    quantity = quantity,
                    orderRestriction = getOrderRestrictions(duration)
                };
                if (!double.IsNaN(limitPrice))
                {
                    order.price = priceToTicks(contract, limitPrice);
                }
                if (!double.IsNaN(stopPrice))
                {
                    order.stopPrice = priceToTicks(contract, stopPrice);
                }
                var errorCode = _orderApi.PlaceOrder(order);
                if (errorCode != enumErrors.okay)
                {
                    Info(string.Format("Unable to place order ({0})", errorCode));
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiSendOrder() call: {0}", ex));
            }
        }

        /// <summary>
        /// The incoming ID is the listener's ID, which is the first ID of the order's chain; it is
        /// turned into the broker's current ID before the working order is fetched.
        /// </summary>
        private void processApiModifyOrderPrice(string alias, string orderId, double price)
        {
            try
            {
                var localOrderId = getLastOrderId(Convert.ToInt32(orderId));
                var contract = _priceApi.GetContract(alias);
                var order = _orderApi.GetWorkingOrder(localOrderId);

                // The order must belong to the contract named by alias; otherwise nothing is sent.
                if (contract == null || order.contractID != contract.contractID)
                {
                    Warn("Unable to cancel order (Invaid contract)");
                    return;
                }

                var newTickPrice = priceToTicks(contract, price);

                enumErrors errorCode;
                switch (order.orderType)
                {
                    case enumOrderTypes.otLimit:
                    case enumOrderTypes.otStop:
                        errorCode = _orderApi.ModifyOrder(localOrderId, newTickPrice);
                        break;

                    case enumOrderTypes.otStopLimit:
                        // For a stop-limit order, the gap between stop and limit in ticks is kept.
                        // The stop, the price the order is shown at, moves to the new price, and the
                        // limit shifts by the same amount. Example: stop 105, limit 100, new price 110
                        // gives a stop of 110 and a limit of 105.
                        var stopPriceOffset = order.stopPrice - order.price;
                        errorCode = _orderApi.ModifyOrder(localOrderId, newTickPrice - stopPriceOffset, newTickPrice, order.quantity);
                        break;
                    
                    // Market orders and any other type have no price to move, so the method
                    // returns without a message.
                    default:
                        return;
                }
                if (errorCode != enumErrors.okay)
                {
                    Info(string.Format("Unable to modify order price ({0})", errorCode));
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiModifyOrder() call: {0}", ex));
            }
        }

        /// <summary>
        /// orderIds may hold several comma-separated IDs; each is handled on its own, and a
        /// contract mismatch skips only that ID. Price and stop price are resent unchanged with the
        /// new quantity.
        /// </summary>
        private void processApiModifyOrderSize(string alias, string orderIds, int quantity)
        {
            try
            {
                // A non-numeric ID throws in Convert.ToInt32, which ends the loop and leaves the
                // remaining IDs unchanged.
                foreach (var orderId in orderIds.Split(','))
                {
                    var localOrderId = getLastOrderId(Convert.ToInt32(orderId));
                    var contract = _priceApi.GetContract(alias);
                    var order = _orderApi.GetWorkingOrder(localOrderId);

                    if (contract == null || order.contractID != contract.contractID)
                    {
                        Warn("Unable to cancel order (Invaid contract)");
                        continue;
                    }

                    var errorCode = _orderApi.ModifyOrder(localOrderId, order.price, order.stopPrice, quantity);
                    if (errorCode != enumErrors.okay)
                    {
                        Info(string.Format("Unable to modify order price ({0})", errorCode));
                    }
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiModifyOrder() call: {0}", ex));
            }
        }

        /// <summary>
        /// Resolves the current broker ID, checks that the working order belongs to the alias's
        /// contract, then asks the API to cancel it.
        /// </summary>
        private void processApiCancelOrder(string alias, string orderId)
        {
            try
            {
                var localOrderId = getLastOrderId(Convert.ToInt32(orderId));
                var contract = _priceApi.GetContract(alias);
                var order = _orderApi.GetWorkingOrder(localOrderId);

                if (contract == null || order.contractID != contract.contractID)
                {
                    Warn("Unable to cancel order (Invaid contract)");
                    return;
                }

                var errorCode = _orderApi.CancelOrder(localOrderId);
                if (errorCode != enumErrors.okay)
                {
                    Info(string.Format("Unable to cancel order ({0})", errorCode));
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiCancelOrder() call: {0}", ex));
            }
        }

        /// <summary>
        /// Only checks that the alias names a known contract; CancelAll itself receives the alias
        /// string.
        /// </summary>
        private void processApiCancelAllOrders(string alias)
        {
            try
            {
                if (_priceApi.GetContract(alias) == null)
                {
                    Warn("Unable to cancel all orders (Invaid contract)");
                    return;
                }
                var errorCode = _orderApi.CancelAll(alias);
                if (errorCode != enumErrors.okay)
                {
                    Info(string.Format("Unable to cancel order ({0})", errorCode));
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiCancelAllOrders() call: {0}", ex));
            }
        }

        /// <summary>
        /// Two steps: cancel every working order on the contract, then send a DAY market order
        /// against the current position. Either step's failure stops the method with a message.
        /// </summary>
        private void processApiClosePosition(string alias)
        {
            try
            {
                var contract = _priceApi.GetContract(alias);
                if (contract == null)
                {
                    Warn("Unable to close position (Invaid contract)");
                    return;
                }
                var errorCode = _orderApi.CancelAll(alias);
                if (errorCode != enumErrors.okay)
                {
                    Info(string.Format("Unable to close position [1st step] ({0})", errorCode));
                    return;
                }

                var accountContract = _orderApi.GetAccountContract(contract.contractID);
                if (accountContract == null)
                {
                    Info("Unable to close position (Position not found)");
                    return;
                }

                var order = new WireOrderWrapper
                {
                    isBuy = accountContract.position < 0,
                    contractID = contract.contractID,
                    apiOrderID = Interlocked.Increment(ref _lastOrderId),
                    orderType = enumOrderTypes.otMarket,
                    quantity = Math.Abs(accountContract.position),
                    orderRestriction = enumOrderRestrictions.orDAY
                };
                errorCode = _orderApi.PlaceOrder(order);
                if (errorCode != enumErrors.okay)
                {
                    Info(string.Format("Unable to close position [2nd step] ({0})", errorCode));
                    return;
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiClosePosition() call: {0}", ex));
            }
        }

        /// <summary>
        /// Order notification handler, also called by reportPositionAndOrders to replay existing
        /// orders. Notifications for other accounts or for contracts not in _subscriptions are
        /// dropped.
        /// </summary>
        private void processApiOnOrderUpdate(OrderAPIWrapper sender, int accountId, WireOrderWrapper order,
            enumErrors errorcode, enumsOrderEvent orderevent, WireAccountContractWrapper accountcontract)
        {
            if (_account.accountID != accountId)
            {
                return;
            }
            try
            {
                var alias = getAlias(accountcontract.Contract);
                InstrumentData instrument;
                if (!_subscriptions.TryGetValue(alias, out instrument))
                    return;

                Info(string.Format("OrderApiWrapper::OnOrderUpdate(Order:[orderId={0}, originalOrderId={1}, orderType={2}, isBuy={3}, tickPrice={4}, tickStopPrice={5}, quantity={6}, originalQuantity={7}, remainingQuantity={8}], orderEvent={9}, errorCode={10})",
                    order.orderID, order.originalOrderID, order.orderType, order.isBuy, order.price, order.stopPrice, order.quantity, order.originalQuantity, order.remainingQuantity, orderevent, errorcode));

                // Translating to the chain's first ID keeps the listener seeing one ID across
                // modifications.
                var localOrderId = getOrUpdateOriginalOrderId(order.orderID, order.originalOrderID).ToString(CultureInfo.InvariantCulture);

                double price;
                // Market orders have no price of their own, so the current ask (buy) or bid (sell)
                // is used, falling back to the last trade; stop and stop-limit orders report the
                // stop price, all others the limit price.
                switch (order.orderType)
                {
                    case enumOrderTypes.otMarket:
                        price = accountcontract.Contract.TicksToDecimal(instrument.GetMarketPrice(order.isBuy));
                        break;
                    case enumOrderTypes.otStop:
                    case enumOrderTypes.otStopLimit:
                        price = accountcontract.Contract.TicksToDecimal(order.stopPrice);
                        break;
                    default:
                        price = accountcontract.Contract.TicksToDecimal(order.price);
                        break;
                }

                // Each API event maps to one listener call; event types not listed produce no
                // order event, but position status is still reported below.
                switch (orderevent)
                {
                    case enumsOrderEvent.oeNewOrder:
                        _listener.on_order_submitted(alias, localOrderId, order.isBuy, 0, order.originalQuantity,
                            price, string.Empty, string.Empty);
                        break;
                    
                    case enumsOrderEvent.oeOrderWorking:
                        _listener.on_order_updated(alias, localOrderId, 1, 0, order.filledQuantity,
                            order.remainingQuantity, price, string.Empty, string.Empty);
                        break;
                    
                    case enumsOrderEvent.oeFilled:
                        _listener.on_execution(alias, localOrderId, alias, 
                            order.filledQuantity, accountcontract.Contract.TicksToDecimal(order.filledPrice), order.isBuy);
                        // A fill always produces an execution, but the order counts as filled only
                        // when its status says it is fully filled, so partial fills send
                        // executions alone.
                        if (order.orderStatus == enumOrderStatus.osFilled)
                        {
                            _listener.on_order_filled(alias, localOrderId, 3, order.filledQuantity, order.remainingQuantity);
                        }
                        break;
                    
                    case enumsOrderEvent.oeOrderCancelled:
                        _listener.on_order_deleted(alias, localOrderId, 0, 0, order.quantity);
                        break;
                    
                    case enumsOrderEvent.oeRejected:
                        _listener.on_order_rejected(alias, localOrderId, order.isBuy, price, order.originalQuantity);
                        break;

                    case enumsOrderEvent.oeModifyRejected:
                    case enumsOrderEvent.oeCancelRejected:
                        Info("Error while modifying/cancelling the order, code = " + errorcode);
                        break;
                }
                // Any handled notification refreshes the contract's position, P&L and working
                // quantities.
                reportPositionStatus(accountcontract);
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiOnOrderUpdate() call: {0}", ex));
            }
        }

        /// <summary>
        /// Returns the first ID of an order's modify chain and records the mappings. Example: order
        /// 10 arrives with originalOrderId 0 and returns 10. It is modified to 11 with original 10:
        /// 10 has no entry, so 11→10 and 10→11 are stored and 10 is returned. Then 12 with original
        /// 11: 11 maps to 10, so 12→10 and 10→12 are stored and 10 is returned again.
        /// </summary>
        private int getOrUpdateOriginalOrderId(int orderId, int originalOrderId)
        {
            int firstOrderId;
            // Except for new and modified orders
            if (originalOrderId == 0)
            {
                if (!_originalOrderIdsDictionary.TryGetValue(orderId, out firstOrderId))
                    return orderId;
                return firstOrderId;
            }
            // Rewrite orderId if it was already modified
            if (_originalOrderIdsDictionary.TryGetValue(originalOrderId, out firstOrderId))
                originalOrderId = firstOrderId;
            
            _originalOrderIdsDictionary[orderId] = originalOrderId;
            _lastOrderIdsDictionary[originalOrderId] = orderId;
            return originalOrderId;
        }

        /// <summary>
        /// Collects P&amp;L, working quantities and fill totals for this account and contract and
        /// sends them in one on_status call.
        /// </summary>
        private void reportPositionStatus(WireAccountContractWrapper accountContract)
        {
            var alias = getAlias(accountContract.Contract);

            var pnl = 0d;
            _orderApi.RequestContractPnl(accountContract.Contract.contractID, ref pnl);
            
            var orders = _orderApi.GetWorkingOrders().Where(item => item.accountID == _account.accountID &&
                item.contractID == accountContract.Contract.contractID);
            
            var fills = _orderApi.GetFills().Where(item => item.accountID == _account.accountID &&
                item.contractID == accountContract.Contract.contractID).ToList();

            var filledQuantity = fills.Sum(item => item.filledQuantity);
            // The average is the plain mean of fill tick prices, not weighted by fill quantity,
            // shown in the contract's display format; with no fills it is "N/A".
            var averagePrice = fills.Count > 0
                ? accountContract.Contract.TicksToDisplay(fills.Sum(item => item.filledPrice) / fills.Count)
                : "N/A";

            var workingBuyQuantity = 0;
            var workingSellQuantity = 0;
            // Only remainingQuantity counts, so partly filled orders add just their unfilled part.
            foreach (var order in orders)
            {
                if (order.isBuy)
                {
                    workingBuyQuantity += order.remainingQuantity;
                }
                else
                {
                    workingSellQuantity += order.remainingQuantity;
                }
            }
            _listener.on_status(alias, pnl, accountContract.position,
                averagePrice, workingBuyQuantity, workingSellQuantity, filledQuantity);
        }

        /// <summary>
        /// Runs after a new subscription to report orders already working on the contract as new
        /// orders, which also registers their IDs, and then the position status.
        /// </summary>
        private void reportPositionAndOrders(WireContractWrapper contract)
        {
            var orders = _orderApi.GetWorkingOrders().Where(item => item.accountID == _account.accountID &&
                item.contractID == contract.contractID);
            var accountContract = _orderApi.GetAccountContract(contract.contractID);
            
            foreach (var order in orders)
            {
                processApiOnOrderUpdate(_orderApi, _account.accountID, order, enumErrors.okay, 
                    enumsOrderEvent.oeNewOrder, accountContract);
            }

            reportPositionStatus(accountContract);
        }

        /// <summary>
        /// Only the exact strings "GTC" and "IOC" are recognized; anything else, including null,
        /// becomes a DAY order.
        /// </summary>
        private enumOrderRestrictions getOrderRestrictions(string duration)
        {
            switch (duration)
            {
                case "GTC":
                    return enumOrderRestrictions.orGoodTillCancel;
                case "IOC":
                    return enumOrderRestrictions.orIOC;
                default:
                    return enumOrderRestrictions.orDAY;
            }
        }

        /// <summary>
        /// Turns a listener-facing ID back into the broker's latest ID; IDs with no recorded chain
        /// are returned as they are.
        /// </summary>
        private int getLastOrderId(int orderId)
        {
            int localOrderId;
            return _lastOrderIdsDictionary.TryGetValue(orderId, out localOrderId)
                ? localOrderId
                : orderId; // In case when we received some cancel event from previous session
        }

        #endregion

        #region Contracts subscription

        /// <summary>
        /// Runs after logon on the connect thread and drains every symbol queued while logged off.
        /// </summary>
        private void subscribePendingContracts()
        {
            while (_pendingSubscriptions.Count > 0)
            {
                processApiSubscribe(_pendingSubscriptions.Dequeue(), string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Before logon only the symbol is queued. After logon the contract is looked up, stored,
        /// and its price stream started; the listener then gets add_instrument with the one-tick
        /// size, followed by the current orders and position.
        /// </summary>
        private void processApiSubscribe(string symbol, string exchange, string type)
        {
            try
            {
                if (!_isLoggedIn)
                {
                    _pendingSubscriptions.Enqueue(symbol);
                    return;
                }
                // The duplicate check looks up the requested symbol and reports a repeat without
                // subscribing again.
                if (_subscriptions.TryGetValue(symbol, out var _))
                {
                    Info(string.Format("Attempted to subscribe same instrument: {0}", symbol));
                    return;
                }

                WireContractWrapper contract = null;
                // A lookup exception is logged and then handled like an unknown contract, so the
                // listener still gets instrument_not_found.
                try
                {
                    contract = _priceApi.GetContract(symbol);
                }
                catch (Exception ex)
                {
                    Info(string.Format("Problem in processApiSubscribe() call: {0}", ex));
                }
                if (contract == null)
                {
                    _listener.instrument_not_found(symbol, exchange, type, "Instrument not found in contracts list.");
                    return;
                }
                var alias = getAlias(contract);
                // The entry is added before the stream is started and removed again if starting
                // fails, so _subscriptions keeps only streamed contracts.
                _subscriptions.Add(alias, new InstrumentData(_listener, contract, alias));
                var errorCode = _priceApi.SubscribePriceStream(contract, true);
                if (errorCode != enumErrors.okay)
                {
                    _subscriptions.Remove(alias);
                    _listener.instrument_not_found(symbol, exchange, type, 
                        "Instrument not subscribed properly.");
                    return;
                }
                // Instrument size is the decimal value of one tick, followed by the fixed value 1.
                _listener.add_instrument(symbol, exchange, type,
                    contract.TicksToDecimal(1), 1);
                reportPositionAndOrders(contract);
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiSubscribe() call: {0}", ex));
            }
        }

        /// <summary>
        /// Removes the entry before unsubscribing the stream, so from then on price and order
        /// callbacks for the alias are ignored even if the unsubscribe fails.
        /// </summary>
        private void processApiUnsubscribe(string alias)
        {
            try
            {
                InstrumentData instrument;
                if (!_subscriptions.TryGetValue(alias, out instrument))
                {
                    Warn(string.Format("UnSubscription called for unknown instrument '{0}'", alias));
                    return;
                }
                _subscriptions.Remove(alias);
                var priceStatus = _priceApi.UnSubscribePriceStream(instrument.Contract);
                if (priceStatus != enumErrors.okay)
                {
                    Warn(string.Format("UnSubscription for '{0}' failed with reason: {1}",
                        alias, priceStatus));
                }
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiSubscribe() call: {0}", ex));
            }
        }

        /// <summary>
        /// Price callback: resolves the contract from the update's TransactID, ignores unsubscribed
        /// contracts, and passes depth and trade updates to that instrument's data.
        /// </summary>
        private void processApiOnPriceReceived(TAPriceAPIWrapper sender, WirePriceWrapper price)
        {
            try
            {
                var contract = sender.GetContract(price.TransactID);
                if (contract == null)
                    return;
                
                var alias = getAlias(contract);

                InstrumentData instrument;
                if (!_subscriptions.TryGetValue(alias, out instrument))
                    return;

                // Depth and Trade executions
                if (price.PriceType == enumPriceType.otDepth)
                {
                    instrument.OnDepth(price);
                }
                if (price.PriceType == enumPriceType.otTrade)
                {
                    instrument.OnTrade(price);
                }
                price.Dispose();// Just dispose unmanaged wrapper instanse
            }
            catch (Exception ex)
            {
                Info(string.Format("Problem in processApiSubscribe() call: {0}", ex));
            }
        }

        /// <summary>
        /// Known aliases are rounded to whole ticks and formatted by the contract; unknown aliases
        /// or any exception fall back to the invariant-culture number.
        /// </summary>
        private string processApiPriceFormat(string alias, double price)
        {
            try
            {
                InstrumentData instrument;
                if (_subscriptions.TryGetValue(alias, out instrument))
                    return instrument.Contract.TicksToDisplay(priceToTicks(instrument.Contract, price));
                return price.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return price.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Events and providers respond

        /// <summary>
        /// Per-subscription state: forwards depth and trades to the market data object and keeps
        /// the latest best bid, best ask and trade in ticks for pricing market orders.
        /// </summary>
        private class InstrumentData
        {
            public WireContractWrapper Contract { get; }
            public string Alias { get; }

            /// <summary>
            /// Null until the first depth update for that side, which lets GetMarketPrice fall back
            /// to the last trade.
            /// </summary>
            public int? BidPrice { get; private set; }
            public int? AskPrice { get; private set; }

            public int BidQuantity { get; private set; }
            public int AskQuantity { get; private set; }

            public int LastPrice { get; private set; }
            public int LastQuantity { get; private set; }

            /// <summary>
            /// Qualified with the namespace because this nested class has the same name and would
            /// otherwise be chosen.
            /// </summary>
            private readonly Ta.InstrumentData _marketData;

            public InstrumentData(ITaListener listener, WireContractWrapper contract, string alias)
            {
                Contract = contract;
                Alias = alias;
                _marketData = new Ta.InstrumentData(listener, contract, alias);
            }

            public void OnDepth(WirePriceWrapper depth)
            {
                _marketData.OnDepth(depth);
                // Side arrives as a character and is compared with the buy and sell enum values
                // cast to char; other sides change no stored price.
                if (depth.Side == (char)enumBuySell.osBuy)
                {
                    BidPrice = depth.TickPrice;
                    BidQuantity = depth.Qty;
                }
                if (depth.Side == (char)enumBuySell.osSell)
                {
                    AskPrice = depth.TickPrice;
                    AskQuantity = depth.Qty;
                }
            }

            public void OnTrade(WirePriceWrapper trade)
            {
                _marketData.OnTrade(trade);
                LastPrice = trade.TickPrice;
                LastQuantity = trade.Qty;
            }

            /// <summary>
            /// Buy orders take the ask and sell orders the bid, each falling back to the last
            /// trade, which is 0 before any trade arrives.
            /// </summary>
            public int GetMarketPrice(bool isBuy)
            {
                return isBuy
                    ? AskPrice ?? LastPrice
                    : BidPrice ?? LastPrice;
            }
        }

        #endregion
    }
}
