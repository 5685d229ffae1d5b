/*
 * Subscription request kinds numbered implicitly from 0; None, first, is the default, and Interval
 * is 7.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum SubscribeType
    {
        None,
        Subscribe,
        Unsubscribe,
        Reset,
        Load,
        GetInfo,
        Restore,
        Interval,
    }
}
