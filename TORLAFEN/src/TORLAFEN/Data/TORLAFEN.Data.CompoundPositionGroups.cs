/*
 * CompoundPositionGroup is a child of an account and holds a list of CompoundLegPosition legs.
 * Each leg is a Position that adds a leg number, a ratio and previous-position fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[DebuggerStepThroughAttribute]
	public class CompoundPositionGroup : IDChildEntity
	{
		[Tag(10)]
		public int AccountID;
					
		[Tag(11)]
		public string Name;
					
		[Tag(12)]
		public CompoundType Type;
					
		[Tag(13)]
		public DateTime Timestamp;
					
		[Tag(14)]
		public DateTime CloseTimestamp;
		 
		[Tag(15)]
		public List<CompoundLegPosition> Legs;

	  public override int ParentKey
	  {
	    get { return AccountID; }
	  }

		/// <summary>
		/// Legs must match pairwise in order, and the product of the two ratio signs must be the
		/// same for every leg, so a mirrored group also matches. Ratios (1,-1) against (-1,1) give
		/// -1 and -1, so the result is true. Ratios (1,-1) against (1,1) give 1 then -1, so the
		/// result is false.
		/// </summary>
		public bool Equals(CompoundPositionGroup another)
		{
			if (Type != another.Type || Legs.Count != another.Legs.Count)
				return false;

			int Side = 0;

			for (int i = 0; i < Legs.Count; i++)
			{
				if (!Legs[i].Equals(another.Legs[i]))
					return false;

				int IdSide = Math.Sign(Legs[i].Ratio) * Math.Sign(another.Legs[i].Ratio);

				if (i == 0)
					Side = IdSide;

				else if (Side != IdSide)
					return false;
			}

			return true;
		}

		public bool Closed
		{
			[DebuggerStepThrough]
			get { return CloseTimestamp != DateTime.MinValue; }
		}
	}

	[DebuggerStepThroughAttribute]
	public class CompoundLegPosition : Position
	{
		[Tag(100)]
		public int CompoundPositionGroupID;
					
		[Tag(101)]
		public int LegNo;
					
		[Tag(102)]
		public int Ratio;
					
		[Tag(103)]
		public int PrevPosition;

		[Tag(104)]
		public double AvgPricePrev;

		internal bool Equals(CompoundLegPosition another)
		{
			return (ContractID == another.ContractID && LegNo == another.LegNo && Math.Abs(Ratio) == Math.Abs(another.Ratio));
		}

		public void  MakeFlat()
		{
			ShortPosition = LongPosition = PrevPosition = 0;
			AvgPriceLong = AvgPriceShort = AvgPricePrev = 0;
		}
	}	 
}
