/*
 * Represents one fill with a signed quantity: positive means a buy and anything else a sell. It
 * tracks how much of the fill is paired. Live pairs sit in a private list that Pair and DataLoad
 * update through PairWith, AssignPair and Unpair, and quantity from archived pairs lives in
 * HiddenPairedQty. UnpairedQty and the paired queries read only pairs not marked discarded. The
 * price can be swapped temporarily with StorePrice and RestorePrice.
 */
using System;
using System.Collections.Generic;

using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	sealed class Transaction
	{
		public long HiddenPairedQty { get; internal set; }

		/// <summary>
		/// Only Id and IsBust are set; every other field keeps its default, such as quantity 0 and
		/// price 0.
		/// </summary>
		public static Transaction CreateBustTransaction(int id)
		{
			return new Transaction(id);
		}

		readonly List<Pair> Pairs = new List<Pair>(1);
		readonly DateTime mdatBusinessDay;
		readonly DateTime mdatFillDateTime;
		readonly decimal mdContractSize;
		decimal mdPrice;
		decimal mdBackupPrice;
		readonly int meCurrencyID;
		readonly int miAccountId;
		readonly int miId;
		readonly int miOrderId;
		readonly long mlQuantity;
		readonly int miContractId;
		readonly bool mbIsBust;

		private Transaction(int id)
		{
			miId = id;
			mbIsBust = true;
		}

		/// <summary>
		/// Copies take HiddenPairedQty from the original but start with an empty pair list. The
		/// original's current Price becomes both the price and the backup.
		/// </summary>
		private Transaction(Transaction original, bool bust) : this(original, bust, original.HiddenPairedQty)
		{
		}

		private Transaction(Transaction original, bool bust, long hiddenPairedQty)
			: this(
					original.Id,
					original.AccountId,
					original.OrderId,
					original.ExecutionDateTime,
					original.ContractId,
					original.Quantity,
					original.Price,
					original.BusinessDay,
					original.ContractSize,
					original.CurrencyID,
					hiddenPairedQty)
		{
			mbIsBust = bust;
		}

		public Transaction(int iId,
		                   int iAccountId,
		                   int iOrderId,
		                   DateTime datTradeDate,
		                   int iContract, // same as iContractId
		                   long lQuantity,
		                   decimal dPrice,
		                   DateTime datBusinessDay,
		                   decimal dContractSize,
		                   int eCurrencyID)
			: this(iId, iAccountId, iOrderId, datTradeDate, iContract, lQuantity, dPrice, datBusinessDay, dContractSize, eCurrencyID, 0) { }

		public Transaction(int iId,
		                   int iAccountId,
		                   int iOrderId,
		                   DateTime datTradeDate,
		                   int iContractId,
		                   long lQuantity,
		                   decimal dPrice,
		                   DateTime datBusinessDay,
		                   decimal dContractSize,
		                   int eCurrencyID,
		                   long hiddenPairedQty)
		{
			miAccountId = iAccountId;
			miOrderId = iOrderId;
			mdatFillDateTime = datTradeDate;
			miContractId = iContractId;
			mlQuantity = lQuantity;
			mdPrice = dPrice;
			mdBackupPrice = dPrice;
			miId = iId;
			mdContractSize = dContractSize;
			// Only the date part is kept, so BusinessDay compares by day, and IsSameSession relies
			// on this.
			mdatBusinessDay = datBusinessDay.Date;
			meCurrencyID = eCurrencyID;
			mbIsBust = false;
			HiddenPairedQty = hiddenPairedQty;
		}

		/// <summary>
		/// The quantity not paired absolutely. Derived 
		/// </summary>
		public long UnpairedQty
		{
			get
			{
				long allPairedQty = ActivePairs.Sum(x => x.Quantity);
				// Works on the absolute quantity: -10 with 3 actively paired and 2 hidden gives 10
				// - 3 - 2 = 5, and UnpairedQtySigned then gives -5.
				return Math.Abs(Quantity) - (allPairedQty) - HiddenPairedQty;
			}
		}

		public long UnpairedQtySigned
		{
			get
			{
				return UnpairedQty * Math.Sign(Quantity);
			}
		}

		public bool IsBust
		{
			get { return mbIsBust; }
		}

		public PositionKey PositionKey
		{
			get
			{
				return new PositionKey(AccountId, ContractId, BusinessDay);
			}
		}

		IEnumerable<Pair> ActivePairs
		{
			get
			{
				return Pairs.Filter(x => !x.Discarded);
			}
		}

		internal bool IsSameSession(DateTime timestamp)
		{
			return timestamp.Date == BusinessDay;
		}

		#region Methods

		/// <summary>
		/// Identity is the Id alone, so a clone or bust copy equals its original.
		/// </summary>
		public override bool Equals(object obj)
		{
			Transaction trans = obj as Transaction;
			return (trans != null && Id == trans.Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		internal List<Pair> DiscardPairs(Predicate<Pair> condition)
		{
			// Discard removes each pair from Pairs through Unpair, so the matches are collected
			// into a list first rather than discarded while the pairs are being walked.
			var pairs = ActivePairs.Filter(condition).ToList();
			foreach (var pair in pairs)
			{
				pair.Discard();
			}
			return pairs;
		}

		public bool HasPairedWithNextSession
		{
			get
			{
				// True when any active pair involves a transaction on a later business day. The
				// transaction itself never matches, since its own day is not earlier than itself.
				return HasPairedWith(x => BusinessDay < x.BusinessDay);
			}
		}

		public bool HasPairedWith(Predicate<Transaction> condition)
		{
			return ActivePairs.Any(x => condition(x.BuyTransaction) || condition(x.SellTransaction));
		}

		/// <summary>
		/// Adds the pair to both lists directly, without AssignPair's duplicate check, and this
		/// transaction always becomes the buy side.
		/// </summary>
		public Pair PairWith(Transaction sold)
		{
			Pair pair = new Pair(this, sold);
			Pairs.Add(pair);
			sold.Pairs.Add(pair);
			return pair;
		}

		/// <summary>
		/// Called by a Pair when it is discarded or archived
		/// </summary>
		/// <param name="pair"></param>
		internal void Unpair(Pair pair)
		{
			Pairs.Remove(pair);
		}


		public override string ToString()
		{
			string strText = string.Format(
				"Id={0},Quantity={1},BusinessDay={2},Price={3},Datetime={4},AccountID={5},Contract={6}",
				miId,
				mlQuantity,
				BusinessDayString,
				mdPrice,
				mdatFillDateTime,
				miAccountId,
				miContractId);

			return strText;
		}

		#endregion Methods

		#region Properties

		public long AbsoluteQuantity
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return Math.Abs(Quantity);
			}
		}

		public int AccountId
		{
			[System.Diagnostics.DebuggerHidden]
			get { return miAccountId; }
		}

		public ActionType Action
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return (mlQuantity > 0) ? ActionType.Buy : ActionType.Sell;
			}
		}

		public string ActionString
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return Action.ToString();
			}
		}

		public DateTime BusinessDay
		{
			[System.Diagnostics.DebuggerHidden]
			get { return mdatBusinessDay; }
		}

		public string BusinessDayString
		{
			[System.Diagnostics.DebuggerHidden]
			get { return mdatBusinessDay.ToString("d"); }
		}

		public int ContractId
		{
			[System.Diagnostics.DebuggerHidden]
			get { return miContractId; }
		}

		public decimal ContractSize
		{
			[System.Diagnostics.DebuggerHidden]
			get { return mdContractSize; }
		}

		public int CurrencyID
		{
			[System.Diagnostics.DebuggerHidden]
			get { return meCurrencyID; }
		}

		public DateTime ExecutionDateTime
		{
			[System.Diagnostics.DebuggerHidden]
			get { return mdatFillDateTime; }
		}

		public int Id
		{
			[System.Diagnostics.DebuggerHidden]
			get { return miId; }
		}

		public bool IsBuy
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return Action == ActionType.Buy;
			}
		}

		public bool IsSell
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return Action == ActionType.Sell;
			}
		}

		public int OrderId
		{
			[System.Diagnostics.DebuggerHidden]
			get { return miOrderId; }
		}

		public decimal Price
		{
			[System.Diagnostics.DebuggerHidden]
			get { return mdPrice; }
		}

		public long Quantity
		{
			[System.Diagnostics.DebuggerHidden]
			get { return mlQuantity; }
		}

		public enum ActionType { Buy = 0, Sell }

		internal void AssignPair(Pair pair)
		{
			// Because of Pair's Equals override, a different object with the same buy and sell Ids
			// counts as already present.
			if (Pairs.IndexOf(pair) == -1) // the vast majority of time should be 'not found'
			{
				Pairs.Add(pair);
			}
		}

		public long PairedQty(Transaction another)
		{
			// Matches the pair in either direction, so calling it on the buy or on the sell gives
			// the same total.
			return PairedQty(x => (x.BuyTransactionId == Id && x.SellTransactionId == another.Id) || (x.SellTransactionId == Id && x.BuyTransactionId == another.Id));
		}

		public long PairedQty(Predicate<Pair> condition)
		{
			return ActivePairs.Filter(condition).Sum(x => x.Quantity);
		}

		public bool IsPairedWith(Transaction another)
		{
			return ActivePairs.Any(x => (x.BuyTransactionId == Id && x.SellTransactionId == another.Id) || (x.SellTransactionId == Id && x.BuyTransactionId == another.Id));
		}

		public bool IsPaired
		{
			get
			{
				// Hidden quantity counts too, so a transaction whose pairs were only archived
				// still reports as paired.
				return PairedQty(x => true) > 0 || HiddenPairedQty > 0;
			}
		}

		public Transaction CreateBust()
		{
			return new Transaction(this, true);
		}

		/// <summary>
		/// Unlike CreateBust, this overload resets HiddenPairedQty to 0 and keeps the current bust
		/// flag.
		/// </summary>
		public Transaction Clone()
		{
			return new Transaction(this, IsBust, 0);
		}
		public Transaction Clone(long hiddenPairedQty)
		{
			return new Transaction(this, IsBust, hiddenPairedQty);
		}

		#endregion Properties

		/// <summary>
		/// Only this side's list is cleared; the pairs remain in their counterpart transactions'
		/// lists.
		/// </summary>
		public void ClearPairs()
		{
			Pairs.Clear();
		}

		public void StorePrice(decimal price)
		{
			// Keeps one level of backup: after StorePrice(a) and then StorePrice(b), RestorePrice
			// returns a, not the price from construction.
			mdBackupPrice = mdPrice;
			mdPrice = price;
		}

		public decimal RestorePrice()
		{
			mdPrice = mdBackupPrice;
			return Price;
		}
	}
}
