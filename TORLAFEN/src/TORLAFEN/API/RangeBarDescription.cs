/*
 * A session-bound bar description fixed to the range bar subscription type.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;

    internal class RangeBarDescription : SessionBoundariesBarDescription {
        public RangeBarDescription(int interval, bool isIgnoreSessionBoundaries) : base(TORLAFEN.Data.SubscriptionType.RangeBar, interval, isIgnoreSessionBoundaries) {
        }
    }
}
