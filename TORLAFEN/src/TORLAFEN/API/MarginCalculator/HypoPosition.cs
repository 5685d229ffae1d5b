using System;

namespace TORLAFEN.API.MarginCalculator {
    /// <summary>
    /// Hypothetical position for margin calculation
    /// </summary>
    public class HypoPosition : MarshalByRefObject {
        /// <summary>
        /// Check requires MinHypoNet &lt;= MaxHypoNet. When both are zero, ToProtocol leaves the
        /// position out of the request.
        /// </summary>
        public HypoPosition() { }

        #region Properties

        /// <summary>
        /// Position contract
        /// </summary>
        public Contract Contract {
            get { return _contract; }
            set { _contract = value; }
        }

        /// <summary>
        /// Minimum hypo net position
        /// </summary>
        public int MinHypoNet {
            get { return _minHypoNet; }
            set { _minHypoNet = value; }
        }

        /// <summary>
        /// Maximum hypo net position
        /// </summary>
        public int MaxHypoNet {
            get { return _maxHypoNet; }
            set { _maxHypoNet = value; }
        }

        #endregion

        #region Privates

        private Contract _contract;
        private int _minHypoNet;
        private int _maxHypoNet;

        #endregion
    }
}
