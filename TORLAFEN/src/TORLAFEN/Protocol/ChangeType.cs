/*
 * Kinds of change; None comes first, so it is the zero default.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ChangeType
    {
        None,
        Add,
        Update,
        Delete,
        Reset
    }
}
