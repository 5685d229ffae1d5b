using System;
using TORLAFEN.Data;

namespace TORLAFEN.API.MarginCalculator {
    /// <summary>
    /// Hypothetical order for margin calculation
    /// </summary>
    public class HypoOrder: MarshalByRefObject { 
        /// <summary>
        /// A new order has a null Contract, Qty 0 and Side at its default.
        /// MarginCalculatorRequest.Check rejects a null Contract, a None side and a negative Qty.
        /// </summary>
        public HypoOrder() { }

        #region Properties

        /// <summary>
        /// Order contract
        /// </summary>
        public Contract Contract { 
		    get { return _contract; }
		    set { _contract = value; }
	    }

        /// <summary>
        /// Order side
        /// </summary>
        public OrderSide Side {
            get { return _side; }
            set { _side = value; }
        }

        /// <summary>
        /// Order quantity
        /// </summary>
        public int Qty {
            get { return _qty; }
            set { _qty = value; }
        }

        #endregion

        #region Privates

        private Contract _contract;
        private OrderSide _side;
        private int _qty;

        #endregion
    }
}
