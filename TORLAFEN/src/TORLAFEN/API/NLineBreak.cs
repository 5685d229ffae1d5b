/*
 * An aggregate bar description fixed to the line-break bar type; the factory passes the lines to
 * break as its interval.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;

    internal class NLineBreak : AggregateBarDescription {
        public NLineBreak(int interval, BarDescription subDescription) : base(TORLAFEN.Data.SubscriptionType.NLineBreakBar, interval, subDescription) {
        }
    }
}
