/*
 * Wraps a margin-calculator reply in read-only properties. The request ID is always copied. The
 * margin figures are copied only when the reply carries a result, so without one they all stay 0.
 */
using System;
using TORLAFEN.Data;

namespace TORLAFEN.API.MarginCalculator {
    public class MarginCalculatorResponse : MarshalByRefObject {
        internal MarginCalculatorResponse(TORLAFEN.Data.MarginCalculator response) {
            // The RequestID can be compared with MarginCalculatorRequest.RequestID to find which
            // request this reply answers.
            RequestID = response.RequestID;

            // A missing Result leaves all five figures at their default of 0, which looks the same
            // as a real zero requirement.
            if (response.Result != null) {
                InitialMarginRequirements = response.Result.Initial;
                MaintenanceMarginRequirements = response.Result.Maintenance;
                NetOptionValue = response.Result.NetOptionValue;
                PreTradeCashRequirements = response.Result.PreTradeCashReq;
                RiskValue = response.Result.RiskValue;
            }
        }
        #region Properties

        public int RequestID {
            get { return _requestId; }
            private set { _requestId = value; }
        }

        public double InitialMarginRequirements {
            get { return _initial; }
            private set { _initial = value; }
        }

        public double MaintenanceMarginRequirements {
            get { return _maintenance; }
            private set { _maintenance = value; }
        }

        public double NetOptionValue {
            get { return _netOptionValue; }
            private set { _netOptionValue = value; }
        }

        public double PreTradeCashRequirements {
            get { return _preTradeCashReq; }
            private set { _preTradeCashReq = value; }
        }

        public double RiskValue {
            get { return _riskValue; }
            private set { _riskValue = value; }
        }

        #endregion

        #region Privates

        private int _requestId;
        private double _initial;
        private double _maintenance;
        private double _netOptionValue;
        private double _preTradeCashReq;
        private double _riskValue;

        #endregion
    }
}
