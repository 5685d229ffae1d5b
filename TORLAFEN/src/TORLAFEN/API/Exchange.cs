/*
 * Wraps a data-layer exchange record as a named API object and gives it a matching list type.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    public class Exchange : NamedObject
    {
        internal Exchange(TORLAFEN.Data.Exchange ex) : base(ex.ID, ex.Name) { }
    }

    public class ExchangeList : NamedList<Exchange> { }
}
