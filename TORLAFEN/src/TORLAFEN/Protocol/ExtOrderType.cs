/*
 * Extended order types; Normal, 0, is the default value.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum ExtOrderType
    {
        Normal = 0,
        OCO = 1,
        OSO = 2,
    }
}
