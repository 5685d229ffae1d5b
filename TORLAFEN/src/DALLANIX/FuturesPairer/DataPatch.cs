/*
 * Collects the outcome of pairing for one account and contract: pairs and transactions to drop or
 * add, plus a cost basis and a purchase-and-sales difference split into swept and unswept parts.
 * Patches merge list by list, and HasChanges reports whether any of the four lists is non-empty.
 */
using System.Collections.Generic;
using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	class DataPatch
	{
		public PurchaseAndSalesDifference PurchaseAndSalesDifference;
		public CostBasis CostBasis;
		public AccountAndContract AccountAndContract;

		public readonly List<Pair>			DiscardedPairs = new List<Pair>();	// concatenation of discarded pairs
		public readonly List<Pair>			NewPairs = new List<Pair>();		// concatenation of newly-created pairs
		public readonly List<Transaction>	RemovedTransactions = new List<Transaction>();
		public readonly List<Transaction>	NewTransactions = new List<Transaction>();

		public bool HasChanges
		{
			get
			{
				return DiscardedPairs.Count > 0 || NewPairs.Count > 0 || RemovedTransactions.Count > 0  || NewTransactions.Count > 0;
			}
		}

		/// <summary>
		/// Concatenates a data patch (cost basis not included)
		/// </summary>
		/// <param name="dataPatch"></param>
		internal void Add(DataPatch dataPatch)
		{
			// Only the four lists are merged; CostBasis, AccountAndContract and
			// PurchaseAndSalesDifference of the argument are not copied, and this patch keeps its
			// own.
			DiscardedPairs.AddRange(dataPatch.DiscardedPairs);
			NewPairs.AddRange(dataPatch.NewPairs);
			RemovedTransactions.AddRange(dataPatch.RemovedTransactions);
			NewTransactions.AddRange(dataPatch.NewTransactions);
		}
	}

	struct PurchaseAndSalesDifference
	{
		public decimal Swept;
		public decimal Unswept;

		public double Total
		{
			// Sums in decimal first and converts once, so 0.1 swept plus 0.2 unswept is exactly
			// 0.3 before becoming a double.
			get { return (double)(Swept + Unswept); }
		}


		public PurchaseAndSalesDifference Add(PurchaseAndSalesDifference another)
		{
			return new PurchaseAndSalesDifference
				{
					Swept = Swept + another.Swept,
					Unswept = Unswept + another.Unswept
				};
		}
	}
}
