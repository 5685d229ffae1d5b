/*
 * Lists balances keyed by currency, adding nothing to its base list.
 */
namespace TORLAFEN.API {
    using TORLAFEN.API.Bases;

    public class BalanceList : TORLAFEN.API.Bases.IDList<Currency, Balance> {
    }
}
