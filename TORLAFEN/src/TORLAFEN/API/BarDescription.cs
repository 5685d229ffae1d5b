/*
 * Describes which kind and size of bar series a price subscription asks for, and writes them into
 * a protocol price request. Static factories pair each bar kind with its subscription type.
 * Session-bound and aggregate variants are subclasses that add their own fields to the same
 * request by overriding the fill methods.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;
    using TORLAFEN.Protocol;
    using System;

    public class BarDescription {
        private int _interval;
        private TORLAFEN.Data.SubscriptionType _subscriptionType;

        internal BarDescription(TORLAFEN.Data.SubscriptionType type, int interval) {
            this.Interval = interval;
            this.SubscriptionType = type;
        }

        /// <summary>
        /// Subscribing sends both interval and type, while unsubscribing sends only the type.
        /// </summary>
        internal virtual void FillSubscribe(PriceRequest request) {
            request.Interval = this.Interval;
            request.Type = this.SubscriptionType;
        }

        internal virtual void FillUnsubscribe(PriceRequest request) {
            request.Type = this.SubscriptionType;
        }

        public override string ToString() {
            return string.Format("Interval: {0}; Type: {1}", this.Interval, this.SubscriptionType);
        }

        /// <summary>
        /// Each factory pairs a subscription type with the number it is given. Volume stores its
        /// volume in Interval.
        /// </summary>
        public static BarDescription Days(int interval) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.DayBar, interval);
        }

        public static BarDescription HoursMinutes(int interval) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.Bar, interval);
        }

        /// <summary>
        /// The session-boundary flag is sent on both subscribe and unsubscribe.
        /// </summary>
        public static BarDescription Momentum(int interval, bool isIgnoreSessionBoundaries) {
            return new MomentumBarDescription(interval, isIgnoreSessionBoundaries);
        }

        public static BarDescription Months(int interval) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.MonthlyBar, interval);
        }

        /// <summary>
        /// The sub description is filled into its own request and sent as the nested underlying
        /// request when subscribing.
        /// </summary>
        public static BarDescription NLineBreak(int linesToBreak, BarDescription subDescription) {
            return new NLineBreak(linesToBreak, subDescription);
        }

        public static BarDescription Range(int interval, bool isIgnoreSessionBoundaries) {
            return new RangeBarDescription(interval, isIgnoreSessionBoundaries);
        }

        public static BarDescription Seconds(int interval) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.SecondBar, interval);
        }

        public static BarDescription Ticks(int interval) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.TickBar, interval);
        }

        public static BarDescription Volume(int volume) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.VolumeBar, volume);
        }

        public static BarDescription Weeks(int interval) {
            return new BarDescription(TORLAFEN.Data.SubscriptionType.WeeklyBar, interval);
        }

        /// <summary>
        /// Fixed at construction; only the constructor uses the private setters.
        /// </summary>
        public int Interval {
            get {
                return this._interval;
            }
            private set {
                this._interval = value;
            }
        }

        public TORLAFEN.Data.SubscriptionType SubscriptionType {
            get {
                return this._subscriptionType;
            }
            private set {
                this._subscriptionType = value;
            }
        }
    }
}
