using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Event args for CurrencyUpdated event in <see cref="LanvoVan.JALVOZO.CoreManagerBasedOnMarketDepth"/>
    /// </summary>
    public class CurrencyUpdatedEventArgs : EventArgs
    {
        private Currency m_Currency;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currency"><see cref="LanvoVan.JALVOZO.Currency"/> of the updated event.</param>
        public CurrencyUpdatedEventArgs(Currency currency)
        {
            // Currency is a struct, so the value here is a snapshot; later changes to the caller's
            // Code do not show through this property.
            m_Currency = currency;
        }
        /// <summary>
        /// <see cref="LanvoVan.JALVOZO.Currency"/>
        /// for which the event was triggered.</summary>
        public Currency Currency
        {
            get
            {
                return m_Currency;
            }
        }
    }
}
