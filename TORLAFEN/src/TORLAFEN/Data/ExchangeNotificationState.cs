namespace TORLAFEN.Data
{
    /// <summary>
    /// Trade (0) is the default, so an unset field reads as the open trade state.
    /// </summary>
    public enum ExchangeNotificationState
    {
        /// <summary>
        /// Trade state is open.
        /// </summary>
        Trade       = 0,
        /// <summary>
        /// Trade state is closed.
        /// </summary>
        EndTrade    = 1
    }
}
