/*
 * Describes which balance groups a rule applies to: any account or any trader matched by an
 * expression, or an explicit set of groups. The two expression factories store the expression in
 * exactly one filter field and leave the other null.
 */
namespace TORLAFEN.API.Monitoring
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Data.Monitoring;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RuleScope
    {
        internal RuleScope(Scope scope, string preFilterAccount, string preFilterTrader, BalanceGroupList selectedBalances)
        {
            Scope = scope;
            PreFilterAccount = preFilterAccount;
            PreFilterTrader = preFilterTrader;
            SelectedBalances = selectedBalances;
        }

        public Scope Scope { get; private set; }

        public string PreFilterAccount { get; private set; }

        public string PreFilterTrader { get; private set; }

        public BalanceGroupList SelectedBalances { get; private set; }

        public static RuleScope CreateAnyAccount(string expression)
        {
            return new RuleScope(Scope.AnyAccount, expression, null, new BalanceGroupList());
        }

        public static RuleScope CreateAnyTrader(string expression)
        {
            return new RuleScope(Scope.AnyTrader, null, expression, new BalanceGroupList());
        }

        /// <summary>
        /// Each factory gives SelectedBalances a new list, which stays empty for the two expression
        /// scopes.
        /// </summary>
        public static RuleScope CreateSelectedAccounts(IEnumerable<BalanceGroup> balanceGroups)
        {
            var balanceGroupList = new BalanceGroupList();
            balanceGroupList.AddRange(balanceGroups);

            // Selected takes no expression, so both filter fields are null.
            return new RuleScope(Scope.Selected, null, null, balanceGroupList);
        }
    }
}
