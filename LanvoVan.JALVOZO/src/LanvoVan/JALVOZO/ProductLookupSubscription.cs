/*
 * Resolves a product for a key and reports it on the dispatcher through Update. It uses the
 * catalog's copy when one exists and otherwise runs a FindProduct search once the key's market is
 * known. StartImpl picks the path: a cached product is posted as a final result, a known market
 * goes straight to DoStart, and a missing market waits on MarketsUpdated. DoStart wires
 * FindProductNotify and starts the search. That handler turns each notification into a Product or
 * a not-found result and hands it to FindProductNotifyHandler, which may stop the subscription
 * before publishing Product, Error and Update.
 */
namespace LanvoVan.JALVOZO
{
    using System;
    using System.Threading;

    /// <summary>
    /// Looks up a single product by its key and reports the result through the <see cref="Update"/> event.
    /// </summary>
    public sealed class ProductLookupSubscription : Subscription
    {
        private readonly ProductKey m_ProductKey;
        private readonly FindProduct m_FindProduct;
        /// <summary>
        /// Set by the first notification lacking keys, so later keyless notifications (queued "not
        /// available" or "not ready" results and the finder's own) are dropped and only one
        /// not-found result is sent.
        /// </summary>
        private bool m_NotFoundSent;
        private Exception m_Error;
        private Product m_Product;
        /// <summary>
        /// Guards DoStart so the search starts once even when both StartImpl and a MarketsUpdated
        /// event reach it.
        /// </summary>
        private volatile bool m_DoStartCalled;

        public ProductLookupSubscription(Session session, Dispatcher dispatcher, ProductKey productKey)
            : base(session, dispatcher)
        {
            m_ProductKey = productKey;
            m_FindProduct = new FindProduct(session.TTAPI);
            // If the catalog already holds the product, StartImpl reports it without searching.
            Session.MarketCatalog.TryGetProduct(productKey, out m_Product);
        }

        /// <summary>
        /// Raised when the lookup produces a result or an error.
        /// </summary>
        public event EventHandler<ProductLookupSubscriptionEventArgs> Update;

        public Exception Error
        {
            get { return m_Error; }
            private set { m_Error = value; }
        }

        public Product Product
        {
            get { return m_Product; }
            private set { m_Product = value; }
        }

        protected override void StartImpl()
        {
            if (Product != null)
            {
                if (!Dispatcher.IsDisposed)
                {
                    // The cached product is posted with true as the final flag, so the handler
                    // stops the subscription after this single result.
                    Dispatcher.BeginInvoke<Exception, Product, bool>(
                        new Action<Exception, Product, bool>(FindProductNotifyHandler), Error, Product, true);
                }
                return;
            }

            Market market = null;
            if (Session.MarketCatalog.Markets.TryGetValue(m_ProductKey.MarketKey, out market))
            {
                DoStart(market);
                return;
            }

            // The handler is attached before the second ContainsKey check, so a market added
            // between the two checks still reaches DoStart through the event or the second check.
            Session.MarketCatalog.MarketsUpdated += MarketsUpdated;
            if (!Dispatcher.IsDisposed)
            {
                if (!Session.MarketCatalog.Markets.ContainsKey(m_ProductKey.MarketKey))
                {
                    // The market is still missing, so a recheck is queued on the dispatcher along
                    // with a "Market not available." result. That result has no keys, so it is
                    // non-final and the subscription stays open for the market to appear.
                    Dispatcher.BeginInvoke<MarketCatalog, MarketCatalogUpdatedEventArgs>(
                        new Action<MarketCatalog, MarketCatalogUpdatedEventArgs>(MarketsUpdated),
                        Session.MarketCatalog,
                        new MarketCatalogUpdatedEventArgs(Session.MarketCatalog));
                    Dispatcher.BeginInvoke<FindProduct, FindProduct.FindProductEventArgs>(
                        new Action<FindProduct, FindProduct.FindProductEventArgs>(FindProductNotify),
                        m_FindProduct,
                        new FindProduct.FindProductEventArgs(
                            new ProductNotFoundException("Market not available."), null, null));
                }
                else
                {
                    // The market appeared between the two checks; calling the handler directly
                    // detaches it and starts the search.
                    MarketsUpdated(Session.MarketCatalog, new MarketCatalogUpdatedEventArgs(Session.MarketCatalog));
                }
            }
        }

        private void MarketsUpdated(object sender, MarketCatalogUpdatedEventArgs e)
        {
            Market market = null;
            if (Session.MarketCatalog.Markets.TryGetValue(m_ProductKey.MarketKey, out market))
            {
                // Detached before DoStart so later catalog updates do not call back in.
                Session.MarketCatalog.MarketsUpdated -= MarketsUpdated;
                DoStart(market);
            }
        }

        private void DoStart(Market market)
        {
            if (m_DoStartCalled)
            {
                return;
            }
            m_DoStartCalled = true;

            // If no price feed is Up, a non-final "Price feeds not ready." result is queued, but
            // the search below still runs. For example, a market with two feeds, neither Up,
            // yields that update and then Find.
            bool anyFeedUp = false;
            foreach (PriceFeed priceFeed in market.PriceFeeds.Values)
            {
                if (((Feed)priceFeed).Status.Availability == FeedAvailability.Up)
                {
                    anyFeedUp = true;
                    break;
                }
            }

            if (!anyFeedUp && !Dispatcher.IsDisposed)
            {
                Dispatcher.BeginInvoke<FindProduct, FindProduct.FindProductEventArgs>(
                    new Action<FindProduct, FindProduct.FindProductEventArgs>(FindProductNotify),
                    m_FindProduct,
                    new FindProduct.FindProductEventArgs(
                        new ProductNotFoundException("Price feeds not ready."), null, null));
            }

            // The handler is attached before Find is called so its notifications reach
            // FindProductNotify.
            m_FindProduct.Notify += FindProductNotify;
            m_FindProduct.Find(m_ProductKey);
        }

        protected override void StopImpl()
        {
            Session.MarketCatalog.MarketsUpdated -= MarketsUpdated;
            if (m_FindProduct != null)
            {
                m_FindProduct.Notify -= FindProductNotify;
                ((IDisposable)m_FindProduct).Dispose();
            }
        }

        private void FindProductNotify(object sender, FindProduct.FindProductEventArgs e)
        {
            if (!IsSubscribed)
            {
                return;
            }

            Product product = null;
            // Only a notification carrying both GatewayKey and ProductKey yields a Product; its
            // market is fetched or created in the catalog.
            bool hasKeys = e.GatewayKey.HasValue && e.ProductKey.HasValue;
            if (hasKeys)
            {
                product = new Product(
                    Session.MarketCatalog.GetOrCreateMarket(e.ProductKey.Value.MarketKey),
                    e.GatewayKey.Value,
                    e.ProductKey.Value);
            }
            else
            {
                if (m_NotFoundSent)
                {
                    return;
                }
                m_NotFoundSent = true;
            }

            if (!Dispatcher.IsDisposed)
            {
                // The final flag is product != null: a found product ends the lookup, while a
                // not-found result leaves it open.
                Dispatcher.BeginInvoke<Exception, Product, bool>(
                    new Action<Exception, Product, bool>(FindProductNotifyHandler), e.Error, product, product != null);
            }
        }

        private void FindProductNotifyHandler(Exception error, Product product, bool isFinalCallback)
        {
            if (!IsSubscribed)
            {
                return;
            }

            // A result with neither an error nor a product becomes a ProductNotFoundException, so
            // subscribers always get one of the two.
            if (error == null && product == null)
            {
                error = new ProductNotFoundException();
            }

            if (isFinalCallback)
            {
                // Stop runs before the fields are updated and Update is raised, and it is passed
                // whether an error is present.
                Stop(error != null);
            }

            // Both values are replaced on every result, so a non-final not-found result sets
            // Product back to null.
            Interlocked.Exchange<Product>(ref m_Product, product);
            Interlocked.Exchange<Exception>(ref m_Error, error);
            OnUpdate(new ProductLookupSubscriptionEventArgs(error, product, isFinalCallback));
        }

        private void OnUpdate(ProductLookupSubscriptionEventArgs e)
        {
            // The delegate is copied to a local so an unsubscribe after the null check cannot
            // leave a null handler to call.
            EventHandler<ProductLookupSubscriptionEventArgs> handler = Update;
            if (handler != null)
            {
                EventHelper.Fire<ProductLookupSubscriptionEventArgs>(Session, handler, this, e);
            }
        }
    }
}
