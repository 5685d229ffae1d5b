/*
 * Holds the allocation-block types. AllocationBlock holds a rule and a list of AllocationPair
 * entries, each an account, weight and child order ID. RootABOrder is an ID-cached order with a
 * rule. ChildABOrder is a cached child of its root order. The Desc types and
 * UserAllocationBlockList hold a user's blocks and their items.
 */
using System;
using System.Collections.Generic;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	public class AllocationPair
	{
		[Tag(1)]
		public int AccountID;
					
		[Tag(2)]
		public int Weight;
					
		[Tag(3)]
		public int ChildOrderID;
	}
}
namespace TORLAFEN.Data
{
	public class AllocationBlock
	{
		[Tag(1)]
		public int OrderID;
					
		[Tag(2)]
		public AllocationRule AllocationRule;
					
		[Tag(3)]
		public string Name;
					
		[Tag(4)]
		public List<AllocationPair> AllocationMap;
		/// <summary>
		/// Checks whether the allocation rule is a Post Allocation
		/// </summary>
		public bool IsPostAllocation
		{
			get
			{
				// True for PostAllocation and PostAllocationAPS. RootABOrder.IsPostAllocated
				// applies the same test to its Rule.
				return AllocationRule == AllocationRule.PostAllocation || AllocationRule ==  AllocationRule.PostAllocationAPS;
			}
		}
	}
}
namespace TORLAFEN.Data
{
	public class RootABOrder : IDEntity
	{
		[Tag(2)]
		public AllocationRule Rule;
					
		[Tag(3)]
		public string Name;
		/// <summary>
		/// Readable property that determines whether the rule is a Post Allocation
		/// </summary>
		public bool IsPostAllocated
		{
			get
			{
				return Rule == AllocationRule.PostAllocation ||  Rule == AllocationRule.PostAllocationAPS;
			}
		}

	}
}
namespace TORLAFEN.Data
{
	public class ChildABOrder : IDChildEntity
	{
		[Tag(2)]
		public int Weight;
					
		[Tag(3)]
		public int RootABOrderID;
	  public ChildABOrder()
	  { }

	  /// <summary>
	  /// Takes its own ID from the child order and its parent key from the root order's ID, so
	  /// ChildCache groups it under the root order.
	  /// </summary>
	  public ChildABOrder(Order RootOrder, Order ChildOrder, int Weight) 
	  {
	    this.ID = ChildOrder.ID;
	    this.RootABOrderID = RootOrder.ID;
	    this.Weight = Weight;
	  }

	  public override int ParentKey
	  {
	    get { return RootABOrderID; }
	  }
	}
}
namespace TORLAFEN.Data
{
	public class AllocationBlockItemDesc
	{
		[Tag(1)]
		public int AccountId;
					
		[Tag(2)]
		public int Weight;
					
		[Tag(3)]
		public int Index;

		public int AllocationBlockId;
	}
}
namespace TORLAFEN.Data
{
	public class AllocationBlockDesc
	{
		[Tag(1)]
		public AllocationRule AllocationRule;
					
		[Tag(2)]
		public string Name;

		public int Id;

		public int UserId;

		/// <summary>
		/// Starts as an empty list, so items can be added without a null check.
		/// </summary>
		[Tag(3)]
		public List<AllocationBlockItemDesc> AllocationMap = new List<AllocationBlockItemDesc>();
	}
}
namespace TORLAFEN.Data
{
  public class UserAllocationBlockList
  {
		
		[Tag(1)]
		public int UserId;
					
		[Tag(2)]
		public List<AllocationBlockDesc> Items;

	}
}
