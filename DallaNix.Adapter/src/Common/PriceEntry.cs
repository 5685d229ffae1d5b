namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// One price level (price in ticks) or one side's best quote. A mutable struct: kept in a
    /// field, ApplyQuote changes it in place.
    /// </summary>
    public struct PriceEntry
    {
        public PriceEntry(int aPrice, int aSize)
            : this()
        {
            Price = aPrice;
            Size = aSize;
        }

        public int Price { get; private set; }

        public int Size { get; private set; }

        /// <summary>
        /// Stores the quote and tells whether it differs from the one held.
        /// </summary>
        public bool ApplyQuote(int aPrice, int aSize)
        {
            if (Price == aPrice && Size == aSize)
            {
                return false;
            }
            Price = aPrice;
            Size = aSize;
            return true;
        }
    }
}
