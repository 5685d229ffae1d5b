/*
 * Internal holder that pairs a new price with an old price.
 */
namespace TORLAFEN.API
{
    internal class PricePair
    {
        internal Price NewPrice;
        internal Price OldPrice;

        internal PricePair(Price newprice, Price oldprice)
        {
            NewPrice = newprice;
            OldPrice = oldprice;
        }
    }
}
