/*
 * Holds the product dictionary for one market and shares it among ProductCatalogSubscription
 * observers. The first AddObserver calls StartImpl, later ones receive the current products
 * through their own dispatcher, and removing the last observer calls Stop, which runs StopImpl and
 * empties the catalog. Subclasses add products with updateProductCatalog and report them with
 * notifyObservers. Each update builds a new dictionary and swaps the references, so a dictionary
 * already returned by Products is not changed afterward.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Base class that tracks the products of a given <see cref="LanvoVan.JALVOZO.Market"/> and shares them between its observers.
    /// </summary>
    internal abstract class SharedProductCatalogSubscription
    {
        #region Members
        protected Market m_Market;
        protected ReaderWriterLockSlim m_ProductsLock;
        protected IDictionary<ProductKey, Product> m_Products;
        private ConcurrentBag<ProductCatalogSubscription> m_ManagedObservers;
        private IDictionary<ProductKey, Product> m_ReadOnlyProducts;
        #endregion

        #region Abstract Methods
        protected abstract void StartImpl();
        protected abstract void StopImpl();
        #endregion

        #region Constructors

        public SharedProductCatalogSubscription(Market market)
        {
            m_Market = market;
            m_ProductsLock = new ReaderWriterLockSlim();
            m_Products = new Dictionary<ProductKey, Product>();
            m_ManagedObservers = new ConcurrentBag<ProductCatalogSubscription>();
            m_ReadOnlyProducts = new DictionaryAdapter<ProductKey, Product>(m_Products, true);
        }

        #endregion

        #region Properties

        public Market Market
        {
            get { return m_Market; }
        }

        public Session Session
        {
            get { return m_Market.Session; }
        }

        public IDictionary<ProductKey, Product> Products
        {
            get
            {
                IDictionary<ProductKey, Product> products;

                // The read lock only guards reading the reference, and the returned view is the
                // snapshot current at that moment.
                m_ProductsLock.EnterReadLock();
                try
                {
                    products = m_ReadOnlyProducts;
                }
                finally
                {
                    m_ProductsLock.ExitReadLock();
                }

                return products;
            }
        }

        #endregion

        #region Observers

        public void AddObserver(ProductCatalogSubscription observer)
        {
            bool wasEmpty;
            // Reading IsEmpty and adding under one lock lets only one caller see the empty bag and
            // start the subscription.
            lock (m_ManagedObservers)
            {
                wasEmpty = m_ManagedObservers.IsEmpty;
                m_ManagedObservers.Add(observer);
            }

            if (wasEmpty)
            {
                StartImpl();
            }
            else
            {
                // Example: with one observer already present, a second one gets the existing
                // products queued on its own dispatcher instead of a fresh start.
                var args = new ProductCatalogUpdatedEventArgs(null, Products.Values);
                observer.Dispatcher.BeginInvoke<ProductCatalogUpdatedEventArgs>(observer.OnProductCatalogUpdated, args);
            }
        }

        public void RemoveObserver(ProductCatalogSubscription observer)
        {
            lock (m_ManagedObservers)
            {
                m_ManagedObservers.Remove(observer);
            }

            // Once the last observer is gone, Stop runs, so a later first observer triggers
            // StartImpl again on an empty catalog.
            if (m_ManagedObservers.IsEmpty)
            {
                Stop();
            }
        }

        private void Stop()
        {
            StopImpl();

            m_ProductsLock.EnterWriteLock();
            try
            {
                // A new dictionary replaces the old one rather than clearing it, which leaves
                // earlier snapshots intact.
                var products = new Dictionary<ProductKey, Product>();
                m_Products = products;
                m_ReadOnlyProducts = new DictionaryAdapter<ProductKey, Product>(products, true);
            }
            finally
            {
                m_ProductsLock.ExitWriteLock();
            }
        }

        protected void notifyObservers(ProductCatalogUpdatedEventArgs e)
        {
            // Handlers run synchronously on the calling thread, unlike the dispatcher-queued
            // snapshot in AddObserver.
            foreach (ProductCatalogSubscription observer in m_ManagedObservers)
            {
                observer.OnProductCatalogUpdated(e);
            }
        }

        #endregion

        #region Catalog

        /// <summary>
        /// Takes no lock itself, so the caller must provide exclusion. Example: catalog {A} with
        /// added [B, A2], where A2 shares A's key, gives {A2, B}, because later entries overwrite
        /// earlier ones.
        /// </summary>
        protected IDictionary<ProductKey, Product> updateProductCatalog(List<Product> addedProducts)
        {
            var products = new Dictionary<ProductKey, Product>(m_Products);

            foreach (Product product in addedProducts)
            {
                products[product.Key] = product;
            }

            m_Products = products;
            var readOnlyProducts = new DictionaryAdapter<ProductKey, Product>(products, true);
            m_ReadOnlyProducts = readOnlyProducts;
            return readOnlyProducts;
        }

        #endregion
    }
}
