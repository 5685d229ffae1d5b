/*
 * List of custom compound legs; it adds no members to BasicList.
 */
using System.ComponentModel;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CustomCompoundLegList: BasicList<CustomCompoundLeg>
    {
    }
}
