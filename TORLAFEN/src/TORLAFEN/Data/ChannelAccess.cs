using System;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Representes channel access.
	/// </summary>
	[Flags]
	public enum ChannelAccess
	{
		/// <summary>
		/// No access.
		/// </summary>
		NoAccess = 0,
		/// <summary>
		/// Read access.
		/// </summary>
		Read = 1,
		/// <summary>
		/// Write access.
		/// </summary>
		Write = 2,
		/// <summary>
		/// Read&amp;Write access.
		/// </summary>
		All = Read|Write
	}
}
