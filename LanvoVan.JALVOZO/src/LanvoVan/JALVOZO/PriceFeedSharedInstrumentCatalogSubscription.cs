/*
 * Keeps one product's instrument catalog filled from native contract-create callbacks. StartImpl
 * creates the native observer once, guarded by m_nativeObserverLock, and then runs start_handler
 * on the session's contract finder dispatcher. Each OnContractCreate call adds at most one new
 * Instrument to the shared catalog under the write lock, then notifies observers after the lock is
 * released.
 */
using System.Collections.Generic;
using jalvozo = LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Class that tracks the %PriceFeed %Instrument%s for a given <see cref="LanvoVan.JALVOZO.Product"/>.
    /// </summary>
    internal partial class PriceFeedSharedInstrumentCatalogSubscription : SharedInstrumentCatalogSubscription
    {
        #region Public Methods
        public PriceFeedSharedInstrumentCatalogSubscription(Product product)
            : base(product)
        {
            m_nativeObserverLock = new object();
        }
        #endregion

        #region SharedInstrumentCatalogSubscription Implementation
        /// <summary>
        /// A contract whose key is already in m_Instruments is ignored, so nothing is added, logged
        /// or sent. Otherwise the shared instrument comes from the session's price feed cache and
        /// is wrapped for m_Product.
        /// </summary>
        internal virtual unsafe void OnContractCreate(NativeContracts.Contract* contract)
        {
            var addedInstruments = new List<jalvozo.Instrument>(1);

            m_InstrumentsLock.EnterWriteLock();
            try
            {
                var instrumentKey = new InstrumentKey(UnsafeNativeMethods.Contract_key(contract));
                // Checking and adding under the same write lock stops two callbacks for one key
                // from both adding it.
                if (!m_Instruments.ContainsKey(instrumentKey))
                {
                    var sharedInstrument = this.Session.m_api.PriceFeedInstrumentCache.GetOrCreate(contract);
                    var instrument = new Instrument(m_Product, sharedInstrument);
                    addedInstruments.Add(instrument);
                }

                if (addedInstruments.Count > 0)
                {
                    updateInstrumentCatalog(addedInstruments);
                }
            }
            finally
            {
                m_InstrumentsLock.ExitWriteLock();
            }

            // Observers are notified outside the lock, so their handlers do not run while it is
            // held. The log uses element zero because the list holds one instrument at most.
            if (addedInstruments.Count > 0)
            {
                Log._LogInfo_114088_SharedInstrumentCatalogSubscription_contract_create(m_Product, addedInstruments[0].Name);
                var args = new InstrumentCatalogUpdatedEventArgs(null, addedInstruments);
                notifyObservers(args);
            }
        }
        #endregion

        #region SharedProductCatalogSubscription Implementation

        protected override unsafe void StartImpl()
        {
            lock (m_nativeObserverLock)
            {
                if (m_pNativeObserver == null)
                {
                    m_pNativeObserver = UnsafeNativeMethods.new_SharedInstrumentCatalogSubscription_NativeObserver(this, this.Session.ContractFinderDispatcher);

                    var dispatcher = this.Session.ContractFinderDispatcher;
                    // On a disposed dispatcher the observer is still created, but start_handler is
                    // not run. CheckAccess decides whether start_handler runs inline or is queued
                    // with BeginInvoke.
                    if (!dispatcher.IsDisposed)
                    {
                        if (dispatcher.CheckAccess())
                        {
                            start_handler();
                        }
                        else
                        {
                            dispatcher.BeginInvoke(start_handler);
                        }
                    }
                }
            }
        }
        #endregion

        #region SimpleNative
        private object m_nativeObserverLock;
        private unsafe SharedInstrumentCatalogSubscription_NativeObserver* m_pNativeObserver;
        #endregion
    }
}
