/*
 * Groups instrument lookups that share a product key and a name-or-series-key under one
 * InternalInstrumentLookupSubscription held in a concurrent dictionary. SubmitSubscription finds
 * or creates the group for a lookup and adds the lookup to it. StopSubscription removes the lookup
 * from its group only if that group is still stored. RemoveInternalSubscription drops a whole
 * group, keyed through the public subscription it wraps.
 */
using System.Collections.Concurrent;

namespace LanvoVan.JALVOZO.Internal
{
    /// <summary>
    /// This class is intended for internal use only
    /// </summary>
    class InstrumentLookupSubscriptionManagerImpl : InstrumentLookupSubscriptionManager
    {
        private readonly ConcurrentDictionary<string, InternalInstrumentLookupSubscription> m_pendingRequests;

        public InstrumentLookupSubscriptionManagerImpl()
        {
            m_pendingRequests = new ConcurrentDictionary<string, InternalInstrumentLookupSubscription>();            
        }

        /// <summary>
        /// Creates a key for the m_pendingRequests dictionary.
        /// </summary>
        private string CreateKey(LanvoVan.JALVOZO.InstrumentLookupSubscription instrumentLookupSubscription)
        {
            // The key is the product key's string and the name-or-series-key joined by a space, so
            // a key-based lookup and a by-name lookup with the same strings land in the same
            // group.
            return string.Format("{0} {1}", instrumentLookupSubscription.ProductKey.ToString(), instrumentLookupSubscription.InstrumentNameOrSeriesKey);
        }

        internal void RemoveInternalSubscription(InternalInstrumentLookupSubscription internalInstrumentLookupSubscription)
        {
            var key = CreateKey(internalInstrumentLookupSubscription.InstrumentLookupSubscription);
            m_pendingRequests.TryRemove(key, out internalInstrumentLookupSubscription);
        }

        #region InstrumentLookupSubscriptionManager

        internal override void SubmitSubscription(LanvoVan.JALVOZO.Subscription subscription)
        {
            // The cast throws InvalidCastException if any other Subscription type is passed.
            LanvoVan.JALVOZO.InstrumentLookupSubscription instrumentLookupSubscription = (LanvoVan.JALVOZO.InstrumentLookupSubscription)subscription;
            var key = CreateKey(instrumentLookupSubscription);

            // Under contention GetOrAdd may run the factory more than once, but only one group is
            // stored and returned to every caller.
            var internalInstrumentLookupSubscription = m_pendingRequests.GetOrAdd(key, (theSub) => 
            {
                return new InternalInstrumentLookupSubscription(this);
            });

            internalInstrumentLookupSubscription.AddSubscription(instrumentLookupSubscription);
        }

        internal override void StopSubscription(LanvoVan.JALVOZO.Subscription subscription)
        {
            LanvoVan.JALVOZO.InstrumentLookupSubscription instrumentLookupSubscription = (LanvoVan.JALVOZO.InstrumentLookupSubscription)subscription;
            var key = CreateKey(instrumentLookupSubscription);
            InternalInstrumentLookupSubscription internalInstrumentLookupSubscription;
            // When no group exists for the key, the stop does nothing.
            if (m_pendingRequests.TryGetValue(key, out internalInstrumentLookupSubscription))
            {
                internalInstrumentLookupSubscription.RemoveSubscription(instrumentLookupSubscription);
            }
        }

        #endregion
    }
}
