using System.ComponentModel;

namespace TORLAFEN.Data
{
	/// <summary>
	/// Possible reasons of cash changes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum CashChangeReason
	{
		/// <summary>
		/// Unknown. For compatibility.
		/// </summary>
		[Description("Other")]
		[CashAdjustment(false)]
		Unknown,
		
		/// <summary>
		/// Initialization.
		/// </summary>
		Initialization,
		/// <summary>
		/// Transfer.
		/// </summary>
		[CashAdjustment(false)]
		[Description("Funds Received")]
		Transfer,
		/// <summary>
		/// TransferFee
		/// </summary>
		TransferFee,
		/// <summary>
		/// Commissions.
		/// </summary>
		[CashAdjustment(false)]
		Commissions,
		/// <summary>
		/// PnL.
		/// </summary>
		PnL,
		/// <summary>
		/// Rollover.
		/// </summary>
		Rollover,
		/// <summary>
		/// SettlementUpdate.
		/// </summary>
		SettlementUpdate,
		/// <summary>
		/// Adjustment.
		/// </summary>
		[CashAdjustment(true)]
		[Description("Trade Placement")]
		Adjustment,
		/// <summary>
		/// Reconcilliation.
		/// </summary>
		Reconcilliation,
		/// <summary>
		/// RevertedAdjustment.
		/// </summary>
		RevertedAdjustment,
		/// <summary>
		/// AccountTransfer.
		/// </summary>
		[CashAdjustment(false)]
		AccountTransfer		
	}
}
