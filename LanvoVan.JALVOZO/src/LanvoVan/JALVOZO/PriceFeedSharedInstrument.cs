using jalvozo = LanvoVan.JALVOZO;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Internal class that represents an instrument that is shared between all same underlying instruments for a Session object.
    /// </summary>
    internal class PriceFeedSharedInstrument : SharedInstrument
    {
        #region Constructors
        internal unsafe PriceFeedSharedInstrument(JALVOZO jalvozo, NativeContracts.Contract* contract)
            : base(jalvozo, contract)
        {
            // Reset all the instrument related data for the given contract
            // This first call is used to set up all the const values for the
            // referenced instrument
            ResetData(contract, true, true, true);
        }

        #endregion

        #region Overrides of SharedInstrument

        /// <summary>
        /// Builds the leg list from the native leg list of the provided native contract.
        /// </summary>
        /// <param name="contract">The native contract.</param>
        public override unsafe void BuildLegList(NativeContracts.Contract* contract)
        {
            // If the native contract has no leg list, m_legList is left as it was rather than
            // cleared.
            NativeContracts.LegList* pnativeLegList = UnsafeNativeMethods.Contract_nativeLegList(contract);
            if (pnativeLegList != null)
            {
                var api = m_jalvozo;
                // Each call that finds native legs replaces any previous leg list with a new one
                // built from the native pointer.
                m_legList = new SharedLegList(api, pnativeLegList);
            }
        }
        #endregion
    }
}
