using System.Collections.Generic;
using jalvozo = LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Class that tracks the %Autospreader <see cref="LanvoVan.JALVOZO.Instrument"/>s for a given <see cref="LanvoVan.JALVOZO.Product"/>.
    /// </summary>
    /// <remarks>
    /// <para>The given <see cref="LanvoVan.JALVOZO.Product"/> corresponds to the %Autospreader Product in the ProductCatalog.</para>
    /// </remarks>
    internal class AutospreaderSharedInstrumentCatalogSubscription : SharedInstrumentCatalogSubscription, IAutospreaderInstrumentCacheObserver
    {
        #region Constructors

        public AutospreaderSharedInstrumentCatalogSubscription(Product product)
            : base(product)
        {
        }

        #endregion

        #region IAutospreaderInstrumentCacheObserver members

        /// <summary>
        /// Callback triggered when an <see cref="LanvoVan.JALVOZO.AutospreaderSharedInstrument" /> is added to the %Autospreader instrument cache.
        /// </summary>
        /// <param name="instrument">The added %Autospreader instrument.</param>
        public virtual void OnASInstrumentAdded(AutospreaderSharedInstrument instrument)
        {
            // The list is sized for one because each callback adds at most one instrument.
            var updatedInstrumentsList = new List<jalvozo.Instrument>(1);

            // The key check and the catalog update share one write lock, so two callbacks for the
            // same key cannot both add it.
            m_InstrumentsLock.EnterWriteLock();
            try
            {
                InstrumentKey autospreaderInstrumentKey = instrument.InstrumentDetails.Key;

                // Create instrument and add it
                if (!m_Instruments.ContainsKey(autospreaderInstrumentKey))
                {
                    var autospreaderInstrument = new AutospreaderInstrument(this.Session, instrument);
                    updatedInstrumentsList.Add(autospreaderInstrument);

                    updateInstrumentCatalog(updatedInstrumentsList);
                }
            }
            finally
            {
                m_InstrumentsLock.ExitWriteLock();
            }

            // Observers are notified after the lock is released. The count stays zero when the key
            // was already present, so a duplicate raises no event.
            if (updatedInstrumentsList.Count > 0)
            {
                var args = new InstrumentCatalogUpdatedEventArgs(null, updatedInstrumentsList);
                notifyObservers(args);
            }
        }
        #endregion

        #region Overrides of SharedInstrumentCatalogSubscription

        /// <summary>
        /// Internal method to register this object to start receiving events for the given product in the market catalog.
        /// </summary>
        protected override void StartImpl()
        {
            // Set the callback handler
            this.Session.m_api.AutospreaderInstrumentCache.SubscribeInstrumentUpdates(this);

            // The cache subscription is made before the existing instruments are read, so an
            // instrument added in between is not missed.
            var resolvedInstruments = new List<jalvozo.Instrument>();

            m_InstrumentsLock.EnterWriteLock();
            try
            {
                foreach (var asInstrument in this.Session.m_api.AutospreaderInstrumentCache.Instruments)
                {
                    // Create instrument and add it
                    var instrument = new AutospreaderInstrument(this.Session, asInstrument);
                    resolvedInstruments.Add(instrument);
                }

                if (resolvedInstruments.Count > 0)
                {
                    updateInstrumentCatalog(resolvedInstruments);
                }
            }
            finally
            {
                m_InstrumentsLock.ExitWriteLock();
            }

            if (resolvedInstruments.Count > 0)
            {
                var args = new InstrumentCatalogUpdatedEventArgs(null, resolvedInstruments);
                // The initial batch goes to observers asynchronously, while single additions in
                // OnASInstrumentAdded notify them synchronously.
                notifyObservers_async(args);
            }
        }

        /// <summary>
        /// Internal method to deregister this object to stop receiving events for the given product in the market catalog.
        /// </summary>
        protected override void StopImpl()
        {
            this.Session.m_api.AutospreaderInstrumentCache.UnSubscribeInstrumentUpdates(this);
        }
        #endregion
    }
}
