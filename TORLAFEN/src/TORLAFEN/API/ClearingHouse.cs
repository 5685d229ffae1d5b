/*
 * Wraps a clearing-house record as a named object and reports whether its name is exactly GTX.
 */
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    public class ClearingHouse : NamedObject
    {
        internal ClearingHouse(TORLAFEN.Data.ClearingHouse ch) : base(ch.ID, ch.Name) { }

        public bool IsGTX => Name == "GTX";
    }

    public class ClearingHouseList : NamedList<ClearingHouse> { }
}
