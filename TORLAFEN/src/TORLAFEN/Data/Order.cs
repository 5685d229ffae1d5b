namespace TORLAFEN.Data
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Order side.
	/// </summary>
	public enum OrderSide
	{
		/// <summary>
		/// None.
		/// </summary>
		None = -1,
		/// <summary>
		/// Buy side.
		/// </summary>
		Buy,
		/// <summary>
		/// Sell side.
		/// </summary>
		Sell,
		/// <summary>
		/// Buy to cover side.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		BuyToCover,
		/// <summary>
		/// Sell short side.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		SellShort
	}

	/// <summary>
	/// Order state.
	/// </summary>
	public enum OrderState
	{
		/// <summary>
		/// None state.
		/// </summary>
		None,
		/// <summary>
		/// Order has been sent by client.
		/// </summary>
		Sent,
		/// <summary>
		/// Order is received by server and waiting for acceptance.
		/// </summary>
		Accepted,
		/// <summary>
		/// Accepted by server and waiting for an exchange acceptance.
		/// </summary>
		Held,
		/// <summary>
		/// Working state.
		/// </summary>
		Working,
		/// <summary>
		/// Completed state.
		/// </summary>
		Completed,
		/// <summary>
		/// Cancelled state.
		/// </summary>
		Cancelled,
		/// <summary>
		/// Rejected state.
		/// </summary>
		Rejected,
		/// <summary>
		/// Unknown state.
		/// </summary>
		Unknown,
        /// <summary>
        /// Suspended state (still active but need to be reactivated)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Suspended,
        Undefined = -1
	}

	/// <summary>
	/// Represents an order type.
	/// </summary>
	public enum OrderType
	{
		/// <summary>
		/// Market order.
		/// </summary>
		Market = 0,
		/// <summary>
		/// Limit order.
		/// </summary>
		Limit = 1,
		/// <summary>
		/// Stop order.
		/// </summary>
		Stop = 2,
		/// <summary>
		/// Stop Limit order.
		/// </summary>
		StopLimit = 3,
		/// <summary>
		/// Market If Touched order.
		/// </summary>
		MarketIfTouched = 4,
		/// <summary>
		/// Market to limit order.
		/// </summary>
		MarketToLimit = 5,
		/// <summary>
		/// Electronic market on open order.
		/// </summary>
		MarketOnOpen = 6,
		/// <summary>
		/// Electronic market on close order.
		/// </summary>
		MarketOnClose = 7,
		/// <summary>
		/// Pit market on open order.
		/// </summary>
		MarketOnPitOpen = 8,
		/// <summary>
		/// Pit market on close order.
		/// </summary>
		MarketOnPitClose = 9,
		/// <summary>
		/// Trailing stop loss.
		/// </summary>
		TrailingStopLoss = 10,
		/// <summary>
		/// Trailing stop limit.
		/// </summary>
		TrailingStopLimit = 11,
        /// <summary>
        /// Iceberg order.
        /// </summary>
        Iceberg = 12,
        UnDefined = -1,
	}

	/// <summary>
	/// Order flags.
	/// </summary>
	public enum OrderFlags
	{
		/// <summary>
		/// None flags.
		/// </summary>
		None = 0,
		/// <summary>
		/// GTC = Good Til Cancel flag.
		/// </summary>
		GTC  = 1,
		/// <summary>
		/// Fill or kill flag.
		/// </summary>
		FOK = 2,
		/// <summary>
		/// Immediate or cancel flag.
		/// </summary>
		IOC = 3,
		/// <summary>
		/// All or none flag.
		/// </summary>
		[Browsable(false)]
		[Obsolete("Please use TORLAFEN.Data.ExecInst.AON")]
		AON = 4	
	}
}
