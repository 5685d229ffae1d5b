/*
 * Default is an alias of Unspecified, 0; Main, PreMarket and AfterHours use separate bits.
 */
using System.ComponentModel;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum TradingSession
    {
        Unspecified = 0,
        Main = 1,
        PreMarket = 2,
        AfterHours = 4,
        Default = Unspecified
    }
}
