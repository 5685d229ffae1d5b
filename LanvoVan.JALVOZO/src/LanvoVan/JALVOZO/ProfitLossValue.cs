/*
 * Holds one profit-and-loss figure in four units: quantity times price, primary currency, native
 * currency and ticks. Each unit has a flag saying whether it is filled in. Values and flags can be
 * set only from inside the assembly, and a getter returns the stored number only when its flag is
 * true, otherwise the sentinel InvalidValue. ToString picks one unit by display format and formats
 * it as two-decimal text, or returns an empty string when that unit is unsupported.
 */
using System;

namespace LanvoVan.JALVOZO
{
    public struct ProfitLossValue
    {
        #region public constants
        /// <summary>
        /// Sentinel returned by the value getters for unsupported units. ToString also prints an
        /// empty string for a supported value that happens to equal -268435456.
        /// </summary>
        public static int InvalidValue = -268435456;
        #endregion

        #region private data members
        private double m_asQuantityTimesPrice;
        private double m_asPrimaryCurrency;
        private double m_asNativeCurrency;
        private double m_asTicks;

        // The values should be exposed whether the implementation supports it or not
        // Such that it's at least possible for people to override the value if they want do.
        private bool m_supportsAsQuantityTimesPrice;
        private bool m_supportsAsPrimaryCurrency;
        private bool m_supportsAsNativeCurrency;
        private bool m_supportsAsTicks;
        #endregion

        #region Public properties
        public double AsQuantityTimesPrice
        {
            // Setting a value does not set its flag, so callers must set both the value and the
            // matching Supports flag. In a default struct every flag is false, so every getter
            // returns -268435456.
            get { return m_supportsAsQuantityTimesPrice ? m_asQuantityTimesPrice : ProfitLossValue.InvalidValue; }
            internal set { m_asQuantityTimesPrice = value; }
        }
        public double AsPrimaryCurrency
        {
            get { return m_supportsAsPrimaryCurrency ? m_asPrimaryCurrency : ProfitLossValue.InvalidValue; }
            internal set { m_asPrimaryCurrency = value; }
        }
        public double AsNativeCurrency
        {
            get { return m_supportsAsNativeCurrency ? m_asNativeCurrency : ProfitLossValue.InvalidValue; }
            internal set { m_asNativeCurrency = value; }
        }
        public double AsTicks
        {
            get { return m_supportsAsTicks ? m_asTicks : ProfitLossValue.InvalidValue; }
            internal set { m_asTicks = value; }
        }

        public bool SupportsAsQuantityTimesPrice
        {
            get { return m_supportsAsQuantityTimesPrice; }
            internal set { m_supportsAsQuantityTimesPrice = value; }
        }
        public bool SupportsAsPrimaryCurrency
        {
            get { return m_supportsAsPrimaryCurrency; }
            internal set { m_supportsAsPrimaryCurrency = value; }
        }
        public bool SupportsAsNativeCurrency
        {
            get { return m_supportsAsNativeCurrency; }
            internal set { m_supportsAsNativeCurrency = value; }
        }
        public bool SupportsAsTicks
        {
            get { return m_supportsAsTicks; }
            internal set { m_supportsAsTicks = value; }
        }
        #endregion

        #region ToString
        /// <summary>
        /// Currency maps to the primary currency, Decimal to quantity times price, Native to the
        /// native currency, and Ticks to ticks. Any other format matches no case, leaves pnl at 0
        /// and yields "0.00".
        /// </summary>
        public string ToString(FieldDisplayFormat displayFormat)
        {
            // We need to use the correct display format per requested format enum
            double pnl = 0;

            switch (displayFormat)
            {
                case FieldDisplayFormat.Currency:
                    if (m_supportsAsPrimaryCurrency)
                    {
                        pnl = m_asPrimaryCurrency;
                    }
                    else
                    {
                        pnl = ProfitLossValue.InvalidValue;
                    }
                    break;
                case FieldDisplayFormat.Decimal:
                    if (m_supportsAsQuantityTimesPrice)
                    {
                        pnl = m_asQuantityTimesPrice;
                    }
                    else
                    {
                        pnl = ProfitLossValue.InvalidValue;
                    }
                    break;
                case FieldDisplayFormat.Native:
                    if (m_supportsAsNativeCurrency)
                    {
                        pnl = m_asNativeCurrency;
                    }
                    else
                    {
                        pnl = ProfitLossValue.InvalidValue;
                    }
                    break;
                case FieldDisplayFormat.Ticks:

                    // Goes through the AsTicks getter, which does the same flag check the other
                    // cases write out inline.
                    pnl = this.AsTicks;

                    break;
            }

            // The int sentinel converts exactly to double, so this equality test matches the
            // values the cases above assign.
            if (pnl == ProfitLossValue.InvalidValue)
            {
                return String.Empty;
            }
            else
            {
                // Always shows two decimals in the current culture, for example 1234.5 becomes
                // "1234.50" and -3 becomes "-3.00".
                return String.Format("{0:0.00}", pnl);
            }
        }

        /// <summary>
        /// Defaults to the primary-currency view.
        /// </summary>
        public override string ToString()
        {
            return ToString(FieldDisplayFormat.Currency);
        }
        #endregion
    }
}
