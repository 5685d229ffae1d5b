/*
 * Holds Tag-numbered snapshot records. Position holds long and short quantities and average prices
 * for one account and contract, and CompoundLegPosition extends it. Balance holds a dated amount
 * for each account and currency, with an optional EquityBalance breakdown. CashAdjustmentAttribute
 * marks fields with a TimeLimit flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public class Position
	{
		[Tag(1)]
		public int AccountID;
					
		[Tag(2)]
		public int ContractID;
					
		[Tag(3)]
		public int LongPosition;
					
		[Tag(4)]
		public int ShortPosition;
					
		[Tag(5)]
		public double AvgPriceLong;
					
		[Tag(6)]
		public double AvgPriceShort;

		[Tag(7)]
		public DateTime Date;

		[Tag(8)]
		public DateTime Timestamp;

		[Tag(9)]
		public int LastFillID;

		[Tag(100)]
		public List<Pairer.Transaction> OpenTrades;

		/// <summary>
		/// Long minus short, for example 7 long and 3 short give 4. It is virtual, so subclasses
		/// may override it.
		/// </summary>
		public virtual int NetPosition
		{
			[DebuggerStepThrough]
			get
			{
				return LongPosition - ShortPosition;
			}
		}

		public bool IsZero
		{
			get
			{
				// Tests the sum, not the net: 5 long and 5 short make IsFlat true but IsZero
				// false.
				return (LongPosition + ShortPosition ) == 0;
			}
		}

		public bool IsFlat
		{
			get
			{
				return NetPosition == 0;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class CashAdjustmentAttribute : Attribute
	{
		public bool TimeLimit { get; set; }

		/// <summary>
		/// The flag defaults to false, so a bare [CashAdjustment] sets TimeLimit to false.
		/// </summary>
		public CashAdjustmentAttribute(bool timeLimit = false)
		{
			TimeLimit = timeLimit;
		}
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public class Balance
	{
		[Tag(1)]
		public int AccountID;
					
		[Tag(2)]
		public int CurrencyID;
					
		[Tag(3)]
		public DateTime Date;
					
		[Tag(4)]
		public int ExternalID;
					
		[Tag(5)]
		public double Amount;
					
		[Tag(6)]
		public EquityBalance EquityBalance;
					
		/// <summary>
		/// Nullable, so a missing cash figure stays distinct from zero.
		/// </summary>
		[Tag(7)]
		public double? Cash;
					
		[Tag(8)]
		public long SnapshotID;
					
		[Tag(9)]
		public string Comment;

		[Tag(10)]
		public int RelatedFillID;

		[Tag(11)]
		public int RelatedContractID;

		[Tag(12)]
		public CashChangeReason ChangeReason;
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[DebuggerStepThroughAttribute]
	public class EquityBalance
	{
		[Tag(1)]
		public double OtherSecurityBalance;

		[Tag(2)]
		public double OptionsBalance;

		[Tag(3)]
		public double MarginBalance;

		[Tag(4)]
		public double MoneyMarketBalance;

		[Tag(5)]
		public double CashBalance;

		[Tag(6)]
		public double MarginEquityPercentage;

		[Tag(7)]
		public double PendingPurchases;

		[Tag(8)]
		public double OptionsRequirements;

		[Tag(9)]
		public double CashAvalaible;

		[Tag(10)]
		public double BuyingPower;

		[Tag(11)]
		public double MarginAvailable;


		/// <summary>
		/// MemberwiseClone copies every field, and all of them are doubles, so the clone shares
		/// nothing with the original.
		/// </summary>
		public EquityBalance Clone()
		{
			return this.MemberwiseClone() as EquityBalance;
		}
	}
}
