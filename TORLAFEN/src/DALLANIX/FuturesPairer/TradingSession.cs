/*
 * Holds one business day's buy and sell transactions for a position, each side kept in its own
 * sorted TransactionList. Assigning NextSession copies into the next session every transaction
 * still open or paired with a trade on or after that session's day, so later sessions contain the
 * history they depend on. ReplacePast swaps out earlier-day transactions and re-pairs the sides.
 * DiscardNextSessionPairs walks the chain forward, collecting pairs that reach past each session's
 * day.
 */
using System;
using System.Collections.Generic;
using TORLAFEN;
namespace DALLANIX.FuturesPairer
{
    internal class TradingSession
    {
        private TradingSession _NextSession = null;

        public TradingSession(PositionKey positionKey, IComparer<Transaction> comparer)
        {
            PositionKey = positionKey;
            Bought = new TransactionList(positionKey.BusinessDay, comparer);
            Sold = new TransactionList(positionKey.BusinessDay, comparer);
        }

        public TradingSession(DateTime businessDay, IComparer<Transaction> comparer, IEnumerable<Transaction> transactions)
        {
            // The account and contract come from the first transaction, so the sequence must not
            // be empty; the day comes from the group instead.
            PositionKey key = transactions.First().PositionKey;
            PositionKey = new PositionKey(key.Account, key.ContractID, businessDay);
            Bought = new TransactionList(PositionKey.BusinessDay, comparer, transactions.Filter(x => x.IsBuy));
            Sold = new TransactionList(PositionKey.BusinessDay, comparer, transactions.Filter(x => !x.IsBuy));
        }

        public TradingSession NextSession
        {
            get { return _NextSession; }
            set
            {
                _NextSession = value;
                if (_NextSession != null)
                {
                    // A buy from Monday that is fully paired with a Tuesday sell is still copied
                    // into a Tuesday session, because one of its pairs is dated on or after
                    // Tuesday.
                    Predicate<Transaction> keepTransactions = x => x.UnpairedQty != 0 || x.HasPairedWith(y => y.BusinessDay >= _NextSession.PositionKey.BusinessDay);
                    // The target's AddRange re-sorts its list after appending, so the copied
                    // transactions land in comparer order among the next session's own.
                    _NextSession.Bought.AddRange(Bought.Filter(keepTransactions));
                    _NextSession.Sold.AddRange(Sold.Filter(keepTransactions));
                }
            }
        }

        public IEnumerable<Transaction> UnpairedTransactions
        {
            get { return Bought.UnpairedTransactions.Concat(Sold.UnpairedTransactions); }
        }

        public IEnumerable<Transaction> AllTransactions
        {
            get { return Bought.Concat(Sold); }
        }

        internal IEnumerable<Pair> Zip()
        {
            // Buys form the left side and sells the right side of the zip.
            return Bought.Zip(Sold);
        }

        /// <summary>
        /// Replaces past transactions in this session, and returns the set of transactions discarded, and the pairs from the past that should be applied to the day after the prior session in order to continue to the current one.
        /// </summary>
        internal DataPatch ReplacePast(IEnumerable<Transaction> pastTransactions)
        {
            DataPatch dataPair = new DataPatch();
            // The removal iterators run lazily, only when AddRange enumerates this chain.
            // Earlier-day transactions are therefore dropped from both sides before the new past
            // transactions are inserted. Null results from Add, which mark duplicates, are
            // skipped.
            dataPair.DiscardedPairs.AddRange(Bought.RemovePastSessionTransactions().Concat(Sold.RemovePastSessionTransactions()).Concat(pastTransactions.Filter(x => x.IsBuy).SelectMany(x => Bought.Add(x).NotNull())).Concat(pastTransactions.Filter(x => !x.IsBuy).SelectMany(x => Sold.Add(x).NotNull())));
            // Zipping after every insert means the new pairs reflect the final order of both
            // sides.
            dataPair.NewPairs.AddRange(Zip());
            return dataPair;
        }

        internal List<Pair> DiscardNextSessionPairs()
        {
            List<Pair> result = Bought.DiscardNextSessionPairs().Concat(Sold.DiscardNextSessionPairs()).ToList();
            // Recurses once per later session, so the result gathers discards from here to the end
            // of the chain.
            if (NextSession != null)
                result.AddRange(NextSession.DiscardNextSessionPairs());
            return result;
        }
        public readonly PositionKey PositionKey;
        public readonly TransactionList Bought;
        public readonly TransactionList Sold;
    }
}
