/*
 * Pairs a decimal average price with a net position held as a long.
 */
namespace DALLANIX.FuturesPairer
{
    internal struct CostBasis
    {
        public decimal AvgPrice;
        public long NetPos;
    }
}
