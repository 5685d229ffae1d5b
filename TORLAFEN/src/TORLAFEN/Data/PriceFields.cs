using System;
using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Flags with supported price fields that will work in datafeed layer.
	/// </summary>
	[Flags]
	public enum PriceFields
	{
		/// <summary>
		/// Last Price (trade). "t"
		/// </summary>
		LastPrice = 0x0001,

		/// <summary>
		/// Last Volume (trade volume).  "v"
		/// </summary>
		LastVol = 0x0002,

        /// <summary>
        /// Last Date Time (Date and time of the last price.)  "B"
        /// </summary>
        LastDateTime = 0x0004,

		/// <summary>
		/// Total Volume (all volume for the trading day). "a"
		/// </summary>
		TotalVol = 0x0008,

		/// <summary>
		/// Ask Price (Offer). "o"
		/// </summary>
		AskPrice = 0x0010,

		/// <summary>
		/// Ask Volume (Size or Depth). "p"
		/// </summary>
		AskVol = 0x0020,

		/// <summary>
		/// Bid Price. "b"
		/// </summary>
		BidPrice = 0x0040,

		/// <summary>
		/// Bid Volume (size or depth). "c"
		/// </summary>
		BidVol = 0x0080,

		/// <summary>
		/// Open Price  (first trade of trading day).  "d"
		/// </summary>
		OpenPrice = 0x0100,

		/// <summary>
		/// High Price (highest trade of trading day).  "h"
		/// </summary>
		HighPrice = 0x0200,

		/// <summary>
		/// Low Price (lowest trade of trading day). "l"
		/// </summary>
		LowPrice = 0x0400,

		/// <summary>
		/// Old Price (closed price from the previous trading day).  "j"
		/// </summary>
		OldPrice = 0x0800,

		/// <summary>
		/// Net Change (the difference between the current last price and the closed price). "r"
		/// </summary>
		Change = 0x1000,

		/// <summary>
		/// Percent Change (the current change to the closed price). "s"
		/// </summary>
		ChangePercent = 0x2000,

		/// <summary>
		/// Settlement Price (Used to value positions when the market is closed). "e"
		/// </summary>
		Settlement = 0x4000,

		/// <summary>
		/// Open Interest.   "i"
		/// </summary>
		OpenInterest = 0x8000,

		/// <summary>
		/// Vega. "f"
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        Vega = 0x20000,

		/// <summary>
		/// Theta. "g"
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        Theta = 0x40000,

		/// <summary>
		/// Gamma. "k"
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        Gamma = 0x80000,

		/// <summary>
		/// Delta. "y"
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        Delta = 0x100000,

		/// <summary>
		/// Implied Volatility. "Z"
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        ImpliedVolatility = 0x200000,

        /// <summary>
        /// Bit 0x400000. The named fields OR to 0x7EFFFF: bit 0x10000 between OpenInterest and Vega
        /// and bit 0x800000 are unassigned, yet both lie inside All (0xFFFFFF). So a mask built
        /// from the named fields never equals All, and a field above 0x800000 would fall outside
        /// All unless All is widened.
        /// </summary>
        CumLastVol = 0x400000,
        None = 0,

		/// <summary>
		/// Can used in IDataFeed.Prefs to subscribe on any available price fields
		/// </summary>
        All = 0xFFFFFF,

	}
}
