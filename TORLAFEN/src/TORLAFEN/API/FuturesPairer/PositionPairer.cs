/*
 * Sends the fills of one contract through the external pairing engine, then reads back the cash
 * difference, average price, net position and realized PnL. Process groups the fills into batches:
 * first one bust batch for each inactive fill, then a single batch holding all active fills
 * converted to transactions. It calls DataRepository.PreProcess before feeding those batches to
 * the base class, and reads the results only after the last batch. Business days are worked out
 * from the contract's DayClose. InMemoryCache holds at most one item, whatever the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALLANIX.FuturesPairer;

namespace TORLAFEN.API.FuturesPairer
{
    class PositionPairer : Pairer<StandardAlgorithm, TradingActivity, SingleThreadTaskDispatcher, InMemoryCache<AccountAndContract, TradingActivity>, PositionDataRepository>
    {
        private readonly Contract Contract;

        public PositionPairer(Contract Contract, Action<DataPatch> applyDataPatch)
            : base(new NoTransactionSource(), new PositionDataRepository(applyDataPatch), new Logger())
        {
            this.Contract = Contract;
        }

        /// <summary>
        /// Times are compared in local time. A fill more than 2 seconds past DayClose counts toward
        /// the next day. For example, with DayClose at 16:00, a fill at 16:00:01 stays on the same
        /// date, while one at 16:00:03 moves to the next date.
        /// </summary>
        DateTime GetBusinessDay(DateTime dateTime)
        {
            dateTime = dateTime.ToLocalTime();

            var result = dateTime.Date;
            var tod = dateTime.TimeOfDay;
            var dayClose = Contract.BaseContract.DayClose;

            if (dayClose.Add(TimeSpan.FromSeconds(2)) < (tod))
                result = result.AddDays(1);

            return result;
        }

        public PairingResult Process(IEnumerable<PositionFill> fills)
        {
            var result = this.Process(GroupBatch(fills));
            return result;
        }

        /// <summary>
        /// PreProcess runs before any batch, and the totals are read only once every batch has been
        /// processed.
        /// </summary>
        PairingResult Process(IEnumerable<TransactionBatch> batchs)
        {
            DataRepository.PreProcess();

            foreach (var x in batchs)
                base.Process(x);

            var result = new PairingResult { CashDiff = DataRepository.CurrentPurchaseAndSalesDifference.Total, AvgPrice = (double)DataRepository.CurrentCostBasis.AvgPrice, NetPos = (int)DataRepository.CurrentCostBasis.NetPos };
            return result;
        }

        IEnumerable<TransactionBatch> GroupBatch(IEnumerable<PositionFill> fills)
        {
            // Each inactive fill becomes its own bust batch, and all of these are sent before the
            // active fills.
            foreach(var x in Tools.Filter(fills, x => !x.Active))
            {
                var busts = new List<Transaction>();
                busts.Add(Transaction.CreateBustTransaction(x.ID));
                yield return new TransactionBatch(busts);
            }

            var transactions = Tools.ToList(Tools.Convert(Tools.Filter(fills, x => x.Active), ToTransaction));
            // No batch is produced for active fills when there are none.
            if (transactions.Count > 0)
                yield return new TransactionBatch(transactions);
        }

        Transaction ToTransaction(PositionFill fill)
        {
            var qty = fill.Quantity;
            // Price and contract size are converted to decimal. The business day comes from the
            // fill timestamp, and the currency comes from the base contract.
            var result = new Transaction(fill.ID, 0 , 0, fill.Timestamp, Contract.ID, qty, (decimal)fill.Price, GetBusinessDay(fill.Timestamp), (decimal)Contract.ContractSize, Contract.BaseContract.Currency.ID);
            return result;
        }

        public double RealizedPnL
        {
            get
            {
                // PnL is reported for the business day that contains the current time.
                var bday = GetBusinessDay(DateTime.UtcNow);
                var result = DataRepository.GetRealizedPnL(bday);
                return result;
            }
        }
    }

    /// <summary>
    /// Get ignores its key and returns whatever was last passed to Set. Before the first Set, it
    /// returns the default value.
    /// </summary>
    class InMemoryCache<KeyT, ItemT> : Cache<KeyT, ItemT> where ItemT : CacheItem<KeyT>
    {
        ItemT Data = default(ItemT);
        public ItemT Get(KeyT key)
        {
            var result = Data;
            return result;
        }

        public void Set(ItemT item)
        {
            Data = item;
        }
    }
}
