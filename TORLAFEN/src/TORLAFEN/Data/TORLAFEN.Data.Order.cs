/*
 * Holds a Tag-numbered order record cached as a child of its account, and OrderChild, the abstract
 * base for records cached as children of an order. Both derive from IDChildEntity, so their static
 * helpers keep the by-ID cache and the per-parent ChildCache in step.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using ProtoSharp.Core;
using TORLAFEN.HashTools;

namespace TORLAFEN.Data
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public class Order : IDChildEntity
	{
		[Tag(2)]
		public int UserID;
					
		[Tag(3)]
		public int AccountID;
					
		[Tag(4)]
		public OrderSide Side;

		[Tag(5)]
		public int ContractID;
					
		[Tag(6)]
		public bool Pit;
					
		[Tag(7)]
		public string Comments;
					
		[Tag(8)]
		public DateTime Timestamp;
					
		[Tag(9)]
		public OrderState CurrentState;
					
		[Tag(10)]
		public int PitGroupID;
					
		[Tag(11)]
		public int RouteID;
					
		[Tag(12)]
		public bool Short;
					
		[Tag(13)]
		public string PIN;
					
		[Tag(14)]
		public Compound CustomCompound;

		[Tag(16)]
		public DealQuote DealQuote;

	    [Tag(99)]
	    public int RefOrderID;

		[Tag(100)]
		public string ExternalID;
					
		[Tag(101)]
		public int ProviderID;
					
		[Tag(102)]
		public int FailedProviderID;

	  /// <summary>
	  /// Groups orders by account, so ChildCache&lt;int, Order&gt;.GetChildren(accountID) lists an
	  /// account's orders in ID order.
	  /// </summary>
	  public override int ParentKey
	  {
	    get { return AccountID; }
	  }
	}
}
namespace TORLAFEN.Data
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public abstract class OrderChild : IDChildEntity
	{
		[Tag(2)]
		public int OrderID;

	  public override int ParentKey
	  {
	    get { return OrderID; }
	  }
	}
}
