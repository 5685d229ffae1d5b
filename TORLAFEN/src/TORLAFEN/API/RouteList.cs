/*
 * A named collection of Route objects that adds nothing to NamedList and is hidden from editor
 * browsing.
 */
using System.ComponentModel;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RouteList : NamedList<Route>
    {
        public RouteList()
        {
        }
    }
}
