/*
 * Declares a collection of positions keyed by contract, adding nothing to its IDList base.
 */
using System.Diagnostics.CodeAnalysis;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    [SuppressMessage("Microsoft.Design", "CA1039:ListsAreStronglyTyped", Justification = "Generic collection")]
    public class PositionIDList : IDList<Contract, Position>
    {
        public PositionIDList() { }
    }
}
