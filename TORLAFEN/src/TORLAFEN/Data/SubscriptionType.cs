using System;
using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Represents a subscription type.
	/// </summary>
	public enum SubscriptionType
	{
		/// <summary>
		/// New price update.
		/// </summary>
		Price = 0,
		/// <summary>
		/// DOM update.
		/// </summary>
		DOM = 1,
		/// <summary>
		/// New tick.
		/// </summary>
		Tick = 2,
		/// <summary>
		/// New bar.
		/// </summary>
		Bar = 3,
		/// <summary>
		/// Histogram information request.
		/// </summary>
		Histogram = 4,
		/// <summary>
		/// Tick bar.
		/// </summary>
		TickBar = 5,
		/// <summary>
		/// Volume bar.
		/// </summary>
		VolumeBar = 6,
		/// <summary>
		/// Range bar.
		/// </summary>
		RangeBar = 7,
		/// <summary>
		/// Second bar.
		/// </summary>
		SecondBar = 8,
		/// <summary>
		/// Day bar.
		/// </summary>
		DayBar = 9,
		/// <summary>
		/// Weekly bar.
		/// </summary>
		WeeklyBar = 10,
        /// <summary>
        /// Monthly bar.
        /// </summary>
        MonthlyBar = 11,
        /// <summary>
        /// Momentum bar.
        /// </summary>
        MomentumBar = 12,
        /// <summary>
        /// Deal Quote.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		DealQuote = 13,
        /// <summary>
        /// Values run 0 to 14 without gaps; DealQuote (13) is hidden from IntelliSense but still
        /// holds its number, so a new type takes 15.
        /// </summary>
        NLineBreakBar = 14
	}
}
