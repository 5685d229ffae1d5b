using System;
using System.Collections.Generic;
using System.Collections;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Represents the active subscription to an instrument catalog.
    /// </summary>
    public sealed partial class InstrumentCatalogSubscription : Subscription
    {
        #region Member Variables

        /// <summary>
        /// Occurs when the instrument catalog is updated.
        /// </summary>
        public event EventHandler<InstrumentCatalogUpdatedEventArgs> InstrumentsUpdated;

        private Product m_Product;
        private SharedInstrumentCatalogSubscription m_SharedInstrumentCatalogSubscription;

        #endregion

        #region Member Properties

        /// <summary>
        /// The JALVOZO instruments currently available within the scope of this subscription and matching the subscription's criteria.
        /// </summary>
        public IDictionary<InstrumentKey, Instrument> Instruments
        {
            // Returns the shared subscription's dictionary itself rather than a per-subscription
            // copy.
            get { return m_SharedInstrumentCatalogSubscription.Instruments; }
        }

        /// <summary>
        /// The product associated with this subscription.
        /// Null if this subscription was not initialized for a product.
        /// </summary>
        public Product Product
        {
            get { return m_Product; }
        }

        #endregion

        #region Member Methods

        /// <summary>
        /// When ExceptionManager asks for guarded callbacks, each handler is called on its own so
        /// an exception from one does not skip the rest. An exception is logged and rethrown only
        /// when ShouldRethrowException says so; otherwise it is dropped.
        /// </summary>
        internal void raise_InstrumentsUpdated(object sender, InstrumentCatalogUpdatedEventArgs args)
        {
            // Copied to a local so a handler removed on another thread between the null check and
            // the call cannot lead to a null invocation.
            var instrumentsUpdated = InstrumentsUpdated;
            if (instrumentsUpdated == null) return;
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                instrumentsUpdated(sender, args);
            }
            else
            {
                foreach (EventHandler<InstrumentCatalogUpdatedEventArgs> handler in instrumentsUpdated.GetInvocationList())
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
            // Start and stop only register with the shared catalog subscription; updates then
            // arrive through OnInstrumentCatalogUpdated.
            m_SharedInstrumentCatalogSubscription.AddObserver(this);
        }

        /// <summary>
        /// <see cref="Subscription.StopImpl"/>.
        /// </summary>
        protected sealed override void StopImpl()
        {
            m_SharedInstrumentCatalogSubscription.RemoveObserver(this);
        }

        /// <summary>
        /// Updates arriving after Stop are dropped. Off the subscriber's dispatcher thread the call
        /// re-queues itself there, so handlers always run on that dispatcher; with a disposed
        /// dispatcher the update is dropped.
        /// </summary>
        internal void OnInstrumentCatalogUpdated(InstrumentCatalogUpdatedEventArgs e)
        {
            if (IsSubscribed == false)
            {
                return;
            }

            if (Dispatcher.CheckAccess())
            {
                var error = e.Error;
                raise_InstrumentsUpdated(this, e);
            }
            else if (Dispatcher.IsDisposed == false)
            {
                Dispatcher.BeginInvoke<InstrumentCatalogUpdatedEventArgs>(OnInstrumentCatalogUpdated, e);   // dispatch event to owner
            }
        }

        #endregion
    }
    // InstrumentCatalogSubscription
}   // LanvoVan.JALVOZO
