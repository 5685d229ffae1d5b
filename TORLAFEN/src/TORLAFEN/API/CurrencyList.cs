/*
 * Named list of currencies, adding no members to NamedList itself.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    public class CurrencyList: NamedList<Currency>
    {
    }
}
