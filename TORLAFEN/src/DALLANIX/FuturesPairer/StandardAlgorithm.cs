/*
 * Pairs a batch of fills and busts within the trading session for the batch's business day, then
 * pushes the effects forward through later sessions. Each transaction is added to or removed from
 * the session's bought or sold list, which reports the pairs it invalidates. The pairs of the next
 * session are discarded, the session is re-zipped into new pairs, and unpaired leftovers are
 * carried into each following session. All changes gather in one DataPatch.
 */
using System;
using System.Collections.Generic;
using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
    class StandardAlgorithm : Algorithm<TradingActivity>
    {
        #region Algorithm Members

        public void SetLogger(Logger logger)
        {
            Logger = logger;
        }

        public TradingActivity Preprocess(DataLoad dataLoad)
        {
            TradingActivity tradingActivity = TradingActivity.Load(dataLoad);
            return tradingActivity;
        }

		public DataPatch Pair(TradingActivity tradingActivity, TransactionBatch transactionBatch)
        {
            TradingSession currentTradingSession = tradingActivity[transactionBatch.PositionKey.BusinessDay];
            DataPatch dataPatch = new DataPatch();

            foreach (Transaction transaction in transactionBatch.Transactions)
            {
                // Zero-quantity transactions are skipped entirely.
                if (transaction.Quantity == 0)
                    continue;

                TransactionList transactionList = transaction.IsBuy ? currentTradingSession.Bought : currentTradingSession.Sold;
                IEnumerable<Pair> discardedPairs;

                if (transaction.IsBust)
                {
                    // A null result marks a bust of an unknown transaction, or a duplicate fill
                    // below; such transactions add nothing to the patch.
                    discardedPairs = transactionList.Remove(transaction);
                    if (discardedPairs != null)
                    {
                        Logger.Debug("Bust: {0}", transaction);
                        dataPatch.RemovedTransactions.Add(transaction);
                    }
                    else
                    {
                        Logger.Debug("Unknown bust: {0}", transaction);
                    }
                }
                else
                {
                    discardedPairs = transactionList.Add(transaction);
                    if (discardedPairs != null)
                    {
                        Logger.Debug("Fill: {0}", transaction);
                        dataPatch.NewTransactions.Add(transaction);
                    }
                    else
                    {
                        Logger.Debug("Duplicate fill: {0}", transaction);
                    }
                }

                if (discardedPairs != null)
                    dataPatch.DiscardedPairs.AddRange(discardedPairs);
            }

            // Later sessions are rebuilt from what stays unpaired here, so their pairs are dropped
            // before re-zipping.
            if (currentTradingSession.NextSession != null)
            {
                dataPatch.DiscardedPairs.AddRange(currentTradingSession.DiscardNextSessionPairs());
            }

            IEnumerable<Pair> newPairs = currentTradingSession.Zip();
            dataPatch.NewPairs.AddRange(newPairs);

            if (dataPatch.HasChanges)
            {
                Logger.Debug("New transactions: {0}, new pairs: {1}, bust: {2}, discarded pairs: {3}", dataPatch.NewTransactions.Count, dataPatch.NewPairs.Count, dataPatch.RemovedTransactions.Count, dataPatch.DiscardedPairs.Count);
                // Walks every later session in the chain and passes each session's unpaired
                // transactions to the next one's ReplacePast; for example, changes on day 1
                // rebuild day 2 from day 1's leftovers, then day 3 from day 2's.
                for (TradingSession currentSession = currentTradingSession; currentSession.NextSession != null; currentSession = currentSession.NextSession)
                {
                    TradingSession nextSession = currentSession.NextSession;
                    DataPatch result = RepairFIFO(currentSession, nextSession);
                    dataPatch.Add(result);
                }
            }
            return dataPatch;
        }

        private DataPatch RepairFIFO(TradingSession current, TradingSession next)
        {
            // The unpaired transactions are copied into a list before they are logged and handed
            // to ReplacePast.
            List<Transaction> unpairedTransactions = new List<Transaction>(current.UnpairedTransactions);

			Logger.Debug("Move unpaired transactions to the next session {1}: {0}, unpaired qty: {2}, full qty: {3}",
                unpairedTransactions.Count, next.PositionKey.BusinessDay,
                unpairedTransactions.Sum(x => x.UnpairedQty), unpairedTransactions.Sum(x => x.AbsoluteQuantity));

            return next.ReplacePast(unpairedTransactions);
        }

        /// <summary>
        /// Writes to the console until SetLogger replaces it.
        /// </summary>
        private Logger Logger = new ConsoleLogger();

        #endregion
    }
}
