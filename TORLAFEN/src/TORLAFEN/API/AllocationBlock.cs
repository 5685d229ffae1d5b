/*
 * Groups accounts, each with a lot count, under an allocation rule and exposes their combined
 * positions and balances. Blocks built from server data are read-only, and every public mutator
 * calls CheckReadOnly first, which throws for them. Position and balance views are recomputed on
 * each getter access from the member accounts. TotalBalance converts each account total into the
 * default currency, while Balances sums per currency and drops currencies no account holds any
 * more. Serialize turns the block back into a Data.AllocationBlock, and IsValidABAccounts limits
 * which account types and clearing houses may be mixed.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    public class AllocationBlock : NamedObject
    {
        /// <summary>
        /// Shared by all blocks; each new block takes the current value as its ID and advances it,
        /// starting from 0.
        /// </summary>
        private static int _autoID;

        internal readonly bool ReadOnly;
        private readonly AllocationBlockItems _items;
        /// <summary>
        /// Persists across calls to GetAvgPositions, so one aggregated entry per contract is
        /// reused; entries are never removed here.
        /// </summary>
        private readonly ABAggregatedPositionIDList _summaryAvgPositions = new ABAggregatedPositionIDList();
        private readonly BalanceList _balances = new BalanceList();

        private readonly Balance _totalBalance;
        private AllocationRule _rule;

        public AllocationBlock(string name, AllocationRule rule) : base(_autoID++, name)
        {
            _items = new AllocationBlockItems(this);
            _rule = rule;
            // The total is kept in the default currency, matching the conversion in
            // UpdateTotalBalance.
            _totalBalance = new Balance(Currency.Default, name);
        }

        internal AllocationBlock(Data.AllocationBlock allocationBlock, TORLAFENClient client)
            : this(allocationBlock.Name, allocationBlock.AllocationRule)
        {
            // Set after the chained constructor runs. Items are then added through Items directly,
            // so loading does not go through CheckReadOnly.
            ReadOnly = true;

            foreach (Data.AllocationPair i in Tools.NotNull(allocationBlock.AllocationMap))
            {
                // Pairs with a non-positive account ID, or an ID the client does not know, are
                // skipped.
                if (i.AccountID <= 0) continue;
                Account acc = client.Accounts[i.AccountID];
                if (acc == null) continue;
                AllocationBlockItem item = new AllocationBlockItem(this, acc, i);
                Items.Add(item);
            }
        }

        public AllocationRule Rule
        {
            get { return _rule; }
            set
            {
                CheckReadOnly();
                _rule = value;
            }
        }
        public AllocationBlockItems Items => _items;

        /// <summary>
        /// Valid only when there is at least one item, every item is valid, every item has an
        /// account, and those accounts pass IsValidABAccounts.
        /// </summary>
        public bool Valid => Items.Count != 0 && !Tools.Any<AllocationBlockItem>(Items, item => !item.Valid) && !Tools.Any<AllocationBlockItem>(Items, i => i.Account == null) && IsValidABAccounts(Tools.Convert<AllocationBlockItem, API.Account>(Items, i => i.Account));

        public DetailedPositionList DetailedPositions
        {
            get
            {
                // Built fresh on each access: detailed positions from all item accounts are
                // grouped by contract, and a list is created the first time a contract appears.
                DetailedPositionList rc = new DetailedPositionList();
                foreach (AllocationBlockItem item in Items)
                    foreach (PositionList dlist in item.Account.DetailedPositions)
                        foreach (Position pos in dlist)
                            if (pos.Detailed)
                            {
                                if (rc[pos.Contract] == null)
                                {
                                    PositionList newlist = new PositionList();
                                    rc.Add(pos.Contract, newlist);
                                }

                                rc[pos.Contract].Add(pos);
                            }

                return rc;
            }
        }

        public ABAggregatedPositionIDList AvgPositions
        {
            get
            {
                // Relies on GetAvgPositions(true) yielding only ABAggregatedPosition objects,
                // which the cast below requires.
                ABAggregatedPositionIDList rc = new ABAggregatedPositionIDList();

                IEnumerable<IPosition> avgPositionsEnumerable = GetAvgPositions(true);

                foreach (IPosition pos in avgPositionsEnumerable)
                    rc.Add(pos.Contract, (ABAggregatedPosition)pos);

                return rc;
            }
        }

        public Balance TotalBalance
        {
            get
            {
                UpdateTotalBalance();
                return _totalBalance;
            }
        }

        public int TotalLots
        {
            get
            {
                int rc = 0;
                foreach (AllocationBlockItem i in Items)
                    rc += i.Lots;

                return rc;
            }
        }

        public BalanceList Balances
        {
            get
            {
                UpdateBalances();
                return _balances;
            }
        }

        public string Warning { get; internal set; }

        public void Set(string name, AllocationRule rule)
        {
            CheckReadOnly();
            Name = name;
            _rule = rule;
        }

        public AllocationBlockItem Add(API.Account account, int lots)
        {
            CheckReadOnly();
            AllocationBlockItem item = new AllocationBlockItem(this, account, lots);
            Items.Add(item);
            return item;
        }

        public AllocationBlockItem Insert(int position, API.Account account, int lots)
        {
            CheckReadOnly();
            AllocationBlockItem item = new AllocationBlockItem(this, account, lots);
            Items.Insert(position, item);
            return item;
        }

        public IEnumerable<IPosition> GetAvgPositions(bool onlyAggregated)
        {
            foreach (AllocationBlockItem item in Items)
            {
                foreach (Position pos in item.Account.AvgPositions)
                {
                    // Raw positions are yielded only when onlyAggregated is false; every contract
                    // seen still registers an aggregated entry.
                    if (!onlyAggregated)
                        yield return pos;

                    if (!_summaryAvgPositions.ContainsKey(pos.Contract))
                    {
                        ABAggregatedPosition newValue = new ABAggregatedPosition(this, pos.Contract);
                        _summaryAvgPositions.Add(pos.Contract, newValue);
                    }
                }
            }

            // Runs after all accounts are scanned, and each aggregated entry is Reset before it is
            // yielded. As this is an iterator, nothing happens until the caller enumerates.
            foreach (ABAggregatedPosition abp in _summaryAvgPositions.Values)
            {
                abp.Reset();
                yield return abp;
            }
        }

        internal void UpdateTotalBalance()
        {
            _totalBalance.Clear();
            _totalBalance.ClearNetLiquidatingValue();

            // A new PortfolioMargin is set on each refresh; its lambda sums the four option values
            // of the total whenever it is evaluated.
            _totalBalance.PortfolioMargin = new PortfolioMargin(() => _totalBalance.LongCallOptionsValue + _totalBalance.LongPutOptionsValue + _totalBalance.ShortCallOptionsValue + _totalBalance.ShortPutOptionsValue);

            foreach (AllocationBlockItem item in Items)
            {
                Balance bal = item.Account.TotalBalance;
                // An account's total balance has no currency of its own, so the account's base
                // currency is used.
                Currency curr = bal.Currency ?? item.Account.BaseCurrency;
                // The rate is 1 / CurrentPrice; e.g. a currency priced at 1.25 is added with rate
                // 0.8.
                AccumulateBalance(_totalBalance, bal, 1.0 / curr.CurrentPrice);
            }
        }

        private void AccumulateBalance(Balance sum, Balance part, double rate)
        {
            sum.AddBalance(part, rate);
        }

        internal void UpdateBalances()
        {
            // Starts with every currency already in the block, and currencies found in any member
            // account are removed, so what remains is stale. E.g. if the block holds USD and EUR
            // but the accounts now hold only USD, EUR is removed at the end.
            SortedList<Currency, int> currHash = new SortedList<Currency, int>();

            foreach (Balance balItem in _balances.Values)
            {
                balItem.Clear();
                balItem.ClearNetLiquidatingValue();
                currHash.Add(balItem.Currency, 0);
            }

            foreach (AllocationBlockItem item in Items)
            {
                foreach (Balance bal in item.Account.Balances)
                {
                    currHash.Remove(bal.Currency);
                    Balance abBalance;
                    if (!_balances.ContainsKey(bal.Currency))
                    {
                        // The first occurrence of a currency creates the block's balance for it
                        // under the block's name.
                        abBalance = new Balance(bal.Currency, Name);
                        _balances.Add(abBalance);
                    }
                    else
                    {
                        abBalance = _balances[bal.Currency];
                    }

                    // Per-currency sums need no conversion, so the rate is 1.
                    AccumulateBalance(abBalance, bal, 1.0);
                }
            }

            foreach (Currency cur in currHash.Keys)
                _balances.Remove(cur);
        }

        internal Data.AllocationBlock Serialize()
        {
            List<AllocationPair> accMap = new List<AllocationPair>();
            foreach (AllocationBlockItem i in Items)
                accMap.Add(i.Serialize());

            // The name is passed through Tools.StrLimit with 256 before being stored.
            Data.AllocationBlock rc = new Data.AllocationBlock() { Name = Tools.StrLimit(Name, 256), AllocationRule = _rule, AllocationMap = accMap };
            return rc;
        }

        internal void CheckReadOnly()
        {
            if (ReadOnly)
                throw new InvalidOperationException("Read-only allocation block");
        }

        internal static bool IsValidABAccounts(IEnumerable<API.Account> accounts)
        {
            Dictionary<AccountType, bool> accTypes = new Dictionary<AccountType, bool>();
            Dictionary<int, bool> chIDs = new Dictionary<int, bool>();
            
            foreach (API.Account acc in accounts)
            {
                // A null account counts as type Unknown; only non-null accounts contribute a
                // clearing house ID.
                accTypes[acc?.Type ?? AccountType.Unknown] = true;
                if (acc != null)
                {
                    chIDs[acc.CH.ID] = true;
                }
            }
            // Passes when all accounts share one clearing house and at most two account types
            // occur; when two occur, one must be Giveup and the other Public or House. E.g.
            // Giveup+House passes, while Customer+House and Unknown+Giveup fail. An empty sequence
            // passes.
            return accTypes.Count <= 2 && !(chIDs.Count > 1) && (accTypes.Count != 2 || (accTypes.Remove(AccountType.Giveup) && (Tools.First(accTypes.Keys) == AccountType.Public || Tools.First(accTypes.Keys) == AccountType.House)));
        }
    }

    public class AllocationBlockList : NamedList<AllocationBlock>
    {
        public AllocationBlockList() { }

        /// <summary>
        /// Creates the block, adds it to this list and returns it for further setup.
        /// </summary>
        public AllocationBlock Add(string name, AllocationRule rule)
        {
            AllocationBlock newBlock = new AllocationBlock(name, rule);
            Add(newBlock);
            return newBlock;
        }

        public void Add(AllocationBlock block)
        {
            base.Add(block);
        }
    }
}
