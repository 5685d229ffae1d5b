/*
 * A session-bound bar description fixed to the momentum bar subscription type.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;

    internal class MomentumBarDescription : SessionBoundariesBarDescription {
        public MomentumBarDescription(int interval, bool isIgnoreSessionBoundaries) : base(TORLAFEN.Data.SubscriptionType.MomentumBar, interval, isIgnoreSessionBoundaries) {
        }
    }
}
