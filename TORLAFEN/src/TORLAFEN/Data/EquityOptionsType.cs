using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Equity options type.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum EquityOptionsType
	{
		/// <summary>
		/// Standard equity option.
		/// </summary>
		Normal,
		/// <summary>
		/// 'Adjusted' equity option.
		/// </summary>
		Adjustment,
		/// <summary>
		/// 'Spinoff' equity option.
		/// </summary>
		Spinoff,
		/// <summary>
		/// 'Merger' equity option.
		/// </summary>
		Merger,
		/// <summary>
		/// 'Percentage' equity option.
		/// </summary>
		Percentage
	}
}
