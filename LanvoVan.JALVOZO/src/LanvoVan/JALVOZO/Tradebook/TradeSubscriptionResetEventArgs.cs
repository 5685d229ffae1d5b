namespace LanvoVan.JALVOZO.Tradebook
{
    using System;

    /// <summary>
    /// Typically used in event handlers to custom user collections created by TradeSubscription.
    /// For example if the TradeSubscription decides to reset the underlying LookupTables or <see cref="FillsCollection"/>
    /// instances the user collections will receive a TradeSubscriptionResetEventArgs instance indcating
    /// which internal collection was update by TradeSubscription along with the reason the update
    /// occured.
    /// </summary>
    public class TradeSubscriptionResetEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor; tells a handler which of the enum's causes led the
        /// subscription to rebuild its collections, so it can drop cached state.
        /// </summary>
        public TradeSubscriptionResetEventArgs.TradeSubscriptionResetReason ResetReason;

        /// <summary>
        /// Initializes a new <see cref="TradeSubscriptionResetEventArgs"/> instance
        /// for the given reset reason.
        /// </summary>
        /// <param name="resetReason">The reason the collections were reset.</param>
        internal TradeSubscriptionResetEventArgs(TradeSubscriptionResetEventArgs.TradeSubscriptionResetReason resetReason)
        {
            // The constructor is internal, so only this library creates these arguments and picks
            // the reason.
            ResetReason = resetReason;
        }

        /// <summary>
        /// When a filter is applied or removed the internal collections get reset to ensure
        /// that they contain the values according to the rules of the filter that has been applied.
        /// </summary>
        public enum TradeSubscriptionResetReason
        {
            /// <summary>
            /// A filter has been added.
            /// </summary>
            FilterAdded,

            /// <summary>
            /// A filter has been removed.
            /// </summary>
            FilterRemoved,

            /// <summary>
            /// The day has rolled-over.
            /// </summary>
            Rollover,

            /// <summary>
            /// Profit/Loss calculations were enabled/disabled.
            /// </summary>
            ProfitLossEnableStatusChanged,

            /// <summary>
            /// The <see cref="TradingSubscription.TrackTrades"/> property was changed.
            /// </summary>
            TrackTradesStatusChanged,

            /// <summary>
            /// The <see cref="BookConfigurator.PositionReserveEnabled"/> property was changed.
            /// </summary>
            PositionReserveStatusChanged,
        }
    }
}
