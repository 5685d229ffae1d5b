/*
 * Names a set of traders and accounts whose balances are viewed together, written as text such as
 * "A+B". The public constructor joins the items' ToString values with "+" and marks the group
 * complete. Deserialize resolves each name through the client, trying traders before accounts, and
 * marks the group incomplete when a name matches neither. Accounts flattens all items' accounts
 * once, removes duplicates and caches the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLAFEN.API.Bases;

namespace TORLAFEN.API.Monitoring
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class BalanceGroup
    {
        private List<Account> _accounts;

        /// <summary>
        /// Text is built from each item's ToString, while Serialize uses each item's Serialize, so
        /// the two strings can differ.
        /// </summary>
        public BalanceGroup(IEnumerable<BalanceGroupItem> items)
            : this(string.Join("+", items.Convert(x=>x.ToString()).ToArray()), new BalanceGroupItemList(items), true)
        {
        }

        internal BalanceGroup(string text, BalanceGroupItemList items, bool complete)
        {
            Text = text;
            Items = items;
            Complete = complete;
        }

        public string Text { get; private set; }
        public BalanceGroupItemList Items { get; private set; }
        public bool Complete { get; private set; }

        public IEnumerable<Account> Accounts
        {
            // Built on first read and reused on every later read.
            get { return _accounts ?? (_accounts = CreateAccountList()); }
        }

        private List<Account> CreateAccountList()
        {
            return new List<Account>(Items.SelectMany(x => x.Accounts).Distinct());
        }

        public override string ToString()
        {
            var r = Text;
            if (!Complete)
                r += " (incomplete)";
            return r;
        }

        public static BalanceGroup CreateSingle(Account account)
        {
            return new BalanceGroup(BalanceGroupItem.Create(account).Single());
        }

        public static BalanceGroup CreateSingle(Trader trader)
        {
            return new BalanceGroup(BalanceGroupItem.Create(trader).Single());
        }

        /// <summary>
        /// Splitting on both '+' and spaces, with empty entries removed, makes "A + B" and "A+B"
        /// give the same two names. Text keeps the input string unchanged. A name that matches both
        /// a trader and an account resolves to the trader.
        /// </summary>
        internal static BalanceGroup Deserialize(TORLAFENClient client, string balanceGroup)
        {
            var items = new BalanceGroupItemList();
            var complete = true;
            foreach (var name in balanceGroup.Split(new[] {'+', ' '}, StringSplitOptions.RemoveEmptyEntries))
            {
                var trader = client.Traders[name];
                if (trader != null)
                {
                    items.Add(BalanceGroupItem.Create(trader));
                }
                else
                {
                    var account = client.Accounts[name];
                    if (account != null)
                    {
                        items.Add(BalanceGroupItem.Create(account));
                    }
                    else
                    {
                        complete = false;
                    }
                }
            }
            return new BalanceGroup(balanceGroup, items, complete);
        }

        internal string Serialize()
        {
            return string.Join("+", Items.Convert(x => x.Serialize()).ToArray());
        }

        /// <summary>
        /// Compares items pairwise in order, so the same items in a different order are not equal;
        /// Text and Complete are ignored. another must not be null, because its Items is read at
        /// once.
        /// </summary>
        public bool Equals(BalanceGroup another)
        {
            if (Items.Count != another.Items.Count)
            {
                return false;
            }
            for (var i = 0; i < Items.Count; i++)
            {
                if (!Items[i].Equals(another.Items[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Matches accounts by ID rather than by reference; reading Accounts here builds the cache
        /// if it does not exist yet.
        /// </summary>
        public bool Contains(Account account)
        {
            foreach (var a in Accounts)
            {
                if (a.ID == account.ID)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
