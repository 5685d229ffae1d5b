/*
 * Base for bar descriptions that carry a flag to ignore session boundaries. It adds the flag to
 * the price request after the base fields, and also to the text form.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;
    using TORLAFEN.Protocol;

    public abstract class SessionBoundariesBarDescription : BarDescription {
        public readonly bool IsIgnoreSessionBoundaries;

        internal SessionBoundariesBarDescription(TORLAFEN.Data.SubscriptionType type, int interval, bool isIgnoreSessionBoundaries) : base(type, interval) {
            this.IsIgnoreSessionBoundaries = isIgnoreSessionBoundaries;
        }

        internal override void FillSubscribe(PriceRequest request) {
            base.FillSubscribe(request);
            request.IgnoreSessionBoundaries = this.IsIgnoreSessionBoundaries;
        }

        /// <summary>
        /// The flag is sent on unsubscribe as well, alongside the type.
        /// </summary>
        internal override void FillUnsubscribe(PriceRequest request) {
            base.FillUnsubscribe(request);
            request.IgnoreSessionBoundaries = this.IsIgnoreSessionBoundaries;
        }

        public override string ToString() {
            return string.Format("{0}; IgnoreSessionBoundaries: {1}", base.ToString(), this.IsIgnoreSessionBoundaries);
        }
    }
}
