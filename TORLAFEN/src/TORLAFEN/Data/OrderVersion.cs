using System;
using System.ComponentModel;
using System.Xml.Serialization;

using ProtoSharp.Core;

namespace TORLAFEN.Data {
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OrderVersion : OrderChild {

		[Tag(3)]
		public int Quantity;	// Quantity for this version, larger or smaller than order total quantity, or exec quantity
		[Tag(4)]
		public OrderType Type;	// e.g. stop, limit, etc.
		[Tag(5)]
		public double Price;		// Primary price of the order
		[Tag(6)]
		public double Price2;	// Secondary price of the order
		[Tag(7)]
		public OrderFlags Flags;	// Order flags for the order version or the just filled transaction version
		[Tag(8)]
		public string Comments = string.Empty;	// The reason for the order
		[Tag(9)]
		public DateTime Start;	// Order start time
		[Tag(10)]
		public DateTime End;	// Order end time
		[Tag(11)]
		public ExecInst ExecInst;
		[Tag(12)]
		public TradingSession TradingSession;
		[Tag(13)]
		public string ExchangeOrderID;
		[Tag(14)]
		public string ProviderOrderID;
		/// <summary>
		/// Peg fields use tags 20 to 22 and bid/ask use 30 and 31; the gaps leave room without
		/// renumbering.
		/// </summary>
		[Tag(20)]
		public PegPriceType PegPriceType; // Pegging specification for part of the order that used market price for pricing, this is "bid" or "ask"
		[Tag(21)]
		public PegOffsetType PegOffsetType; // Pegging offset type: none, absolute or relative. The offset goes in Price, outside the spread should be <= 0.
		[Tag(22)]
		public PegRoundDirection PegRoundDirection; // Defines the rounding when the peg goes outside the spread: none, down or up. Ceil and floor remain just for backward compatibility.
		[Tag(30)]
		public double? BidPrice;
		[Tag(31)]
		public double? AskPrice;

		/// <summary>
		/// Create a clone of this object
		/// </summary>
		/// <returns></returns>
		public OrderVersion Clone () {
			// Shallow copy: strings are immutable, so only reference-type fields would be shared,
			// and all here are value types or strings.
			return (OrderVersion) MemberwiseClone ();
		}

	}
}
