/*
 * Holds one position key with its own copies of the transaction and pair lists, then links them
 * together. Each pair whose buy and sell Ids both appear among the transactions gets object
 * references to them, and each of those transactions records the pair.
 */
using System.Collections.Generic;
using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	class DataLoad
	{
		public readonly PositionKey PositionKey;
		public readonly List<Pair> Pairs;
		public readonly List<Transaction> Transactions;

		public DataLoad(PositionKey positionKey, IEnumerable<Transaction> transactions, IEnumerable<Pair> pairs)
		{
			PositionKey = positionKey;
			Transactions = new List<Transaction>(transactions);
			Pairs = new List<Pair>(pairs);
			PreparePairs();
		}

		void PreparePairs()
		{
			PreparePairs(Transactions, Pairs);
		}

		public static void PreparePairs(IEnumerable<Transaction> transactions, IEnumerable<Pair> pairs)
		{
			Transaction buy;
			Transaction sell;
			Dictionary<int,Transaction> transMap = transactions.ToDictionary(x => x.Id);
			foreach (var pair in pairs)
			{
				// A pair naming an Id that is not in the list is left unlinked and keeps only its
				// Ids.
				if (transMap.TryGetValue(pair.BuyTransactionId, out buy) && transMap.TryGetValue(pair.SellTransactionId, out sell))
				{
					pair.BuyTransaction = buy;
					buy.AssignPair(pair);
					pair.SellTransaction = sell;
					sell.AssignPair(pair);
				}
			}
		}
	}
}
