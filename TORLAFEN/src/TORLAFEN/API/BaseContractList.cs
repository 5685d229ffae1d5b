/*
 * Finds products by symbol. When the symbol itself is missing, it falls back to the base name
 * derived from a full contract symbol.
 */
namespace TORLAFEN.API {
    using TORLAFEN.API.Bases;

    public class BaseContractList : NamedList<BaseContract> {
        public BaseContract FindBySymbol(string symbol) {
            BaseContract baseContract = base[symbol];
            return ((baseContract != null) ? baseContract : base[BaseContract.GetBaseNameBySymbol(symbol)]);
        }
    }
}
