/*
 * Holds two sets of portfolio margin figures, current and hypothetical, each wrapping a margin
 * data record and a source for net option value. Update replaces one set depending on the record's
 * Hypothetical flag. Add sums another PortfolioMargin into this one, set by set. The requirement
 * properties subtract net option value from risk and floor the result at zero.
 */
using System;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    public class PortfolioMargin
    {
        /// <summary>
        /// Supplies net option value for the Current set, both at construction and after every
        /// non-hypothetical Update.
        /// </summary>
        private readonly Func<double> _netOptionsValue;

        internal PortfolioMargin(Func<double> netOptionsValue)
        {
            _netOptionsValue = netOptionsValue;
            Current = new PortfolioMarginValues(netOptionsValue);
            Hypo = new PortfolioMarginValues(netOptionsValue);
        }

        public PortfolioMarginValues Current { get; private set; }
        public PortfolioMarginValues Hypo { get; private set; }

        internal void Update(TORLAFEN.Data.PortfolioMargin margin)
        {
            if (margin.Hypothetical)
            {
                // The hypothetical set reads net option value from the incoming record itself, not
                // from the constructor's delegate.
                Hypo = new PortfolioMarginValues(margin, () => margin.NetOptionValue);
            }
            else
            {
                Current = new PortfolioMarginValues(margin, _netOptionsValue);
            }
        }

        /// <summary>
        /// Sums in place into this instance's existing value objects. The two sets are added
        /// separately, Current to Current and Hypo to Hypo.
        /// </summary>
        internal void Add(PortfolioMargin part)
        {
            Current.Add(part.Current);
            Hypo.Add(part.Hypo);
        }

        public class PortfolioMarginValues
        {
            private readonly TORLAFEN.Data.PortfolioMargin _data;
            private readonly Func<double> _netOptionsValue;

            internal PortfolioMarginValues(TORLAFEN.Data.PortfolioMargin data, Func<double> netOptionsValue)
            {
                _data = data;
                _netOptionsValue = netOptionsValue;
            }

            /// <summary>
            /// Starts from a new empty data record, so the risk figures read whatever defaults that
            /// record has until Update replaces the set.
            /// </summary>
            internal PortfolioMarginValues(Func<double> netOptionsValue)
                : this(new TORLAFEN.Data.PortfolioMargin(), netOptionsValue)
            { }

            public double InitialRisk
            {
                get
                {
                    return _data.Initial;
                }
            }

            public double MaintenanceRisk
            {
                get
                {
                    return _data.Maintenance;
                }
            }

            public double RiskValue
            {
                get
                {
                    return _data.RiskValue;
                }
            }

            public double NetOptionValue
            {
                get
                {
                    return _netOptionsValue();
                }
            }

            /// <summary>
            /// Example: InitialRisk 5000 and NetOptionValue 1200 give 3800. With a NetOptionValue
            /// of 6000 the result is clamped to 0 instead of going negative.
            /// </summary>
            public double InitialReq
            {
                get
                {
                    return Math.Max(InitialRisk - NetOptionValue, 0);
                }
            }

            public double MaintenanceReq
            {
                get
                {
                    return Math.Max(MaintenanceRisk - NetOptionValue, 0);
                }
            }

            /// <summary>
            /// Adds the four raw fields into this set's record. NetOptionValue reads the delegate
            /// rather than _data, so the summed field shows through only when the delegate reads
            /// this same record. That is the case for a Hypo set built by Update, but not for
            /// Current.
            /// </summary>
            internal void Add(PortfolioMarginValues part)
            {
                _data.Initial += part._data.Initial;
                _data.Maintenance += part._data.Maintenance;
                _data.RiskValue += part._data.RiskValue;
                _data.NetOptionValue += part._data.NetOptionValue;
            }
        }
    }
}
