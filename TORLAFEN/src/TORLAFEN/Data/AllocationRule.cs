using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Defines available allocation rules.
	/// </summary>
	public enum AllocationRule
	{
		/// <summary>
		/// Lowest acct, lowest price.
		/// </summary>
		LowestLowest,
		/// <summary>
		/// Lowest acct, highest price.
		/// </summary>
		LowestHighest,
		/// <summary>
		/// Lowest acct, low price.
		/// </summary>
		LowAcctLowPrice,
		/// <summary>
		/// Lowest acct, high price.
		/// </summary>
		LowAcctHighPrice,
		/// <summary>
		/// Highest acct, low price.
		/// </summary>
		HighAcctLowPrice,
		/// <summary>
		/// Highest acct, high price.
		/// </summary>
		HighAcctHighPrice,
		/// <summary>
		/// APS allocation; allocate by percentage.
		/// </summary>
		APS,
		/// <summary>
		/// Post allocation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		PostAllocation = 1000,
		/// <summary>
		/// APS allocation when combining many fills into one post allocation. (specific fill is referenced via fill index).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		PostAllocationAPS
	}
}
