/*
 * Keeps one side's transactions for a business day, sorted by an injected comparer. Inserting or
 * removing at position i drops the pairs held by transactions from i onward whose latest date is
 * on or after this day, since those pairings depend on the order. Zip walks two lists in order and
 * pairs their unpaired quantities greedily. Discard helpers return the dropped pairs so that
 * callers can account for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TORLAFEN;
namespace DALLANIX.FuturesPairer
{
    internal class TransactionList : IEnumerable<Transaction>, IEquatable<TransactionList>
    {
        private readonly List<Transaction> List = new List<Transaction>();
        private readonly IComparer<Transaction> Comparer;
        private readonly DateTime BusinessDay;

        public TransactionList(DateTime businessDay, IComparer<Transaction> comparer)
        {
            BusinessDay = businessDay;
            Comparer = comparer;
        }

        public TransactionList(DateTime businessDay, IComparer<Transaction> comparer, IEnumerable<Transaction> transactions)
            : this(businessDay, comparer)
        {
            AddRange(transactions);
        }

        private int BinarySearch(Transaction transaction)
        {
            // List.BinarySearch returns the index of an equal element, or the bitwise complement
            // of the insertion point when none compares equal.
            int index = List.BinarySearch(transaction, Comparer);
            return index;
        }

        private List<Pair> DiscardPairs(int indx)
        {
            // With indx equal to Count there are no later transactions, so an empty list is
            // returned. The check keeps pairs whose latest date falls before this list's day.
            List<Pair> pairsToDiscard = indx < List.Count ? List.Skip(indx).SelectMany(transaction => transaction.DiscardPairs(pair => BusinessDay <= pair.LatestBusinessDate)).ToList() : new List<Pair>();
            return pairsToDiscard;
        }

        /// <summary>
        /// Adds transaction, throwing off pairings if necessary.
        /// </summary>
        /// <param name="transaction">The transaction that is being added.</param>
        /// <returns>A list of pair records that include pairs with later dates.  These are records that are generated because a transaction earlier in the list is added after the transaction was already used in a pairing.</returns>
        public List<Pair> Add(Transaction transaction)
        {
            int index = BinarySearch(transaction);
            if (index < 0)
            {
                // The complement recovers the insertion point; a result of -3 gives index 2.
                index = ~index;
                // Discarding runs before the insert, so only the transactions already at or after
                // the slot lose their pairs.
                List<Pair> pairsToDiscard = DiscardPairs(index);
                List.Insert(index, transaction);
                return pairsToDiscard;
            }
            // Null, not an empty list, signals a transaction that the comparer already finds
            // present; ReplacePast filters these out with NotNull.
            return null; // we already contain the transaction
        }

        /// <summary>
        /// Removes transaction from the list.
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns>A list of pair records that include pairs with later dates.  These are records that are generated because a transaction earlier in the list is removed.</returns>
        public List<Pair> Remove(Transaction transaction)
        {
            int index = BinarySearch(transaction);
            if (index < 0)
                index = List.IndexOf(transaction);
            if (index < 0) //we are hoping to remove it, if it's already gone, then this is null as well.
                return null;
            // The discard starts at the transaction being removed, so its own qualifying pairs are
            // returned as well.
            List<Pair> pairsToDiscard = DiscardPairs(index);
            List.RemoveAt(index);
            return pairsToDiscard;
        }

        public IEnumerable<Pair> Zip(TransactionList opposite)
        {
            var results = EnumerableExt.Zip(List, opposite.List, (left, right) =>
                {
                    // When the left is exhausted, the flags ask to move past it, and past the
                    // right too if the right is exhausted.
                    if (left.UnpairedQty == 0)
                        return new ZipResult<Pair>()
                        {
                            Result = null,
                            ShiftLeft = true,
                            ShiftRight = (right.UnpairedQty == 0),
                        };

                    if (right.UnpairedQty == 0)
                        return new ZipResult<Pair>
                        {
                            Result = null,
                            ShiftLeft = false,
                            ShiftRight = true
                        };

                    // The flags below are read after PairWith, so they reflect the quantities left
                    // once this pair has been made.
                    Pair pair = left.PairWith(right);

                    return new ZipResult<Pair>()
                    {
                        Result = pair,
                        ShiftLeft = (left.UnpairedQty == 0),
                        ShiftRight = (right.UnpairedQty == 0)
                    };
                }
            );
            return results;
        }

        /// <summary>
        /// The transactions that have an outstanding balance.
        /// </summary>
        public IEnumerable<Transaction> UnpairedTransactions
        {
            get
            {
                // Yields in reverse list order and lazily, so it reflects the list as it stands
                // when enumerated.
                for (int i = List.Count - 1; i >= 0; i--)
                {
                    var transaction = List[i];
                    if (transaction.UnpairedQty != 0)
                        yield return transaction;
                }
            }
        }

        /// <summary>
        /// An iterator: nothing is removed until it is enumerated. Scanning from the end, it stops
        /// at the first transaction that is not from an earlier day, so only a trailing run of
        /// earlier-day transactions is removed.
        /// </summary>
        internal IEnumerable<Pair> RemovePastSessionTransactions()
        {
            for (int i = List.Count - 1; i >= 0; i--)
            {
                var transaction = List[i];
                if (transaction.BusinessDay < BusinessDay)
                {
                    List.RemoveAt(i);
                    // Discards only pairs that cross between an earlier day and this list's day on
                    // the opposite side.
                    foreach (var pair in transaction.DiscardPairs(x => (x.SellTransaction.BusinessDay < BusinessDay && x.BuyTransaction.BusinessDay == BusinessDay) || (x.BuyTransaction.BusinessDay < BusinessDay && x.SellTransaction.BusinessDay == BusinessDay)))
                        yield return pair;
                }
                else
                    break;
            }
        }

        internal List<Pair> DiscardNextSessionPairs()
        {
            var discards = new List<Pair>();
            for (int i = List.Count - 1; 0 <= i; i--)
            {
                var transaction = List[i];
                if (transaction.HasPairedWithNextSession)
                    discards.AddRange(transaction.DiscardPairs(pair => BusinessDay < pair.LatestBusinessDate));
            }
            return discards;
        }

        #region IEnumerable<Transaction> Members
        public IEnumerator<Transaction> GetEnumerator()
        {
            return List.GetEnumerator();
        }
        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return List.GetEnumerator();
        }
        #endregion

        #region IEquatable<TransactionList> Members
        public bool Equals(TransactionList other)
        {
            // The other list must not be null. Equality compares the day, the count and, position
            // by position, comparer order, side and open quantity, not object identity.
            if (BusinessDay != other.BusinessDay || List.Count != other.List.Count)
                return false;
            for (int i = 0; i < List.Count; i++)
            {
                var left = List[i];
                var right = other.List[i];
                if (Comparer.Compare(left, right) != 0 || left.IsBuy != right.IsBuy || left.UnpairedQty != right.UnpairedQty)
                    return false;
            }
            return true;
        }
        #endregion

        public int IndexOf(Transaction transaction)
        {
            int index = List.IndexOf(transaction);
            return index;
        }

        internal void AddRange(IEnumerable<Transaction> fromPrevSession)
        {
            List.AddRange(fromPrevSession);
            // The whole list is re-sorted after appending; List.Sort is unstable, so items the
            // comparer ties may change their relative order.
            List.Sort(Comparer);
        }
    }
}
