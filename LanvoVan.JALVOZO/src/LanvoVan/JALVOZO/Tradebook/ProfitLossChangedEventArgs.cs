using System;

namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// Class that holds all information related to profit/loss changes on a TradeSubscription object.
    /// </summary>
    public class ProfitLossChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The subscription is stored as given; no null check is made here.
        /// </summary>
        public ProfitLossChangedEventArgs(TradeSubscription subscription)
        {
            TradeSubscription = subscription;
        }

        /// <summary>
        /// Returns a reference to the TradeSubscription object whose profit/loss changed.
        /// </summary>
        public TradeSubscription TradeSubscription { get; internal set; }

    }
}
