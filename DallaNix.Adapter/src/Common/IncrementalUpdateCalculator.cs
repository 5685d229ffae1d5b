namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// Works out the depth levels that changed between two books of one side, each ordered best
    /// first (bids by falling price, asks by rising price). A changed or new level comes with its
    /// new size, a removed level with size 0; the changes come best first.
    /// </summary>
    public static class IncrementalUpdateCalculator
    {
        /// <summary>
        /// Fills changes and swaps current and updated, so current then holds the new book and
        /// updated the old arrays to be refilled. Returns whether any level changed.
        /// </summary>
        public static bool ExtractDomUpdates(bool isBid, ref DomData current, ref DomData updated, DomData changes)
        {
            extract(current, updated, isBid, changes);
            var old = current;
            current = updated;
            updated = old;
            return changes.Count != 0;
        }

        public static void ExtractDomUpdates(IPriceList current, IPriceList updated, bool isBid, out int[] prices, out int[] volumes)
        {
            var changes = new DomData(current.Count + updated.Count);
            extract(current, updated, isBid, changes);
            prices = changes.GetPricesArraySafe();
            volumes = changes.GetSizesArraySafe();
        }

        private static void extract(IPriceList current, IPriceList updated, bool isBid, DomData changes)
        {
            changes.Count = 0;
            int i = 0, j = 0;
            while (i < current.Count || j < updated.Count)
            {
                if (j == updated.Count || (i < current.Count && isBetter(current[i].Price, updated[j].Price, isBid)))
                {
                    // A level of the old book that the new one no longer has.
                    changes.Add(current[i++].Price, 0);
                }
                else if (i == current.Count || isBetter(updated[j].Price, current[i].Price, isBid))
                {
                    changes.Add(updated[j].Price, updated[j].Size);
                    ++j;
                }
                else
                {
                    if (current[i].Size != updated[j].Size)
                    {
                        changes.Add(updated[j].Price, updated[j].Size);
                    }
                    ++i;
                    ++j;
                }
            }
        }

        private static bool isBetter(int aPrice, int anotherPrice, bool isBid)
        {
            return isBid ? aPrice > anotherPrice : aPrice < anotherPrice;
        }
    }
}
