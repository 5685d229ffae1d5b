using TORLAFEN.Data;
using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Defines account type.
	/// </summary>
	public enum AccountType
	{
		/// <summary>
		/// Customer account.
		/// </summary>
		Customer,
		/// <summary>
		/// House account.
		/// </summary>
		House,
        /// <summary>
        /// CME 106-R Account
        /// </summary>
        CME106R,
        /// <summary>
        /// Wash Account
        /// </summary>
        Wash,
        /// <summary>
        /// Giveup Account
        /// </summary>
        Giveup,
		/// <summary>
		/// Standard FX Account
		/// </summary>
		StandardFX,
		/// <summary>
		/// Mini FX  Account
		/// </summary>
		MiniFX,
		/// <summary>
		/// Stock Account. For PrecRisk only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		Equity,
		/// <summary>
		/// Universal. For PrecRisk only
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		Universal,
		Public,
		Unknown = -1
	}
}
