using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Defines option types.
	/// </summary>
	public enum SymbolLookupCriteriaOptionType
	{
		/// <summary>
		/// All option types.
		/// </summary>
		All = 0,
		/// <summary>
		/// Put options.
		/// </summary>
		Put = 1,
		/// <summary>
		/// Call options.
		/// </summary>
		Call = 2
	}

	/// <summary>
	/// Defines racks with respect to lock state
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum SymbolLookupCriteriaLockingType
	{
		/// <summary>
		/// All racks (locked and unlocked)
		/// </summary>
		All = 0,
		/// <summary>
		/// Only locked racks
		/// </summary>
		LockedOnly = 1,
		/// <summary>
		/// Only unlocked racks
		/// </summary>
		UnlockedOnly = 2
	}
}
