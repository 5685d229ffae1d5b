/*
 * Message types for allocating an order's fills after execution. PostAllocationInstructions is
 * keyed by order ID and holds one instruction per contract. Each instruction carries a block of
 * weighted account pairs plus an allocation rule. CreateAllocationBlock converts a block into an
 * AllocationBlock named "PostAllocation".
 */
using System;
using System.Collections.Generic;


using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	public class ExternalAccount
	{
		[Tag (1)]
		public string Spec;

		[Tag (2)]
		public int CHID;

		[Tag (3)]
		public string FirmID;
	}

	public class PostAllocationPair
	{
		[Tag(1)]
		public int AccountID;

		[Tag(2)]
		public int Weight;

		[Tag(3)]
		public int ChildOrderID;

		[Tag(4)]
		public double AllocationPrice;

		[Tag(5)]
		public ExternalAccount ExternalAccount;
	}

	public class PostAllocationRequest
	{
		[Tag(1)]
		public int OrderID;

		[Tag(2)]
		public PostAllocationInstruction Instruction;

		[Tag(3)]
		public PostAllocationCheckResult CheckResult;
	}
	
	public class PostAllocationBlock
	{
		[Tag(1)]
		public List<PostAllocationPair> AllocationMap;

		[Tag(2)]
		public AllocationRule AllocationRule;

		public AllocationBlock CreateAllocationBlock()
		{
			// Only account, child order and weight carry over; AllocationPrice and ExternalAccount
			// are dropped.
			return new AllocationBlock
			{
				Name = "PostAllocation",
				AllocationRule = AllocationRule,

				AllocationMap = new List<AllocationPair>(
					Tools.Convert(AllocationMap, (PostAllocationPair am) =>
						new AllocationPair
						{
							AccountID = am.AccountID,
							ChildOrderID = am.ChildOrderID,
							Weight = am.Weight,
						}
				)),
			};
		}
	}

	public class PostAllocationInstruction
	{
		[Tag(1)]
		public int ContractID;

		[Tag(2)]
		public PostAllocationBlock AllocationBlock;
	}

	public class PostAllocationInstructions : IDEntity
	{
		[Tag(2)]
		public List<PostAllocationInstruction> Instructions;

		/// <summary>
		/// An alias of ID, so the entity is keyed by its order.
		/// </summary>
		public int OrderID { get { return ID; } }
	}
}
