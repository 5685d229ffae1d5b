/*
 * Leg of a custom compound that keeps the order side next to the signed quantity stored in Leg,
 * and writes and parses one template entry in the form "side quantity symbol".
 */
using System;
using System.ComponentModel;
using TORLAFEN.Data;
using TORLAFEN.Protocol;

namespace TORLAFEN.API
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CustomCompoundLeg: Leg
    {
        public readonly OrderSide Side;

        /// <summary>
        /// The side decides the sign whatever sign qty has: a buy side with 5 or -5 gives 5, a Sell
        /// with 5 gives -5; the weight is always 1.
        /// </summary>
        internal CustomCompoundLeg(Contract contract, OrderSide side, int qty)
            : base(contract, side.IsBuySide() ? Math.Abs(qty) : -Math.Abs(qty), 1)
        {
            Side = side;
        }

        internal bool IsBuy
        {
            get { return Side.IsBuySide(); }
        }

        internal bool IsLong
        {
            get { return !Side.IsShortSide(); }
        }

        internal bool IsToOpen
        {
            get { return Side.IsOpenSide(); }
        }

        internal CompoundLeg Serialize()
        {
            var leg = new CompoundLeg() {Quantity = Quantity};
            if (Contract != null)
                leg.ContractID = Contract.ID;
            return leg;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Side, Quantity, Contract != null ? Contract.Symbol : "unknown");
        }

        internal static CustomCompoundLeg Create(string sleg, MyFunc<string, Contract> getContract)
        {
            //format leg is "orderside qty contractname"
            var strParts = sleg.Split(new[] {' '}, 3);
            if (strParts.Length != 3)
                return null;
            OrderSide orderSide;
            if (!Enum<OrderSide>.TryParse(strParts[0], true, out orderSide))
                return null;
            int qty;
            if (!int.TryParse(strParts[1], out qty))
                return null;
            return new CustomCompoundLeg(getContract(strParts[2]), orderSide, qty);
        }
    }
}
