using System.Collections.Generic;

namespace TORLAFEN.API.FuturesPairer
{
    /// <summary>
    /// No access modifier, so internal; as a struct, every assignment copies all three fields.
    /// </summary>
    struct PairingResult
    {
        public double CashDiff;
        public double AvgPrice;
        public int NetPos;
    }

    interface PairingMethod
    {
        /// <summary>
        /// Adds a bunch of fills (with the same timeDif) and adjusts 'positions' to the result
        /// (the resulting position list cannot include opposite positions)
        /// </summary>
        PositionList AddFills(IEnumerable<PositionFill> fills);
    }
}
