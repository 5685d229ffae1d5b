/*
 * Fixes the generic price-restraints data type to a string-keyed dictionary of IPriceRestraint
 * entries.
 */
namespace TORLAFEN.API
{
    using TORLAFEN.API.Bases;
    using TORLAFEN.Data;

    // plain DataTransmitObject                
    internal class PriceRestraints : TORLAFEN.Data.PriceRestraints<BaseDictionary<string, IPriceRestraint>>
    {
        public PriceRestraints()
            : base()
        {
        }
    }
}
