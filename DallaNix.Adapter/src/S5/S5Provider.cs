/*
 * Bridges the charting listener and a WCF provider client for TORLAFEN. Requests from the charting
 * side arrive through the explicit IProviderBase and IS5Provider members and go to the WCF client.
 * Market data and order events come back through the public callback methods and are forwarded to
 * the listener. Subscribe and unsubscribe requests made before the API reports a connection are
 * queued and replayed by SetIsConnected(true). Dispose shuts the WCF client down, and both fini
 * and shut_down lead there.
 */
using System;
using System.Collections.Generic;
using DallaNix.Adapter.Common;
using TORLAFEN.API;

namespace DallaNix.Adapter.S5
{
    internal sealed class S5Provider : IDisposable, IS5Provider, IProviderBase
    {
        private readonly IS5Listener _listener;
        private WcfProviderService _wcfProviderClient;
        private bool _isDisposed;
        private bool _isApiConnected;
        /// <summary>
        /// Subscribe and unsubscribe calls waiting for a connection, kept in the order they were
        /// requested.
        /// </summary>
        private readonly LinkedList<Action> _buffered = new LinkedList<Action>();

        public S5Provider(IS5Listener aListener)
        {
            // Construction failures are not thrown. They are reported through Error, which relies
            // on _listener having been assigned first.
            try
            {
                _listener = aListener;
                _wcfProviderClient = new WcfProviderService(this);
                aListener.add_listener(this);
            }
            catch (Exception ex)
            {
                Error("Unable to connect TORLAFEN API / " + ex.Message);
            }
        }


        /// <summary>
        /// The finalizer calls dispose(false), which returns at once; only an explicit Dispose
        /// shuts the client down.
        /// </summary>
        ~S5Provider()
        {
            dispose(false);
        }

        public void Dispose()
        {
            dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// On connect, the queued requests run in the order they were made, then the queue is
        /// cleared and the flag set. On disconnect only the flag changes, so requests made
        /// afterwards are queued again.
        /// </summary>
        internal void SetIsConnected(bool isConnected)
        {
            if (isConnected)
            {
                foreach (var action in _buffered)
                {
                    action.Invoke();
                }
                _buffered.Clear();
            }
            _isApiConnected = isConnected;
        }

        private void dispose(bool isDisposing)
        {
            // The body runs only once, and only from Dispose; later calls return here.
            if (!isDisposing || _isDisposed)
            {
                return;
            }
            try
            {
                _buffered.Clear();
                if (_wcfProviderClient != null)
                {
                    _wcfProviderClient.ShutDown();
                    _wcfProviderClient = null;
                }
            }
            catch (Exception ex)
            {
                // Shutdown errors are logged as info, and the object still counts as disposed.
                Info("Dispose: " + ex);
            }
            _isDisposed = true;
        }

        /// <summary>
        /// Exceptions from the listener in this method and in the trade, snapshot and depth
        /// callbacks below are caught and logged as info, so they don't propagate back to the
        /// caller.
        /// </summary>
        public void OnSymbolResolved(string aSymbolAlias, string aProposedSymbol, double aContractTickSize, double aPriceMultiplier)
        {
            try
            {
                _listener.add_instrument(aSymbolAlias, aProposedSymbol, aContractTickSize, aPriceMultiplier);
            }
            catch (Exception ex)
            {
                Info("OnSymbolResolved: " + ex);
            }
        }

        internal void OnSymbolLookupFailed(string searchText)
        {
            _listener.instrument_not_found(searchText, "Symbol lookup didn't return any results");
        }

        public void OnTrade(string aSymbolAlias, double aTradePrice, int aTradeSize, int aTradeAggressor)
        {
            try
            {
                _listener.on_trade(aSymbolAlias, aTradePrice, aTradeSize, aTradeAggressor, 0);
            }
            catch (Exception ex)
            {
                Info("OnTrade: " + ex);
            }
        }

        public void OnSnapshot(string aSymbolAlias, double aBidPrice, int aBidSize, double anAskPrice, int anAskSize)
        {
            try
            {
                _listener.on_snapshot(aSymbolAlias, aBidPrice, aBidSize, anAskPrice, anAskSize);
            }
            catch (Exception ex)
            {
                Info("OnSnapshot: " + ex);
            }
        }

        public void OnDoM(string aSymbolAlias, bool isBidPrices, int[] aPrices, int[] aVolumes)
        {
            try
            {
                _listener.on_depth_incr(aSymbolAlias, isBidPrices, aPrices, aVolumes);
            }
            catch (Exception ex)
            {
                Info("OnDoM: " + ex);
            }
        }

        public void Info(string aMessage)
        {
            // Info passes false as the second on_warn argument. Warn and Error both pass true, so
            // the listener receives them the same way.
            _listener.on_warn(aMessage, false);
        }

        public void Warn(string aMessage)
        {
            _listener.on_warn(aMessage, true);
        }

        public void Error(string aMessage)
        {
            _listener.on_warn(aMessage, true);
        }

        public void OnPositionChanged(string aSymbolAlias, double aTotalProfitLoss, int aPositionSize, string anAvgPrice, int aWorkingLong, int aWorkingShort, int aTotalVolume)
        {
            // The position and order callbacks from here on forward to the listener without
            // catching exceptions.
            _listener.on_status(aSymbolAlias, aTotalProfitLoss, aPositionSize, anAvgPrice, aWorkingLong, aWorkingShort, aTotalVolume);
        }

        public void OnOrderSent(string aSymbolAlias, string anOrderId, bool isBuyOrder, int anOrderQuantity, double anOrderPrice)
        {
            _listener.on_order_submitted(aSymbolAlias, anOrderId, isBuyOrder, 0, anOrderQuantity, anOrderPrice, string.Empty, string.Empty);
        }

        public void OnOrderCancelled(string aSymbolAlias, string anOrderId)
        {
            _listener.on_order_deleted(aSymbolAlias, anOrderId, 0, 0, 0);
        }

        public void OnOrderRejected(string aSymbolAlias, string anOrderId, bool isBuyOrder)
        {
            _listener.on_order_rejected(aSymbolAlias, anOrderId, isBuyOrder, 0.0, 0);
        }

        public void OnOrderChanged(string aSymbolAlias, string anOrderId, int anOrderFilledQuantity, int anOrderRemainingQuantity, double anOrderPrice)
        {
            _listener.on_order_updated(aSymbolAlias, anOrderId, 1, 0, anOrderFilledQuantity, anOrderRemainingQuantity, anOrderPrice, string.Empty, string.Empty);
        }

        public void OnOrderFill(string aSymbolAlias, string anOrderId, int aFillQuantity, double aFillPrice, bool isBuyOrder)
        {
            _listener.on_execution(aSymbolAlias, anOrderId, aSymbolAlias, aFillQuantity, aFillPrice, isBuyOrder);
        }

        public void OnOrderFilled(string aSymbolAlias, string anOrderId)
        {
            _listener.on_order_filled(aSymbolAlias, anOrderId, 3, 0, 0);
        }

        public void OnAccountSelected(IAccount anAccount)
        {
            _listener.AccountSelected(anAccount);
        }

        #region IS5Provider

        void IS5Provider.Connect(string aUserName, string aPassword, bool isDemo)
        {
            // Ignored while already connected. SetIsConnected is what records the connection
            // state.
            if (_isApiConnected)
            {
                return;
            }
            _wcfProviderClient.Connect(aUserName, aPassword, isDemo);
        }
        #endregion

        #region IProviderBase
        /// <summary>
        /// Exchange and type are ignored; only the symbol reaches the WCF client. Before the
        /// connection is up, the request is queued for SetIsConnected.
        /// </summary>
        void IProviderBase.subscribe(string aProposedSymbol, string anExchange, string aType)
        {
            if (_isApiConnected)
            {
                _wcfProviderClient.Subscribe(aProposedSymbol);
            }
            else
            {
                _buffered.AddLast(() => _wcfProviderClient.Subscribe(aProposedSymbol));
            }
        }

        /// <summary>
        /// Queued the same way as subscribe, so the two kinds of request are replayed in the order
        /// they were made.
        /// </summary>
        void IProviderBase.unsubscribe(string aSymbolAlias)
        {
            if (_isApiConnected)
            {
                _wcfProviderClient.Unsubscribe(aSymbolAlias);
            }
            else
            {
                _buffered.AddLast(() => _wcfProviderClient.Unsubscribe(aSymbolAlias));
            }
        }

        void IProviderBase.fini()
        {
            // fini and shut_down both dispose, and any call after the first does nothing.
            Dispose();
        }

        void IProviderBase.shut_down()
        {
            Dispose();
        }

        void IProviderBase.close_positions(string alias)
        {
            // Working orders for the alias are cancelled before its positions are closed.
            _wcfProviderClient.CancelAll(alias);
            _wcfProviderClient.ClosePositions(alias);
        }

        void IProviderBase.cancel_all(string alias)
        {
            _wcfProviderClient.CancelAll(alias);
        }

        void IProviderBase.send_order(string alias, bool isBuy, double limitPrice, double stopPrice, int qty, string duration)
        {
            _wcfProviderClient.SendOrder(alias, isBuy, limitPrice, stopPrice, qty, duration);
        }

        void IProviderBase.ModifyOrderPrice(string alias, string orderId, double price)
        {
            _wcfProviderClient.ModifyOrderPrice(alias, orderId, price);
        }

        void IProviderBase.ModifyOrderSize(string alias, string orderId, int quantity)
        {
            _wcfProviderClient.ModifyOrderSize(alias, orderId, quantity);
        }

        void IProviderBase.cancel_order(string alias, string orderId)
        {
            _wcfProviderClient.CancelOrder(alias, orderId);
        }

        string IProviderBase.format_price(string aSymbolAlias, double aPriceInTicks)
        {
            // Always returns an empty string; the tick price is not used.
            return string.Empty;
        }
        #endregion
    }
}
