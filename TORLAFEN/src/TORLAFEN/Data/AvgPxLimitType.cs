using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Average price limit type.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum AvgPxLimitType
	{
		/// <summary>
		/// Standard international average price limit.
		/// </summary>
		Standard,
		/// <summary>
		/// Average price limit as expected by some brokers in USA.
		/// </summary>
		AveragePriceLimit = 1
	}
}
