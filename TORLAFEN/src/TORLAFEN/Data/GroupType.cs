using System;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Represents a group type.
	/// </summary>
	[Flags]
	public enum GroupType
	{
		/// <summary>
		/// None of group types.
		/// </summary>
		None = 0,
        /// <summary>
        /// All of group types.
        /// </summary>
        All         = 0x0F,
        /// <summary>
        /// Ticks.
        /// </summary>
        Ticks       = 0x01,
        /// <summary>
        /// Bars.
        /// </summary>
        Bars        = 0x0E,

        /// <summary>
        /// Tick based (second based bars).
        /// </summary>
        TickBased   = 0x02,
        /// <summary>
        /// Intra-day (minute based bars).
        /// </summary>
        IntraDay    = 0x04,
        /// <summary>
        /// Day based.
        /// </summary>
        DayBased    = 0x08,

        /// <summary>
        /// Aggregated (from server).
        /// </summary>
        Aggregated  = 0x10
	}
}
