/*
 * Trigger price source; Last is 0, so it is the default value.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum TriggerType
    {
        Last = 0,
        Bid = 1,
        Ask = 2,
    }
}
