using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Either an exchange or a partition from an exchange with specific properties.
    /// </summary>
    /// <remarks>
    /// A market defines the product types it supports and the sets of price feeds,
    /// fill feeds and order feeds that can be consumed for that market.
    /// </remarks>
    public abstract partial class Market
    {
        /// <summary>
        /// Construct a market.
        /// </summary>
        /// <param name="marketCatalog">
        /// the market catalog this market is defined by</param>
        /// <param name="marketKey">the market key for this market</param>
        internal Market(MarketCatalog marketCatalog, MarketKey marketKey)
        {
            m_MarketCatalog = marketCatalog;
            m_MarketKey = marketKey;

            // The Autospreader market key gets its own shared product catalog subscription type,
            // and every other key takes its product catalog from a price feed.
            if (m_MarketKey == MarketKey.Autospreader) {
                m_SharedProductCatalogSubscription = new AutospreaderSharedProductCatalogSubscription(this);
            } else {
                m_SharedProductCatalogSubscription = new PriceFeedSharedProductCatalogSubscription(this);
            }
        }

        ///<summary> Create a new instance of a product catalog subscription bound to this market. </summary>
        ///<param name="dispatcher">Dispatcher to use.</param>
        public abstract ProductCatalogSubscription CreateProductCatalogSubscription(Dispatcher dispatcher);

        internal abstract SharedInstrumentCatalogSubscription GetSharedInstrumentsSubscriptionForProduct(
            Product product);
        internal SharedProductCatalogSubscription SharedProductCatalogSubscription
        { get { return m_SharedProductCatalogSubscription; } }

        ///<summary> The market key which uniquely identifies this market. </summary>
        public MarketKey Key
        { get { return m_MarketKey; } }

        ///<summary> The Session with which this object is associated. </summary>
        public Session Session
        { get { return m_MarketCatalog.Session; } }

        ///<summary> The MarketCatalog to which this market belongs. </summary>
        public MarketCatalog MarketCatalog
        { get { return m_MarketCatalog; } }

        ///<summary> The product types the market defines. </summary>
        public abstract IEnumerable<ProductType> SupportedProductTypes { get; }

        /// <summary> Invoked when the exchange updates its product types. </summary>
        public event EventHandler<EventArgs> SupportedProductTypesChanged;
        internal void raise_SupportedProductTypesChanged(object sender, EventArgs args)
        {
            // Copying the delegate to a local first means handlers added or removed on another
            // thread during the raise cannot make the null check and the invocation disagree.
            EventHandler<EventArgs> handlers = SupportedProductTypesChanged;
            if (handlers != null) {
                // When callbacks are not wrapped, the first handler that throws stops the rest of
                // the chain and the exception goes back to the dispatcher.
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                    handlers.Invoke(sender, args);
                } else {
                    // Each handler is called on its own so that an exception from one does not
                    // keep the later handlers from running, unless the exception manager asks for
                    // a rethrow.
                    foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList()) {
                        try {
                            handler.Invoke(sender, args);
                        } catch (Exception ex) {
                            // Exceptions the session does not want rethrown are swallowed with no
                            // log entry, and later handlers still run. Only a rethrown exception
                            // is logged, and it ends the loop.
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex)) {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        ///<summary>
        ///The set of available price feeds keyed by their feed key (which
        ///is also the connection key when consuming the feed).
        ///</summary>
        public abstract IDictionary<FeedConnectionKey, PriceFeed> PriceFeeds { get; }

        ///<summary> The set of available fill feeds keyed by their connection key. </summary>
        public abstract IDictionary<FeedConnectionKey, FillFeed> FillFeeds { get; }

        ///<summary> The set of available order feeds keyed by their connection key. </summary>
        public abstract IDictionary<FeedConnectionKey, OrderFeed> OrderFeeds { get; }

        /// <summary>
        /// Invoked when the exchange updates its set of available price feeds.
        /// </summary>
        public event EventHandler<CatalogUpdatedEventArgs<PriceFeed>> PriceFeedsUpdated;
        /// <summary>
        /// This follows the same guarded-invocation pattern as raise_SupportedProductTypesChanged.
        /// Any change to the exception policy has to be made in all five raise methods.
        /// </summary>
        internal void raise_PriceFeedsUpdated(object sender, CatalogUpdatedEventArgs<PriceFeed> args)
        {
            EventHandler<CatalogUpdatedEventArgs<PriceFeed>> handlers = PriceFeedsUpdated;
            if (handlers != null) {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                    handlers.Invoke(sender, args);
                } else {
                    foreach (EventHandler<CatalogUpdatedEventArgs<PriceFeed>> handler in handlers.GetInvocationList()) {
                        try {
                            handler.Invoke(sender, args);
                        } catch (Exception ex) {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex)) {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This replays the current state to one handler that was subscribed late. The handler is
        /// first dropped from the pending set so that the later real raise does not deliver it a
        /// second time.
        /// </summary>
        void PriceFeedsUpdated_EventSnapshotHelper(EventHandler<CatalogUpdatedEventArgs<PriceFeed>> singleHandler,
                                                   Action<EventHandler<CatalogUpdatedEventArgs<PriceFeed>>> snapshotPriceFeedsUpdated)
        {
            // Remove this from the list of pending asynchronous callbacks to prevent it from being
            // invoked when the original event is finally raised
            lock (PriceFeedsUpdated_pending_async_handlers) {
                PriceFeedsUpdated_pending_async_handlers.Remove(singleHandler);
            }
            // The null check comes after the removal, so a null handler is still passed to
            // HashSet.Remove, which accepts null.
            if (singleHandler != null) {
                // The snapshot is sent only if the handler is still subscribed, so a handler that
                // unsubscribed before this ran gets nothing.
                if (PriceFeedsUpdated != null &&
                    PriceFeedsUpdated.GetInvocationList().Contains(singleHandler)) {
                    // This calls the private snapshot method, not the snapshotPriceFeedsUpdated
                    // parameter, so the action that is passed in is never invoked.
                    this.snapshotPriceFeedsUpdated(singleHandler);
                }
            }
        }

        /// <summary> Invoked when the exchange updates its set of available fill feeds. </summary>
        ///<remarks>The sender of the handler is this market.</remarks>
        public event EventHandler<CatalogUpdatedEventArgs<FillFeed>> FillFeedsUpdated;
        internal void raise_FillFeedsUpdated(object sender, CatalogUpdatedEventArgs<FillFeed> args)
        {
            EventHandler<CatalogUpdatedEventArgs<FillFeed>> handlers = FillFeedsUpdated;
            if (handlers != null) {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                    handlers.Invoke(sender, args);
                } else {
                    foreach (EventHandler<CatalogUpdatedEventArgs<FillFeed>> handler in handlers.GetInvocationList()) {
                        try {
                            handler.Invoke(sender, args);
                        } catch (Exception ex) {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex)) {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the fill-feed version of the replay helper. It follows the same
        /// remove-then-check-subscription order as the price-feed helper.
        /// </summary>
        void FillFeedsUpdated_EventSnapshotHelper(EventHandler<CatalogUpdatedEventArgs<FillFeed>> singleHandler,
                                                  Action<EventHandler<CatalogUpdatedEventArgs<FillFeed>>> snapshotFillFeedsUpdated)
        {
            // Remove this from the list of pending asynchronous callbacks to prevent it from being
            // invoked when the original event is finally raised
            lock (FillFeedsUpdated_pending_async_handlers) {
                FillFeedsUpdated_pending_async_handlers.Remove(singleHandler);
            }
            if (singleHandler != null) {
                if (FillFeedsUpdated != null &&
                    FillFeedsUpdated.GetInvocationList().Contains(singleHandler)) {
                    this.snapshotFillFeedsUpdated(singleHandler);
                }
            }
        }

        /// <summary> Invoked when the exchange updates its set of available order feeds. </summary>
        ///<remarks>The sender of the handler is this market.</remarks>
        public event EventHandler<CatalogUpdatedEventArgs<OrderFeed>> OrderFeedsUpdated;
        internal void raise_OrderFeedsUpdated(object sender, CatalogUpdatedEventArgs<OrderFeed> args)
        {
            EventHandler<CatalogUpdatedEventArgs<OrderFeed>> handlers = OrderFeedsUpdated;
            if (handlers != null) {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                    handlers.Invoke(sender, args);
                } else {
                    foreach (EventHandler<CatalogUpdatedEventArgs<OrderFeed>> handler in handlers.GetInvocationList()) {
                        try {
                            handler.Invoke(sender, args);
                        } catch (Exception ex) {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex)) {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the order-feed version of the replay helper. It follows the same
        /// remove-then-check-subscription order as the price-feed helper.
        /// </summary>
        void OrderFeedsUpdated_EventSnapshotHelper(EventHandler<CatalogUpdatedEventArgs<OrderFeed>> singleHandler,
                                                   Action<EventHandler<CatalogUpdatedEventArgs<OrderFeed>>> snapshotOrderFeedsUpdated)
        {
            // Remove this from the list of pending asynchronous callbacks to prevent it from being
            // invoked when the original event is finally raised
            lock (OrderFeedsUpdated_pending_async_handlers) {
                OrderFeedsUpdated_pending_async_handlers.Remove(singleHandler);
            }
            if (singleHandler != null) {
                if (OrderFeedsUpdated != null &&
                    OrderFeedsUpdated.GetInvocationList().Contains(singleHandler)) {
                    this.snapshotOrderFeedsUpdated(singleHandler);
                }
            }
        }

        /// <summary> Occurs when the status of a price, order or fill feed of this market changes. </summary>
        ///<remarks>The sender of the handler is this market.</remarks>
        public event EventHandler<FeedStatusChangedEventArgs> FeedStatusChanged;
        internal void raise_FeedStatusChanged(object sender, FeedStatusChangedEventArgs args)
        {
            EventHandler<FeedStatusChangedEventArgs> handlers = FeedStatusChanged;
            if (handlers != null) {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                    handlers.Invoke(sender, args);
                } else {
                    foreach (EventHandler<FeedStatusChangedEventArgs> handler in handlers.GetInvocationList()) {
                        try {
                            handler.Invoke(sender, args);
                        } catch (Exception ex) {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex)) {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the feed-status version of the replay helper. Its snapshot sends one event per
        /// feed, not one event in total.
        /// </summary>
        void FeedStatusChanged_EventSnapshotHelper(EventHandler<FeedStatusChangedEventArgs> singleHandler,
                                                   Action<EventHandler<FeedStatusChangedEventArgs>> snapshotFeedStatusChanged)
        {
            // Remove this from the list of pending asynchronous callbacks to prevent it from being
            // invoked when the original event is finally raised
            lock (FeedStatusChanged_pending_async_handlers) {
                FeedStatusChanged_pending_async_handlers.Remove(singleHandler);
            }
            if (singleHandler != null) {
                if (FeedStatusChanged != null &&
                    FeedStatusChanged.GetInvocationList().Contains(singleHandler)) {
                    this.snapshotFeedStatusChanged(singleHandler);
                }
            }
        }

        /// <summary> Occurs when trading is enabled or disabled on an order feed of this market.</summary>
        ///<remarks>The sender of the handler is this market.</remarks>
        public event EventHandler<TradingEnabledChangedEventArgs> TradingEnabledChanged;
        internal void raise_TradingEnabledChanged(object sender, TradingEnabledChangedEventArgs args)
        {
            EventHandler<TradingEnabledChangedEventArgs> handlers = TradingEnabledChanged;
            if (handlers != null) {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock()) {
                    handlers.Invoke(sender, args);
                } else {
                    foreach (EventHandler<TradingEnabledChangedEventArgs> handler in handlers.GetInvocationList()) {
                        try {
                            handler.Invoke(sender, args);
                        } catch (Exception ex) {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex)) {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the trading-enabled version of the replay helper. Its snapshot sends one event
        /// per order feed.
        /// </summary>
        void TradingEnabledChanged_EventSnapshotHelper(EventHandler<TradingEnabledChangedEventArgs> singleHandler,
                                                       Action<EventHandler<TradingEnabledChangedEventArgs>> snapshotTradingEnabledChanged)
        {
            // Remove this from the list of pending asynchronous callbacks to prevent it from being
            // invoked when the original event is finally raised
            lock (TradingEnabledChanged_pending_async_handlers) {
                TradingEnabledChanged_pending_async_handlers.Remove(singleHandler);
            }
            if (singleHandler != null) {
                if (TradingEnabledChanged != null &&
                    TradingEnabledChanged.GetInvocationList().Contains(singleHandler)) {
                    this.snapshotTradingEnabledChanged(singleHandler);
                }
            }
        }

        ///<summary> Removes all feed objects of any type. </summary>
        internal abstract void ClearAllFeeds();
        internal abstract List<OrderFeed> GetOrderFeedForGateway(GatewayKey gatewayKey);
        internal abstract OrderFeed GetOrderFeedForConnectionKey(FeedConnectionKey connectionKey);
        internal abstract OrderFeed GetAnyOrderFeedForGateway(GatewayKey gatewayKey);

        void snapshotPriceFeedsUpdated(EventHandler<CatalogUpdatedEventArgs<PriceFeed>> handler)
        {
            // A snapshot is sent as an update whose first argument is null and whose second is
            // every current feed. With 3 price feeds, one event carries all 3.
            handler.Invoke(this, new CatalogUpdatedEventArgs<PriceFeed>(null, PriceFeeds.Values));
        }
        void snapshotFillFeedsUpdated(EventHandler<CatalogUpdatedEventArgs<FillFeed>> handler)
        {
            handler.Invoke(this, new CatalogUpdatedEventArgs<FillFeed>(null, FillFeeds.Values));
        }
        void snapshotOrderFeedsUpdated(EventHandler<CatalogUpdatedEventArgs<OrderFeed>> handler)
        {
            handler.Invoke(this, new CatalogUpdatedEventArgs<OrderFeed>(null, OrderFeeds.Values));
        }
        /// <summary>
        /// Feeds are replayed in a fixed order: price feeds, then order feeds, then fill feeds.
        /// With 2 price feeds, 1 order feed and 1 fill feed, the handler is called 4 times.
        /// </summary>
        void snapshotFeedStatusChanged(EventHandler<FeedStatusChangedEventArgs> handler)
        {
            foreach (Feed feed in PriceFeeds.Values) {
                handler.Invoke(this, new FeedStatusChangedEventArgs(feed));
            }
            foreach (Feed feed in OrderFeeds.Values) {
                handler.Invoke(this, new FeedStatusChangedEventArgs(feed));
            }
            foreach (Feed feed in FillFeeds.Values) {
                handler.Invoke(this, new FeedStatusChangedEventArgs(feed));
            }
        }
        void snapshotTradingEnabledChanged(EventHandler<TradingEnabledChangedEventArgs> handler)
        {
            foreach (OrderFeed feed in OrderFeeds.Values) {
                handler.Invoke(this, new TradingEnabledChangedEventArgs(feed));
            }
        }

        /// <summary>
        /// Updates from feeds are sent to the session's default dispatcher, so subscriber handlers
        /// run there and not on the thread that reported the change.
        /// </summary>
        internal void OnPriceFeedsUpdated(CatalogUpdatedEventArgs<PriceFeed> e)
        {
            m_MarketCatalog.Session.runOnDefaultDispatcher<CatalogUpdatedEventArgs<PriceFeed>>(OnPriceFeedsUpdated_handler, e);
        }
        internal void OnOrderFeedsUpdated(CatalogUpdatedEventArgs<OrderFeed> e)
        {
            m_MarketCatalog.Session.runOnDefaultDispatcher<CatalogUpdatedEventArgs<OrderFeed>>(OnOrderFeedsUpdated_handler, e);
        }
        internal void OnFillFeedsUpdated(CatalogUpdatedEventArgs<FillFeed> e)
        {
            m_MarketCatalog.Session.runOnDefaultDispatcher<CatalogUpdatedEventArgs<FillFeed>>(OnFillFeedsUpdated_handler, e);
        }
        internal void OnFeedStatusChanged(FeedStatusChangedEventArgs e)
        {
            m_MarketCatalog.Session.runOnDefaultDispatcher<FeedStatusChangedEventArgs>(OnFeedStatusChanged_handler, e);
        }
        internal void OnTradingEnabledChanged(TradingEnabledChangedEventArgs e)
        {
            m_MarketCatalog.Session.runOnDefaultDispatcher<TradingEnabledChangedEventArgs>(OnTradingEnabledChanged_handler, e);
        }
        internal void OnSupportedProductTypesChanged()
        {
            m_MarketCatalog.Session.runOnDefaultDispatcher(OnSupportedProductTypesChanged_handler);
        }
        void OnPriceFeedsUpdated_handler(CatalogUpdatedEventArgs<PriceFeed> e)
        {
            raise_PriceFeedsUpdated(this, e);
        }
        void OnOrderFeedsUpdated_handler(CatalogUpdatedEventArgs<OrderFeed> e)
        {
            raise_OrderFeedsUpdated(this, e);
        }
        void OnFillFeedsUpdated_handler(CatalogUpdatedEventArgs<FillFeed> e)
        {
            raise_FillFeedsUpdated(this, e);
        }
        /// <summary>
        /// The market raises its own event first and only then forwards it to the catalog. A
        /// rethrow from a market handler therefore stops the catalog from being notified.
        /// </summary>
        void OnFeedStatusChanged_handler(FeedStatusChangedEventArgs e)
        {
            raise_FeedStatusChanged(this, e);
            // Forward the market's event to interested parties
            this.MarketCatalog.OnFeedStatusChanged(e);
        }
        void OnTradingEnabledChanged_handler(TradingEnabledChangedEventArgs e)
        {
            raise_TradingEnabledChanged(this, e);
            // Forward the market's event to interested parties
            this.MarketCatalog.OnTradingEnabledChanged(e);
        }
        void OnSupportedProductTypesChanged_handler()
        {
            raise_SupportedProductTypesChanged(this, EventArgs.Empty);
        }

        private MarketCatalog m_MarketCatalog;
        private MarketKey m_MarketKey;

        /// <summary>
        /// These sets are locked on themselves when they are changed. Any new code that touches
        /// them needs to take the same lock.
        /// </summary>
        private HashSet<EventHandler<CatalogUpdatedEventArgs<PriceFeed>>> PriceFeedsUpdated_pending_async_handlers = new HashSet<EventHandler<CatalogUpdatedEventArgs<PriceFeed>>>();

        private HashSet<EventHandler<CatalogUpdatedEventArgs<FillFeed>>> FillFeedsUpdated_pending_async_handlers = new HashSet<EventHandler<CatalogUpdatedEventArgs<FillFeed>>>();

        private HashSet<EventHandler<CatalogUpdatedEventArgs<OrderFeed>>> OrderFeedsUpdated_pending_async_handlers = new HashSet<EventHandler<CatalogUpdatedEventArgs<OrderFeed>>>();

        private HashSet<EventHandler<FeedStatusChangedEventArgs>> FeedStatusChanged_pending_async_handlers = new HashSet<EventHandler<FeedStatusChangedEventArgs>>();

        private HashSet<EventHandler<TradingEnabledChangedEventArgs>> TradingEnabledChanged_pending_async_handlers = new HashSet<EventHandler<TradingEnabledChangedEventArgs>>();

        SharedProductCatalogSubscription m_SharedProductCatalogSubscription;
    }

}
