using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Represents an expiration type.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum ExpirationType
	{
		/// <summary>
		/// Standard beginning of week expiration.
		/// </summary>
		Standard,
		/// <summary>
		/// First week of month.
		/// </summary>
		Week1,
		/// <summary>
		/// Second week of month.
		/// </summary>
		Week2,
		/// <summary>
		/// Third week of month.
		/// </summary>
		Week3,
		/// <summary>
		/// Fourth week of month
		/// </summary>
		Week4,
		/// <summary>
		/// Fifth week of month
		/// </summary>
		Week5,
		/// <summary>
		/// Wednesday of Mid-month week
		/// </summary>
		WednesdayMidMonth,
		/// <summary>
		/// Friday-Thursday week containing the last day of a standard quarter month of the contract year.
		/// </summary>
		Quarterly,
		/// <summary>
		/// Friday-Thursday week containing the last day of the contract month.
		/// </summary>
		EndOfMonth
	}
}
