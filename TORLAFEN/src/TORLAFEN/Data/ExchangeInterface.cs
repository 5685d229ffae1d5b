namespace TORLAFEN.Data
{
    /// <summary>
    /// Exchange Interface type.
    /// </summary>
    public enum ExchangeInterfaceType
    {
        /// <summary>
        /// Execution interface type.
        /// </summary>
        Execution = 0,
        /// <summary>
        /// Datafeed interface type.
        /// </summary>
        DataFeed
    }

    /// <summary>
    /// Exchange Interface state.
    /// </summary>
    public enum ExchangeInterfaceState
    {
        /// <summary>
        /// Unknown state.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Interface is up.
        /// </summary>
        Up,
        /// <summary>
        /// Interface is down.
        /// </summary>
        Down
    }

}
