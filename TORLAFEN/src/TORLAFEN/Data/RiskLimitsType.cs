using System;
using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Type of risk limits associated with some user.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum RiskLimitsType
	{
		/// <summary>
		/// No risk limits.
		/// </summary>
		None,
		/// <summary>
		/// User is 'locked', i.e. all orders would be rejected.
		/// </summary>
		Locked,
		/// <summary>
		/// User is liq-only user (can only liquidate existing positions).
		/// </summary>
		LiqOnly,
		/// <summary>
		/// Special risk limits:
		///  - Max Gross Position Valuation
		///  - Max Net Position Valuation
		///  - Max Gross Initial Margin
		///  - % Capital Max Gross Position Valuation
		///  - % Capital Max Net Position Valuation
		///  - % Capital Max Gross Initial Margin
		/// </summary>
		Special
	}
}
