using System.Collections.Generic;

namespace TORLAFEN.API {
    /// <summary>
    /// The sum of func over the positions, computed on first use.
    /// </summary>
    partial class LazyValueBalanceValue {
        public LazyValueBalanceValue(IEnumerable<Position> positions, MyFunc<Position, double> func)
            : base(() => Fold(positions, func)) { }
    }
}
