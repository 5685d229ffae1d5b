/*
 * Keeps the latest order-book snapshot for one contract and publishes it as index-aligned lists of
 * bid and ask prices, sizes and exchanges. Update either stores a full snapshot or merges a delta
 * into the stored one. SetDOM then sorts both sides of the stored snapshot and rebuilds all six
 * lists from it, adding a price shift to every level. Clone makes a new instance that holds the
 * same stored snapshot and rebuilds its own lists with its own shift. A delta that arrives before
 * any full snapshot is logged and dropped, and the lists keep their old contents.
 */
namespace TORLAFEN.API
{
    using TORLAFEN.API.Bases;
    using TORLAFEN.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// DOM - depth of market.
    /// </summary>
    public class DOM : MarshalByRefObject
    {
        /// <summary>
        /// Snapshot that deltas are merged into; null until the first non-delta Update. Clones
        /// receive this same reference, not a copy.
        /// </summary>
        private TORLAFEN.Data.DOM _last;

        /// <summary>
        /// After SetDOM, entry i of each bid list describes the same level, and likewise for the
        /// ask lists. The lists are readonly and are returned directly by the properties, so
        /// callers hold objects whose contents SetDOM replaces through SetArray.
        /// </summary>
        private readonly StringList _askExchanges = new StringList();
        private readonly FloatList _askLevels = new FloatList();
        private readonly UintList _askSizes = new UintList();
        private readonly StringList _bidExchanges = new StringList();
        private readonly FloatList _bidLevels = new FloatList();
        private readonly UintList _bidSizes = new UintList();

        /// <summary>
        /// Internal, so instances are only created inside this assembly; every list is empty until
        /// an Update or a Clone of an instance that has a snapshot.
        /// </summary>
        internal DOM()
        {
        }

        /// <summary>
        /// List of bid sizes.
        /// </summary>
        public UintList BidSizes
        {
            get
            {
                return this._bidSizes;
            }
        }
        /// <summary>
        /// List of ask sizes.
        /// </summary>
        public UintList AskSizes
        {
            get
            {
                return this._askSizes;
            }
        }
        /// <summary>
        /// List of bid levels.
        /// </summary>
        public FloatList BidLevels
        {
            get
            {
                return this._bidLevels;
            }
        }
        /// <summary>
        /// List of ask levels.
        /// </summary>
        public FloatList AskLevels
        {
            get
            {
                return this._askLevels;
            }
        }
        /// <summary>
        /// Last DOM update time.
        /// </summary>
        public DateTime LastUpdate { get; private set; }

        /// <summary>
        /// List of ask exchanges.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringList AskExchanges
        {
            get
            {
                return this._askExchanges;
            }
        }
        /// <summary>
        /// List of bid exchanges.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringList BidExchanges
        {
            get
            {
                return this._bidExchanges;
            }
        }

        /// <summary>
        /// Set values from the Platform DOM instance.
        /// </summary>
        /// <param name="response">Platform DOM.</param>
        internal void Update(TORLAFEN.Data.DOM response, double tickPrecision)
        {
            // Passes a shift of 0, so prices are published exactly as received.
            Update(response, 0, tickPrecision);
        }

        internal void Update(TORLAFEN.Data.DOM response, float delta, double tickPrecision)
        {
            // A delta can only be merged into an earlier full snapshot. With none stored, the
            // method returns before SetDOM.
            if (response.Delta)
                if (_last != null)
                    _last.Update(response, true, tickPrecision);
                else
                {
                    Log.WriteLine(Severity.Err, "Unexpected DOM delta for {0}", response.ContractID);
                    return;
                }
            else
                _last = response;         
            // Lists are rebuilt from _last rather than from response, so after a delta they show
            // the merged book.
            SetDOM(_last, delta);
        }

        /// <summary>
        /// Orders by price, ascending when asc is true and descending otherwise. Equal prices are
        /// ordered by exchange, and that order is not reversed by asc. Example: bids at 10.5 and
        /// 10.25 with asc false give r = 1, which is returned as -1, so 10.5 comes first.
        /// </summary>
        private static int CompareLevels(PriceLevel x, PriceLevel y, bool asc)
        {
            int r = x.Price.CompareTo(y.Price);
            if (r == 0)
            {
                // Exchange IDs are compared when either level has no exchange name and at least
                // one ID is nonzero. Otherwise the names are compared ordinally.
                return (x.Exchange == null || y.Exchange == null) && (x.ExchangeID != 0 || y.ExchangeID != 0) ? x.ExchangeID.CompareTo(y.ExchangeID) : string.CompareOrdinal(x.Exchange, y.Exchange);
            }
            return asc ? r : -r;
        }

        private void SetDOM(TORLAFEN.Data.DOM response, float delta)
        {
            // Sorts the snapshot's own lists in place: bids highest first, asks lowest first, so
            // index 0 on each side is the best price.
            response.Bids.Sort((PriceLevel x, PriceLevel y) => CompareLevels(x, y, false));
            response.Asks.Sort((PriceLevel x, PriceLevel y) => CompareLevels(x, y, true));
            // Every list for one side is projected from the same sorted sequence, which keeps the
            // size, level and exchange at each index together.
            this._bidSizes.SetArray(new List<uint>(Tools.Convert<PriceLevel, uint>(response.Bids, (PriceLevel x) => x.Size)).ToArray());
            // The shift applies only to prices. Example: 100.25 with delta 0.5 is published as
            // 100.75, and its size and exchange are unchanged.
            this._bidLevels.SetArray(new List<float>(Tools.Convert<PriceLevel, float>(response.Bids, (PriceLevel x) => x.Price + delta)).ToArray());
            this._askSizes.SetArray(new List<uint>(Tools.Convert<PriceLevel, uint>(response.Asks, (PriceLevel x) => x.Size)).ToArray());
            this._askLevels.SetArray(new List<float>(Tools.Convert<PriceLevel, float>(response.Asks, (PriceLevel x) => x.Price + delta)).ToArray());
            // Taken from the snapshot's own timestamp, not from the local clock.
            this.LastUpdate = response.Timestamp;
            this._askExchanges.SetArray(new List<string>(Tools.Convert<PriceLevel, string>(response.Asks, (PriceLevel x) => x.Exchange)).ToArray());
            this._bidExchanges.SetArray(new List<string>(Tools.Convert<PriceLevel, string>(response.Bids, (PriceLevel x) => x.Exchange)).ToArray());
        }

        internal DOM Clone()
        {
            return this.Clone(0);
        }

        internal DOM Clone(float delta)
        {
            DOM clone = new DOM();                
            // If there is no snapshot yet, the clone is returned with null _last and empty lists.
            if (_last != null)                
            {
                clone._last = _last;
                // Re-sorts the shared snapshot and fills the clone's lists with the clone's shift;
                // this instance's lists are not touched.
                clone.SetDOM(_last, delta);
            }
            return clone;
        }
    }
}
