/*
 * Keeps the in-memory transactions and pairs that the futures pairer reads and edits for one
 * contract. Load gives the pairer a filtered view for a position key. Apply merges each patch into
 * the local lists, adds up the purchase-and-sales difference, keeps the latest cost basis and then
 * forwards the patch to the callback given at construction. PreProcess resets those running
 * totals, and Archive drops pairs older than a trade date. The Logger in the same file discards
 * every message.
 */
using System;
using System.Collections.Generic;
using DALLANIX.FuturesPairer;

namespace TORLAFEN.API.FuturesPairer
{
    class PositionDataRepository : DataRepository
    {
        private readonly Action<DataPatch> ApplyDataPatch;

        private readonly List<Transaction> Transactions;
        private readonly List<Pair> Pairs;
        public PurchaseAndSalesDifference CurrentPurchaseAndSalesDifference = default(PurchaseAndSalesDifference);

        public CostBasis CurrentCostBasis = default(CostBasis);

        public PositionDataRepository(Action<DataPatch> ApplyDataPatch)
        {
            this.ApplyDataPatch = ApplyDataPatch;
            Transactions = new List<Transaction>();
            Pairs = new List<Pair>();

            DataLoad.PreparePairs(Transactions, Pairs);

            // Drops every pair that has neither a buy nor a sell transaction.
            Pairs.RemoveAll(x => x.SellTransaction == null && x.BuyTransaction == null);
        }

        public DataLoad Load(DALLANIX.FuturesPairer.PositionKey positionKey)
        {
            // A transaction is included if it falls on or after the key's business day, or if it
            // is earlier but still has unpaired quantity or is paired with the next session. Pairs
            // are included if their latest business date is on or after that day. For example, a
            // fully paired transaction from the day before the key, without the next-session flag,
            // is left out.
            var load = new DataLoad(positionKey,
                Transactions.Filter(x => x.BusinessDay >= positionKey.BusinessDay || x.BusinessDay < positionKey.BusinessDay && (x.UnpairedQty != 0 || x.HasPairedWithNextSession)),
                Pairs.Filter(x => x.LatestBusinessDate >= positionKey.BusinessDay));
            return load;
        }

        public void PreProcess()
        {
            CurrentPurchaseAndSalesDifference = default(PurchaseAndSalesDifference);
            CurrentCostBasis = default(CostBasis);
        }

        public void Apply(DataPatch dataPatch)
        {
            CurrentPurchaseAndSalesDifference = CurrentPurchaseAndSalesDifference.Add(dataPatch.PurchaseAndSalesDifference);
            CurrentCostBasis = dataPatch.CostBasis;

            // The totals are updated first, so a patch whose first new transaction has zero
            // quantity still counts toward them but changes no list and is not forwarded.
            if (dataPatch.NewTransactions.Count > 0 && dataPatch.NewTransactions[0].Quantity == 0)
            {
                return;
            }
            // apply patch
            if (dataPatch.DiscardedPairs.Count > 0)
            {
                var discardedPairs = dataPatch.DiscardedPairs.ToDictionary(x => x);
                Pairs.RemoveAll(x => discardedPairs.ContainsKey(x));
            }
            if (dataPatch.RemovedTransactions.Count > 0)
            {
                // Removed transactions are matched by Id, not by reference.
                var removedTrans = dataPatch.RemovedTransactions.ToDictionary(x => x.Id);
                Transactions.RemoveAll(x => removedTrans.ContainsKey(x.Id));
            }
            Transactions.AddRange(dataPatch.NewTransactions);
            Pairs.AddRange(dataPatch.NewPairs);
            // The callback runs after the local lists already reflect the patch.
            ApplyDataPatch(dataPatch);
        }

        public DateTime GetLastSweepBusinessDate(Transaction transaction)
        {
            return DateTime.MinValue;
        }

        public decimal GetCurrencyRate(int contractID)
        {
            return 1.0m;
        }

        internal double GetRealizedPnL(DateTime businessDay)
        {
            // Sums PurchaseAndSale as a double over pairs whose latest business date is on or
            // after the given day; when no pair matches, the result is 0.
            var ps = Pairs.Filter(x => businessDay <= x.LatestBusinessDate).ToList();
            return ps.Count > 0 ? ps.Sum(x => (double)x.PurchaseAndSale) : 0;
        }

        internal IEnumerable<Transaction> Archive(DateTime tradeDate)
        {
            // Walks backward so that RemoveAt does not shift the indexes still to be visited; each
            // pair dated before tradeDate is archived, then removed.
            for (var i = Pairs.Count - 1; i >= 0; i--)
            {
                var p = Pairs[i];
                if (p.LatestBusinessDate >= tradeDate)
                    continue;
                p.Archive();
                Pairs.RemoveAt(i);
            }

            // Drops transactions whose hidden paired quantity equals their whole quantity, and
            // returns the live list itself rather than a copy.
            Transactions.RemoveAll(x => x.HiddenPairedQty == x.Quantity);
            return Transactions;
        }
    }

    /// <summary>
    /// Meets the pairer's logger interface but discards every message; Stack returns null instead
    /// of a disposable scope.
    /// </summary>
    class Logger : DALLANIX.FuturesPairer.Logger
    {
        public void Error(Exception ex)
        {
        }

        public void Error(string fmt, params object[] args)
        {
        }

        public void Warn(string fmt, params object[] args)
        {
        }

        public void Info(string fmt, params object[] args)
        {
        }

        public void Debug(string fmt, params object[] args)
        {
        }

        public IDisposable Stack<T>(string property, T item)
        {
            return null;
        }
    }
}
