/*
 * Serializable fill record used for pairing. Comparer treats two transactions as equal when their
 * FillID values match, whatever their other fields hold, so sets or Distinct calls that use it
 * keep one entry per fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoSharp.Core;

namespace TORLAFEN.Data.Pairer
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Transaction
	{
		[Tag(1)]
		public int FillID;

		[Tag(2)]
		public int AccountID;

		[Tag(3)]
		public int ContractID;

		[Tag(4)]
		public int Quantity;

		[Tag(5)]
		public DateTime Timestamp;

		[Tag(6)]
		public DateTime TradeDate;

		[Tag(7)]
		public double Price;

		[Tag(8)]
		public double ContractSize;

		[Tag(9)]
		public bool Active;

		[Tag(10)]
		public int CurrencyID;

		[Tag(11)]
		public int HiddenPairedQuantity;

		[Tag(12)]
		public OrderSide OrderSide;

		[Tag(13)]
		public FillType FillType;

		public static IEqualityComparer<Transaction> Comparer = new ComparerByFillID();

		public override string ToString()
		{
			return string.Format("FillID: {0}", FillID);
		}

		private class ComparerByFillID : IEqualityComparer<Transaction>
		{
			public bool Equals(Transaction x, Transaction y)
			{
				// Both arguments must be non-null; a null argument throws NullReferenceException.
				return x.FillID == y.FillID;
			}

			public int GetHashCode(Transaction obj)
			{
				return obj.FillID;
			}
		}
	}
}
