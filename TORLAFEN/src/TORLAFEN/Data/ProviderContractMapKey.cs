/*
 * Four public fields form a value-type key; assigning it copies all four, so editing a copy leaves
 * the original unchanged.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
    /// <summary>
    /// Key of ProviderContractMapRecord
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct ProviderContractMapKey
    {
        public int ProviderID;
        public int BaseContractID;

        public string ProviderSymbol;
        public string ProviderExchange;
    }
}
