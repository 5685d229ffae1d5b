/*
 * Two ways to turn incoming fills into positions kept in a DetailedPositionList for one contract.
 * BasicPairing adds each fill to the contract's open position, opens a new one when none exists,
 * and puts any fills returned by AddDetailedFill into a fresh position. UbixPairing records each
 * fill by ID, hands the fills to a PositionPairer and rebuilds positions from the patches sent
 * back to ApplyDataPatch: one position per new pair, plus an open position holding the unpaired
 * quantity. UbixPairing returns the Changed list that ApplyDataPatch fills; it sets that list to
 * null when pairs are discarded, transactions are removed or the open position nets to zero.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TORLAFEN.API.Bases;
using TORLAFEN.API.FuturesPairer;
using DALLANIX.FuturesPairer;

namespace TORLAFEN.API
{
    class PairingMethodBase
    {
        protected readonly Contract Contract;
        protected readonly DetailedPositionList Container;

        protected Account Account
        {
            get { return Container.Account; }
        }

        protected PairingMethodBase(DetailedPositionList Container, Contract Contract)
        {
            this.Container = Container;
            this.Contract = Contract;
        }

        /// <summary>
        /// Creates a position for the contract's PositionContract and appends it to that contract's
        /// list, creating the list on first use. It then records the position in OpenPositions
        /// under the same contract.
        /// </summary>
        protected Position OpenPosition()
        {
            var p = new Position(Account, Contract.PositionContract, true);
            var pl = Container[p.Contract];
            if (pl == null)
            {
                pl = new PositionList();
                Container.Add(p.Contract, pl);
            }
            pl.Add(p);
            Container.OpenPositions.Update(p.Contract, p);
            return p;
        }
    }

    class BasicPairing : PairingMethodBase, PairingMethod
    {
        public BasicPairing(DetailedPositionList Container, Contract Contract)
            : base(Container, Contract)
        {
        }

        public PositionList AddFills(IEnumerable<PositionFill> fills)
        {
            var r = new PositionList();

            var c = Contract.PositionContract;
            foreach (var f in fills)
            {
                // Zero-quantity fills are skipped before any position is opened.
                if (f.Quantity == 0)
                {
                    continue;
                }

                var p = Container.OpenPositions[c];
                if (p == null)
                {
                    p = OpenPosition();
                }

                // A fill carried over from a previous position moves the cutoff to that position's
                // timestamp. A fill with a source fill that is not after the cutoff is dropped, so
                // it is neither added nor reported.
                if (f.SourcePreviousPosition != null)
                {
                    p.CutOff = f.SourcePreviousPosition.TimeStamp;
                }
                else if (f.SourceFill != null)
                {
                    if (!p.IsAfterCutOff(f.SourceFill)) continue;
                }

                r.Add(p);

                var fs = p.AddDetailedFill(f);
                // Once net volume reaches zero, the position stays in the contract list but is no
                // longer the open one, so the next fill opens a new position.
                if (p.Net.Volume == 0)
                {
                    Container.OpenPositions.Remove(c);
                }

                // Any fills returned by AddDetailedFill go into a newly opened position, which is
                // also reported.
                if (fs.Count > 0)
                {
                    p = OpenPosition();
                    p.AddFills(fs);
                    r.Add(p);
                }
            }
            return r;
        }
    }

    class UbixPairing : PairingMethodBase, PairingMethod
    {
        /// <summary>
        /// Maps each fill ID to its PositionFill so that transactions from the pairer, looked up by
        /// the same ID, can recover their SourceFill.
        /// </summary>
        private readonly Dictionary<int, PositionFill> BackwardMapping = new Dictionary<int, PositionFill>();


        private readonly PositionPairer Pairer;
        /// <summary>
        /// Collects the positions changed during one AddFills call; ApplyDataPatch adds to it and
        /// may set it to null.
        /// </summary>
        private PositionList Changed;

        public UbixPairing(DetailedPositionList Container, Contract Contract)
            : base(Container, Contract)
        {
            Pairer = new PositionPairer(Contract, ApplyDataPatch);
        }
        private void ApplyDataPatch(DALLANIX.FuturesPairer.DataPatch patch)
        {
            var ps = Container[Contract];
            if (ps == null)
            {
                ps = new PositionList();
                Container.Add(Contract, ps);
            }


            var newTransDict = new Dictionary<int, Transaction>();
            
            // apply patch
            if (patch.DiscardedPairs.Count > 0)
            {
                // Positions are looked up by their Pair. The buy and sell transactions of each
                // discarded pair are gathered so that their quantity can go back to the open
                // position.
                var discardedPairs = ps.Filter(x => x.Pair != null).ToDictionary(x => x.Pair);
                foreach (var discardedPair in patch.DiscardedPairs)
                {
                    Position x;
                    if (discardedPairs.TryGetValue(discardedPair, out x))
                    {
                        ps.Remove(x);
                        newTransDict[discardedPair.BuyTransactionId] = discardedPair.BuyTransaction;
                        newTransDict[discardedPair.SellTransactionId] = discardedPair.SellTransaction;
                    }
                }
            }

            // Each new pair becomes a position with a buy fill of +Quantity and a sell fill of
            // -Quantity, each linked to the source fill of its transaction. The mapping lookup
            // throws KeyNotFoundException for an ID that was never passed to AddFills.
            foreach (var np in patch.NewPairs)
            {
                var p = new Position(Account, Contract, true);
                p.Pair = np;
                p.AddFill(new PositionFill((int)np.Quantity, BackwardMapping[np.BuyTransactionId].SourceFill, np.BuyTransaction), false);
                p.AddFill(new PositionFill(-(int)np.Quantity, BackwardMapping[np.SellTransactionId].SourceFill, np.SellTransaction), false);
                ps.Add(p);
                Changed.Add(p);
            }

            var op = Container.OpenPositions[Contract];
            if (op != null)
            {
                if (patch.RemovedTransactions.Count > 0)
                {
                    op.Fills.RemoveAll(x => patch.RemovedTransactions.Find(t => t.Id == x.ID) != null);
                }
                // Transactions from discarded pairs that already have a fill in the open position
                // are dropped from newTransDict, so they are not added twice.
                foreach (var x in op.Fills)
                {
                    newTransDict.Remove(x.ID);
                }
            }

            // Appends to the patch's own list, so the freed transactions are also visible to
            // anything that reads the patch afterward.
            patch.NewTransactions.AddRange(newTransDict.Values);
            
            if (patch.NewTransactions.Count > 0)
            {
                foreach (var newTrans in patch.NewTransactions)
                {
                    //not pair or hide
                    if (newTrans.UnpairedQty != 0)
                    {
                        if (op == null)
                        {
                            op = OpenPosition();
                        }

                        op.AddFill(new PositionFill((int)newTrans.UnpairedQtySigned, BackwardMapping[newTrans.Id].SourceFill, newTrans), false);
                    }
                }
                if (op != null)
                {
                    Changed.Add(op);
                }
            }
            //shuffle pairs
            if (patch.NewPairs.Count > 0 || patch.DiscardedPairs.Count > 0)
            {
                var shuffled = false;
                //rebalance pairs
                if (op != null)
                {
                    // Fills whose size no longer matches their transaction's unpaired quantity are
                    // resized. Example: for a fill of +5 whose transaction now has 2 unpaired,
                    // target is 2 and newdiff is 2 - 5 = -3, so the fill becomes 2 and the
                    // position is adjusted by -3 at the transaction price.
                    foreach (var f in op.Fills)
                    {
                        if (f.AbsQuantity != f.Transaction.UnpairedQty)
                        {
                            var diff = f.Quantity;
                            var target = f.Transaction.UnpairedQtySigned;
                            var newdiff = (int)(target - diff);
                            f.AdjustQty((int)target);
                            op.AdjustQty(f.Transaction.IsBuy, newdiff, (double)f.Transaction.Price, f.SourceFill);
                            shuffled = true;
                        }
                    }
                }
                if (shuffled)
                {
                    // Fills resized to zero are removed. If the open position now nets to zero, it
                    // is removed from both the open map and the contract list, and Changed is
                    // cleared.
                    op.Fills.RemoveAll(x => x.Quantity == 0);
                    // When the patch had new transactions, op was already added to Changed above,
                    // so it is added here only in the other case.
                    if (patch.NewTransactions.Count == 0)
                    {
                        Changed.Add(op);
                    }

                    if (op.Net.Volume == 0)
                    {
                        Changed = null;
                        Container.OpenPositions.Remove(op.Contract);
                        ps.Remove(op);
                    }
                }

            }

            //clear changed
            if (patch.DiscardedPairs.Count > 0 || patch.RemovedTransactions.Count > 0)
            {
                Changed = null;
            }
        }

        public PositionList AddFills(IEnumerable<PositionFill> fills)
        {
            // Changed must be a fresh list before Process runs, since ApplyDataPatch adds to it
            // while these fills are processed.
            Changed = new PositionList();

            foreach (var f in fills)
            {
                // Fills are recorded by ID before Process so that ApplyDataPatch can resolve each
                // transaction's source fill; a repeated ID overwrites the earlier fill.
                BackwardMapping[f.ID] = f;
            }
            Pairer.Process(fills);
            return Changed;
        }
    }
}
