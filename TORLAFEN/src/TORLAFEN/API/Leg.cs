using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    ///     Represents a single leg of a tradeable compound
    /// </summary>
    public class Leg: MarshalByRefObject
    {
        /// <summary>
        /// Quantity is signed for compound legs: positive means buy, negative means sell.
        /// </summary>
        public readonly Contract Contract;

        public readonly int Quantity;

        public readonly double Weight;

        internal Leg(Contract c, int qty, double weight)
        {
            Contract = c;
            Quantity = qty;
            Weight = weight;
        }
    }
}
