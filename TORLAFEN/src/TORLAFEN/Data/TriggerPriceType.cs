/*
 * Selects a trigger price source; Unspecified, 0, is the enum default.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum TriggerPriceType
    {
        Unspecified = 0,
        BestOffer = 1,
        BestBid = 2,
    }
}
