namespace DallaNix.Adapter.Common
{
    /// <summary>
    /// Tells which side started a trade: 1 when the buyer took the ask, -1 when the seller hit
    /// the bid, 0 when it cannot be told.
    /// </summary>
    public static class Aggressor
    {
        private const int Buyer = 1;
        private const int Seller = -1;
        private const int Unknown = 0;

        public static int Calculate(double price, double bid, double ask)
        {
            return Calculate(price, bid, ask, double.NaN, Unknown);
        }

        /// <summary>
        /// A trade at or above the ask is the buyer's, at or below the bid the seller's. Inside the
        /// spread (or with no quote) the move from the last trade price decides; an unchanged price
        /// keeps the last aggressor. A NaN quote or last price takes no part.
        /// </summary>
        public static int Calculate(double price, double bid, double ask, double lastTradePrice, int lastAggressor)
        {
            if (price >= ask)
            {
                return Buyer;
            }
            if (price <= bid)
            {
                return Seller;
            }
            if (price > lastTradePrice)
            {
                return Buyer;
            }
            if (price < lastTradePrice)
            {
                return Seller;
            }
            return price == lastTradePrice ? lastAggressor : Unknown;
        }
    }
}
