using System;
using System.ComponentModel;

using ProtoSharp.Core;

namespace TORLAFEN.Data {
	/// <summary>
	/// A partial fill received against an order
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Fill : OrderChild {
		/// <summary>
		/// Protobuf tags 1 and 2 are taken by OrderChild fields; tag 19 is left unused here, so
		/// keep existing numbers stable for stored data.
		/// </summary>
		[Tag(3)]
		public int Quantity;		// Quantity for this version, larger or smaller than order total quantity, or exec quantity
		[Tag(4)]
		public double Price;		// Price at which the quantity was executed
		[Tag(5)]
		public string Comments;	// The reason for this fill
		[Tag(6)]
		public bool Active;		// Is this fill still active? Cancelled executions can become inactive.
		[Tag(7)]
		public DateTime Timestamp;		// When we received this order version
		[Tag(8)]
		public string ExternalID;	// Reference from external provider
		[Tag(9)]
		public double Commission; // Broker's commission for this fill
		[Tag(10)]
		public FillType FillType; // Which type of fill - regular, rollover entry or rollover exit
		[Tag(11)]
		public int ContractID;
		[Tag(12)]
		public string ExchangeOrderID;
		[Tag(13)]
		public int ExecutionProviderID;
		[Tag(14)]
		public string ExecID;
		[Tag(15)]
		public Contract OnTheFlyContract;
		[Tag(16)]
		public int CommissionCurrencyID;
		[Tag(17)]
		public double? CurrencyRate;
		[Tag(18)]
		public double? BaseCurrencyRate;
		[Tag(20)]
		public double? BidPrice;
		[Tag(21)]
		public double? AskPrice;


		/// <summary>
		/// Create a clone of this object
		/// </summary>
		/// <returns></returns>
		public virtual Fill Clone() {
			// MemberwiseClone is shallow, so the clone shares OnTheFlyContract and the same string
			// instances with this fill.
			return (Fill)MemberwiseClone();
		}

	}
}
