/*
 * Tracks, for one market, its price, order and fill feeds keyed by connection key, the product
 * types its gateways support, and one shared instrument subscription per product.
 * UpdateGatewayFeedStatus is the entry point for feed status changes: it picks the matching
 * permissioned connections from the session, then updates or creates a feed in the dictionary
 * chosen by the incoming key's feed type, raising an update event only when a feed is added. When
 * an undefined-type feed comes up, the gateway's product types are merged into the supported set.
 * AutospreaderMarket seeds a local order feed, one product and a fixed product type set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using LanvoVan.Utils.Enums;

namespace LanvoVan.JALVOZO.Internal
{
    internal class MarketImpl : Market
    {
        /// <summary>
        /// Internal rather than private so AutospreaderMarket can seed m_OrderFeeds in its
        /// constructor.
        /// </summary>
        internal readonly ConcurrentDictionary<FeedConnectionKey, PriceFeed> m_PriceFeeds;
        internal readonly ConcurrentDictionary<FeedConnectionKey, FillFeed> m_FillFeeds;
        internal readonly ConcurrentDictionary<FeedConnectionKey, OrderFeed> m_OrderFeeds;

        /// <summary>
        /// Guards only the swap of the m_SupportedProductTypes reference; writers build a new set
        /// instead of changing the one readers hold.
        /// </summary>
        private readonly ReaderWriterLockSlim m_SupportedProductTypesLock;
        private HashSet<ProductType> m_SupportedProductTypes;
        /// <summary>
        /// A plain Dictionary, so every access goes through Monitor in
        /// GetSharedInstrumentsSubscriptionForProduct.
        /// </summary>
        private readonly IDictionary<ProductKey, SharedInstrumentCatalogSubscription> m_sharedInstrSubs;
        

        public MarketImpl(MarketCatalog marketCatalog, MarketKey key)
            :base(marketCatalog, key)
        {
            m_PriceFeeds = new ConcurrentDictionary<FeedConnectionKey, PriceFeed >();
            m_FillFeeds = new ConcurrentDictionary<FeedConnectionKey, FillFeed>();
            m_OrderFeeds = new ConcurrentDictionary<FeedConnectionKey, OrderFeed>();
            m_sharedInstrSubs = new Dictionary<ProductKey, SharedInstrumentCatalogSubscription>();
            m_SupportedProductTypesLock = new ReaderWriterLockSlim();
            m_SupportedProductTypes = new HashSet<ProductType>();
        }

        #region Properties
        public override IDictionary<FeedConnectionKey, PriceFeed> PriceFeeds
        {
            get
            {
                return m_PriceFeeds;
            }
        }

        public override IDictionary<FeedConnectionKey, OrderFeed> OrderFeeds
        {
            get
            {
                return m_OrderFeeds;
            }
        }

        public override IDictionary<FeedConnectionKey, FillFeed> FillFeeds
        {
            get
            {
                return m_FillFeeds;
            }
        }

        public override IEnumerable<ProductType> SupportedProductTypes
        {
            get
            {
                // The read lock only covers fetching the reference. Callers may enumerate the
                // returned set after the lock is released, because writers never modify a set once
                // it has been published.
                m_SupportedProductTypesLock.EnterReadLock();
                try
                {
                    return m_SupportedProductTypes;
                }
                finally
                {
                    m_SupportedProductTypesLock.ExitReadLock();
                }
            }
        }

        #endregion

        #region Public Methods
        public override ProductCatalogSubscription CreateProductCatalogSubscription(Dispatcher dispatcher)
        {
            return new ProductCatalogSubscription(this, dispatcher);
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Finds the connections the status applies to, then updates the matching feed for each. A
        /// GatewayFeed value other than Undefined, Order or Fill matches no case and changes
        /// nothing.
        /// </summary>
        internal void UpdateGatewayFeedStatus(InternalFeedConnectionKey connectionKey, FeedStatus feedStatus)
        {
            List<PermissionedConnection> permissionedConnections = new List<PermissionedConnection>();


            // An undefined feed type stands for the gateway connection itself. Only connections
            // whose own key is also undefined and that share the gateway are taken, and the break
            // keeps just the first, so the price feed is set once.
            if (connectionKey.GatewayFeed == GatewayFeed.Undefined)
            {
                foreach (var conn in Session.PermissionedConnections )
                {
                    if (conn.Key.GatewayFeed == GatewayFeed.Undefined) // check only real connection
                    {
                        if (conn.Key.FeedConnectionKey.GatewayKey == connectionKey.FeedConnectionKey.GatewayKey)
                        {
                            permissionedConnections.Add(conn.Value);
                            break; // just need one of them. Any should serve as start and getting feeds
                        }
                    }
                }
            }
            else
            {
                // Only handle here the feeds that match the connectionKey and feed type
                foreach (var conn in Session.PermissionedConnections)
                {
                    // A connection matches on either its internal key or its actual key, so
                    // several connections can be collected here.
                    if (connectionKey == conn.Value.InternalFeedConnectionKey || connectionKey.FeedConnectionKey == conn.Value.ActualConnectionKey)
                    {
                        permissionedConnections.Add(conn.Value);
                    }
                }
            }

            if (permissionedConnections.Count > 0)
            {
                foreach (var permiConn in permissionedConnections)
                {
                    switch (connectionKey.GatewayFeed)
                    {
                        case GatewayFeed.Undefined:
                            
                            // The dictionary is keyed by the permissioned connection's feed key
                            // inside updateFeedStatus, while a newly created PriceFeed is built
                            // from the incoming key.
                            updateFeedStatus<PriceFeed>(m_PriceFeeds,  // setting for each connection
                                permiConn,
                                feedStatus,
                                () => new PriceFeed(this, connectionKey.FeedConnectionKey),
                                (evArgs) => OnPriceFeedsUpdated(evArgs)
                            );

                            if (feedStatus.Availability == FeedAvailability.Up)
                            {
                                // Types are only ever added by the union below. A gateway going
                                // down does not remove them.
                                var supportedTypes = Session.TTAPI.GatewayStatusTracker.GetSupportedProductTypes(connectionKey.FeedConnectionKey.GatewayKey);

                                m_SupportedProductTypesLock.EnterWriteLock();
                                try
                                {
                                    // HashSet is a new instance, so that enumeration currently in progress elsewhere would see the old list.
                                    m_SupportedProductTypes = new HashSet<ProductType>(m_SupportedProductTypes );
                                    // Merging into the fresh copy leaves the set already returned
                                    // by SupportedProductTypes unchanged.
                                    m_SupportedProductTypes.UnionWith(supportedTypes);
                                }
                                finally
                                {
                                    m_SupportedProductTypesLock.ExitWriteLock();
                                }

                                // Raised after the write lock is released, and raised even when
                                // the union added no new type.
                                OnSupportedProductTypesChanged();
                            }
                            break;
                        case GatewayFeed.Order:
                            
                            updateFeedStatus<OrderFeed>( m_OrderFeeds,
                                permiConn,
                                feedStatus,
                                () => // add otherwise
                                {
                                    // The cast throws InvalidCastException if the catalog is not a
                                    // MarketCatalogImpl. The feed comes from the catalog's
                                    // collection rather than being constructed here.
                                    MarketCatalogImpl marketCatalog = (MarketCatalogImpl)MarketCatalog;
                                    OrderFeed orderFeed = marketCatalog.getOrCreateOrderFeedFromAllOrderFeedsCollection(connectionKey.FeedConnectionKey, this);

                                    return orderFeed;
                                },
                                (evArgs) => OnOrderFeedsUpdated(evArgs)
                                );
                            break;
                        case GatewayFeed.Fill:
                        updateFeedStatus<FillFeed>(m_FillFeeds,
                        permiConn,
                        feedStatus,
                        () => new FillFeed(this, connectionKey.FeedConnectionKey),
                        (evArgs) => OnFillFeedsUpdated(evArgs)
                        );
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For an existing feed, only its Status is overwritten. Otherwise a feed is created, given
        /// the status and added. If another thread adds the same key first, TryAdd fails, the new
        /// feed is dropped and no event fires.
        /// </summary>
        private void updateFeedStatus<TFeed>(ConcurrentDictionary<FeedConnectionKey, TFeed> dict, PermissionedConnection permissionConnection,
            FeedStatus status,
            Func<TFeed> createNewFeed,
            Action<CatalogUpdatedEventArgs<TFeed>> feedCollectionUpdated) where TFeed : Feed
        {
            TFeed feed = default(TFeed);
            var connKey = permissionConnection.InternalFeedConnectionKey;
            if (dict.TryGetValue(connKey.FeedConnectionKey, out feed))
            {
                feed.Status = status;
            }
            else
            {
                TFeed newFeed = createNewFeed();
                newFeed.Status = status;

                if (dict.TryAdd(connKey.FeedConnectionKey, newFeed))
                {
                    // Null means no feeds were removed, and the array holds the single feed that
                    // was added.
                    var ar = new CatalogUpdatedEventArgs<TFeed>(null, new TFeed[] { newFeed });
                    feedCollectionUpdated(ar);
                }
            }
        }
        
        /// <summary>
        /// Returns null when no order feed is stored under exactly this key.
        /// </summary>
        internal override OrderFeed GetOrderFeedForConnectionKey(FeedConnectionKey connectionKey)
        {
            OrderFeed orderFeed = null;
            m_OrderFeeds.TryGetValue(connectionKey, out orderFeed);
            return orderFeed;
        }

        internal FillFeed GetFillFeedForConnectionKey(FeedConnectionKey connectionKey)
        {
            FillFeed fillFeed = null;
            m_FillFeeds.TryGetValue(connectionKey, out fillFeed);
            return fillFeed;
        }

        internal PriceFeed GetPriceFeedForConnectionKey(FeedConnectionKey connectionKey)
        {
            PriceFeed priceFeed = null;
            m_PriceFeeds.TryGetValue(connectionKey, out priceFeed);
            return priceFeed;
        }

        /// <summary>
        /// Returns the first match in ConcurrentDictionary enumeration order, which is unspecified,
        /// so which of several feeds comes back is not fixed.
        /// </summary>
        internal override OrderFeed GetAnyOrderFeedForGateway(GatewayKey gatewayKey)
        {
            foreach (var kvp in m_OrderFeeds)
            {
                if (kvp.Key.GatewayKey == gatewayKey)
                {
                    return kvp.Value;
                }
            }

            // None match
            return null;
        }

        /// <summary>
        /// Builds a new list on each call. It is empty, not null, when the gateway has no order
        /// feeds.
        /// </summary>
        internal override List<OrderFeed> GetOrderFeedForGateway(GatewayKey gatewayKey)
        {
            List<OrderFeed> list = new List<OrderFeed>();

            foreach (var kvp in m_OrderFeeds)
            {
                if (kvp.Key.GatewayKey == gatewayKey)
                {
                    list.Add(kvp.Value);
                }
            }

            return list;
        }

        internal List<FillFeed> GetFillFeedForGateway(GatewayKey gatewayKey)
        {
            List<FillFeed> list = new List<FillFeed>();

            foreach (var kvp in m_FillFeeds)
            {
                if (kvp.Key.GatewayKey == gatewayKey)
                {
                    list.Add(kvp.Value);
                }
            }
            return list;
        }

        internal List<PriceFeed> GetPriceFeedForGateway(GatewayKey gatewayKey)
        {
            List<PriceFeed> list = new List<PriceFeed>();

            foreach (var kvp in m_PriceFeeds)
            {
                if (kvp.Key.GatewayKey == gatewayKey)
                {
                    list.Add(kvp.Value);
                }
            }

            return list;
        }

        /// <summary>
        /// Virtual factory used by GetSharedInstrumentsSubscriptionForProduct. AutospreaderMarket
        /// overrides it to create its own subscription type.
        /// </summary>
        internal virtual SharedInstrumentCatalogSubscription createSharedInstrSub(Product product)
        {
            return new PriceFeedSharedInstrumentCatalogSubscription(product);
        }

        /// <summary>
        /// Lazily creates one subscription per product key and returns the same instance on every
        /// later call. The lockTaken flag ensures Monitor.Exit runs only if Monitor.Enter actually
        /// took the lock.
        /// </summary>
        internal override SharedInstrumentCatalogSubscription GetSharedInstrumentsSubscriptionForProduct(Product product)
        {
            var productKey = product.Key;
            SharedInstrumentCatalogSubscription subscription = null;

            bool lockTaken = false;
            try
            {
                Monitor.Enter(m_sharedInstrSubs, ref lockTaken);
                if (!m_sharedInstrSubs.TryGetValue(productKey, out subscription))
                {
                    // The chained assignment stores the new subscription and also sets the local
                    // value that is returned.
                    m_sharedInstrSubs[productKey] = subscription = createSharedInstrSub(product);
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(m_sharedInstrSubs);
            }

            return subscription;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Each of the three dictionaries is logged key by key and then cleared. A feed added
        /// between its logging loop and the Clear call is removed without a log line.
        /// </summary>
        internal override void ClearAllFeeds()
        {
            // While Logging: We are OK to use m_PriceFeeds,  since its a standard ConcurrentDictionary
            
            foreach (var priceFeed in m_PriceFeeds)
            {
                Log.DoLogInfo_General_114201_ClearFeedFromMarket("price", this.Key.Id, priceFeed.Key.ToString());
            }

            m_PriceFeeds.Clear();

            foreach (var priceFeed in m_OrderFeeds)
            {
                Log.DoLogInfo_General_114201_ClearFeedFromMarket("order", this.Key.Id, priceFeed.Key.ToString());
            }

            m_OrderFeeds.Clear();

            foreach (var priceFeed in m_FillFeeds)
            {
                Log.DoLogInfo_General_114201_ClearFeedFromMarket("fill", this.Key.Id, priceFeed.Key.ToString());
            }

            m_FillFeeds.Clear();
        }
    }

    /// <summary>
    /// Market for locally run spreads, registered under MarketKey.Autospreader.
    /// </summary>
    internal class AutospreaderMarket : MarketImpl
    {
        public AutospreaderMarket(MarketCatalog marketCatalog)
            : base (marketCatalog, MarketKey.Autospreader)
        {
            // The feed is built with the session's local internal key but stored under
            // Session.LocalConnectionKey. GetOrderFeedForConnectionKey therefore finds it only by
            // that second key.
            LocalAutospreaderEngineOrderFeed = new LocalAutospreaderEngineOrderFeed(this, Session.LocalInternalOrderFeedConnectionKey.FeedConnectionKey);
            m_OrderFeeds.TryAdd(Session.LocalConnectionKey, LocalAutospreaderEngineOrderFeed);

            // The single product this market exposes, tied to the session's host gateway.
            AutospreaderProduct = new Product(this, this.Session.HostGatewayKey , new ProductKey(MarketKey.Autospreader, ProductType.AutospreaderSpread, "Autospreader"));

            // Uses this class's own set, not the locked base set. Because the property is
            // overridden, types merged by UpdateGatewayFeedStatus into the base set are not
            // visible through it.
            m_supportedProductTypes = new HashSet<ProductType>();
            m_supportedProductTypes.Add(ProductType.AutospreaderSpread);
            m_supportedProductTypes.Add(ProductType.Aggregator);
        }

        internal override SharedInstrumentCatalogSubscription createSharedInstrSub(Product product)
        {
            return new AutospreaderSharedInstrumentCatalogSubscription(product);
        }


        /// <summary>
        /// Returns the fixed two-type set without locking, since it is only written in the
        /// constructor.
        /// </summary>
        public override IEnumerable<ProductType> SupportedProductTypes
        {
            get { return m_supportedProductTypes; }
        }

        public Product AutospreaderProduct { get; private set; }

        public OrderFeed LocalAutospreaderEngineOrderFeed { get; private set; }

        private HashSet<ProductType> m_supportedProductTypes;
    }
}
