/*
 * Shared constants: a client event timer interval and the USD currency name.
 */
namespace TORLAFEN.API
{
    class Consts
    {
        internal const int TORLAFENClientEventsTimerInterval = 10;
        internal const string TORLAFENClientUsdName = "USD";
    }
}
