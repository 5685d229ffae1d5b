/*
 * Describes a bar series built on top of another bar description. Subscribing fills the outer
 * request from this description's own type and interval. It then attaches a separately filled
 * request for the inner description as the underlying request.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;
    using TORLAFEN.Protocol;

    public class AggregateBarDescription : BarDescription {
        private BarDescription _subDescription;

        internal AggregateBarDescription(TORLAFEN.Data.SubscriptionType type, int interval, BarDescription subDescription) : base(type, interval) {
            this.SubDescription = subDescription;
        }

        internal override void FillSubscribe(PriceRequest request) {
            base.FillSubscribe(request);
            // A fresh request keeps the inner type and interval from overwriting the outer ones.
            PriceRequest subRequest = new PriceRequest();
            this.SubDescription.FillSubscribe(subRequest);
            request.UnderlyingRequest = subRequest;
        }

        public override string ToString() {
            return string.Format("{0}; SubDescr({1})", base.ToString(), this.SubDescription);
        }

        public BarDescription SubDescription {
            get {
                return this._subDescription;
            }
            private set {
                this._subDescription = value;
            }
        }
    }
}
