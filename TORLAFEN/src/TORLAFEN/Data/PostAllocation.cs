using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Actual state of Post Allocation
	/// </summary>
	public enum PostAllocationState
	{
		/// <summary>
		/// Incomplete. Or unknown. Anyway, look like it is not complete.
		/// </summary>
		None,

		/// <summary>
		/// SomePostAllocation, but not fully
		/// </summary>
		Incomplete,

		/// <summary>
		/// "Complete" was for example, retrieved from the server.
		/// </summary>
		Complete
			
	}

	/// <summary>
	/// Result of post allocation check.
	/// </summary>
	public enum PostAllocationCheckResult
	{
		/// <summary>
		/// OK is zero; every nonzero value names one distinct failure, and values are not
		/// combinable flags.
		/// </summary>
		OK = 0,
		Incomplete = 1,
		QuantityNotMatched = 2,
		PriceNotMatched = 3,
		InvalidAllocationBlock = 4,
		InvalidDistribution = 5,
		InvalidAccount = 6,
		TooLate = 7,
		OrderShouldBeComplete = 8,
		InvalidAccountTypes = 9,
		InvalidAPSAccount = 10
	}

	/// <summary>
	/// Post allocation permission.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum PostAllocationPermission
	{
		/// <summary>
		/// None is zero, the value of an unset permission.
		/// </summary>
		None = 0,
		InternalOnly = 1,
		Full = 2
	}
}
