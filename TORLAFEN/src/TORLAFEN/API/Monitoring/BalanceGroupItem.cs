using System.Collections.Generic;
using System.ComponentModel;

namespace TORLAFEN.API.Monitoring
{
    /// <summary>
    ///  Represent object which belongs to Account Balance Group.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class BalanceGroupItem
    {
        /// <summary>
        ///  Create Trader Balance  
        /// </summary>
        /// <param name="trader"> which trader?</param>
        public static BalanceGroupItem Create(Trader trader)
        {
            // Nothing here checks trader for null; a null only fails later, when Accounts,
            // Serialize or Equals reads a member of it.
            return new TraderBalance(trader);
        }

        /// <summary>
        ///  Create Account Balance.
        /// </summary>
        /// <param name="account"> which account?</param>
        public static BalanceGroupItem Create(Account account)
        {
            // Nothing here checks account for null; a null only fails later, when Serialize or
            // Equals reads Spec or ID.
            return new AccountBalance(account);
        }

        /// <summary>
        /// List of accounts inside one group.
        /// </summary>
        public abstract IEnumerable<Account> Accounts { get; }

        /// <summary>
        /// Compare two BalanceGroupItems. 
        /// </summary>
        /// <param name="another"> compare with which BalanceGroupItem</param>
        public abstract bool Equals(BalanceGroupItem another);

        /// <summary>
        /// Get current string content.
        /// </summary>
        internal abstract string Serialize();

        /// <summary>
        /// Get current string content.
        /// </summary>
        public override string ToString()
        {
            // ToString returns the same text that is sent to the server, so changing Serialize
            // also changes what ToString shows.
            return Serialize();
        }

        #region AccountBalance

        /// <summary>
        /// Element of balance group which contains account
        /// </summary>
        public class AccountBalance : BalanceGroupItem
        {
            /// <summary>
            /// Account which included in this group 
            /// </summary>
            public readonly Account Account;

            /// <param name="account">target account</param>
            internal AccountBalance(Account account)
            {
                Account = account;
            }

            /// <summary>
            /// IEnumerable of accounts in this group 
            /// </summary>
            public override IEnumerable<Account> Accounts { get { yield return Account; } }

            /// <summary>
            /// Get current string content
            /// </summary>
            internal override string Serialize()
            {
                // An account item is written as the account's Spec, while a trader item is written
                // as the trader's Name, so each kind is told apart by its own naming.
                return Account.Spec;
            }

            /// <summary>
            /// Compare two BalanceGroupItems
            /// </summary>
            /// <param name="another"> compare with which BalanceGroupItem</param>
            public override bool Equals(BalanceGroupItem another)
            {
                var casted = another as AccountBalance;
                // Items are only equal when they are the same kind and share an ID, so an account
                // never equals a trader that holds that account.
                return casted != null && Account.ID == casted.Account.ID;
            }
        }
        #endregion

        #region TraderBalance
        /// <summary>
        /// Element of balance group which contains trader
        /// </summary>
        public class TraderBalance : BalanceGroupItem
        {
            /// <summary>
            /// Trader which included in this group 
            /// </summary>
            public readonly Trader Trader;

            /// <param name="trader">target trader</param>
            internal TraderBalance(Trader trader)
            {
                Trader = trader;
            }

            /// <summary>
            /// IEnumerable of accounts in this group 
            /// </summary>
            public override IEnumerable<Account> Accounts { get { return Trader.Accounts; } }

            /// <summary>
            /// Get current string content
            /// </summary>
            internal override string Serialize()
            {
                return Trader.Name;
            }

            /// <summary>
            /// Compare two BalanceGroupItems
            /// </summary>
            /// <param name="another"> compare with which BalanceGroupItem</param>
            public override bool Equals(BalanceGroupItem another)
            {
                var casted = another as TraderBalance;
                // Equality is by trader ID, not by Name, even though Name is what gets serialized.
                return casted != null && Trader.ID == casted.Trader.ID;
            }
        }
        #endregion
    }
}
