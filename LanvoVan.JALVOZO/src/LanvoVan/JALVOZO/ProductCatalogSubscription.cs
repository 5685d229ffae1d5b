/*
 * A subscription to a market's product catalog that relies on the market's shared catalog
 * subscription. StartImpl adds this instance to the shared subscription's observers, and StopImpl
 * removes it. OnProductCatalogUpdated moves each update onto this subscription's dispatcher and
 * raises ProductsUpdated there. Products is read from the shared subscription rather than stored
 * here.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents the active subscription to a product catalog.
    /// </summary>
    public sealed partial class ProductCatalogSubscription : Subscription
    {
        #region Member Variables

        /// <summary>
        /// Occurs when the product catalog is updated.
        /// </summary>
        public event EventHandler<ProductCatalogUpdatedEventArgs> ProductsUpdated;

        private Market m_Market;

        #endregion

        #region Member Properties

        /// <summary>
        /// The JALVOZO products currently available from a market.
        /// </summary>
        public IDictionary<ProductKey, Product> Products
        {
            // No local copy is kept; each read goes to the market's shared catalog subscription.
            get { return m_Market.SharedProductCatalogSubscription.Products; }
        }

        /// <summary>
        /// The market associated with this subscription.
        /// </summary>
        public Market Market
        {
            get { return m_Market; }
        }

        #endregion

        #region Member Methods

        internal void raise_ProductsUpdated(object sender, ProductCatalogUpdatedEventArgs args)
        {
            var productsUpdated = ProductsUpdated;
            // The delegate is copied to a local first, so the null check and the invocation see
            // the same delegate.
            if (productsUpdated == null) return;
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                productsUpdated(sender, args);
            }
            else
            {
                // In guarded mode each handler gets its own try. A failing handler does not stop
                // the others unless ExceptionManager demands a rethrow, in which case the
                // exception is logged and propagated.
                foreach (EventHandler<ProductCatalogUpdatedEventArgs> handler in productsUpdated.GetInvocationList())
                {
                    try
                    {
                        handler(sender, args);
                    }
                    catch (Exception ex)
                    {
                        if (ExceptionManager.ShouldRethrowException(Session, ex))
                        {
                            Log._LogError_114096_exception_event_handler(ex);
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="Subscription.StartImpl"/>.
        /// </summary>
        protected sealed override void StartImpl()
        {
            m_Market.SharedProductCatalogSubscription.AddObserver(this);
        }

        /// <summary>
        /// <see cref="Subscription.StopImpl"/>.
        /// </summary>
        protected sealed override void StopImpl()
        {
            // Removes the same instance that StartImpl added.
            m_Market.SharedProductCatalogSubscription.RemoveObserver(this);
        }

        internal void OnProductCatalogUpdated(ProductCatalogUpdatedEventArgs e)
        {
            // Updates that arrive after the subscription stops are dropped. This includes updates
            // queued before stopping, because the check runs again when the queued call executes.
            if (IsSubscribed == false)
            {
                return;
            }

            // On the owner's dispatcher thread the event is raised inline. From any other thread
            // this same method is queued onto that dispatcher, and the update is discarded if the
            // dispatcher is disposed.
            if (Dispatcher.CheckAccess())
            {
                var error = e.Error;
                raise_ProductsUpdated(this, e);
            }
            else if (Dispatcher.IsDisposed == false)
            {
                Dispatcher.BeginInvoke<ProductCatalogUpdatedEventArgs>(OnProductCatalogUpdated, e);   // dispatch event to owner
            }
        }

        #endregion
    }
    // ProductCatalogSubscription
}   // LanvoVan.JALVOZO
