/*
 * Holds one trading account's state built from a Data.Account record. That state covers
 * per-currency balances, a total balance, average and detailed position lists, risk settings and a
 * subaccount tree. Reading Balances or TotalBalance first runs RefreshPL. While NeedToRecalcPL is
 * set, RefreshPL clears every balance and rebuilds it from the average positions. UpdateBalance
 * and UpdatePortfolioMargin push incoming balance data in, currency balances are created on first
 * use, and the total is re-summed after each accepted currency update. Margined accounts read
 * their risk-limit settings from Root when one is set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    /// Account data
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes")]
    public class Account : NamedObject, IComparable<Account>
    {
        /// <summary>
        /// Portfolio risk margin aggregation method IM
        /// </summary>
        internal const int PortfolioRiskProvider = 8;

        private readonly bool _readOnly;
        private readonly Balance _totalBalance;
        private readonly AvgPositionList _avgPosList;
        private readonly DetailedPositionList _detailedPosList;
        private readonly bool _isMargined;

        private RiskLimitsType _riskLimitsType;
        private bool _isComplianceRiskLimit;
        private Account _root;
        private int _riskProviderId;

        /// <summary>
        /// Specification
        /// </summary>
        public string Spec => Name;

        /// <summary>
        /// Clearing house
        /// </summary>
        public ClearingHouse CH { get; private set; }

        /// <summary>
        /// Account type
        /// </summary>
        public AccountType Type => _accountType;

        /// <summary>
        /// Read-only status
        /// </summary>
        public bool ReadOnly => _readOnly;

        /// <summary>
        /// Average positions
        /// </summary>
        public AvgPositionList AvgPositions => _avgPosList;

        /// <summary>
        /// Detailed positions
        /// </summary>
        public DetailedPositionList DetailedPositions => _detailedPosList;

        /// <summary>
        /// Trader
        /// </summary>
        public Trader Trader { get; private set; }

        /// <summary>
        /// Currency balances
        /// </summary>
        public BalanceList Balances
        {
            get
            {
                RefreshPL();
                return _balanceList;
            }
        }

        /// <summary>
        /// Total balance (in default currency)
        /// </summary>
        public Balance TotalBalance
        {
            get
            {
                RefreshPL();
                return _totalBalance;
            }
        }

        public RiskLimitsType RiskLimitsType
        {
            // For a margined account with a Root, the Root's stored value wins; without a Root, or
            // when not margined, the account's own value is returned. The setter always writes the
            // own field, so setting it on a margined child with a Root has no visible effect.
            get { return _isMargined ? Root?._riskLimitsType ?? _riskLimitsType : _riskLimitsType; }
            internal set { _riskLimitsType = value; }
        }

        public bool IsComplianceRiskLimit
        {
            // Follows the same Root-first rule as RiskLimitsType.
            get { return _isMargined ? Root?._isComplianceRiskLimit ?? _isComplianceRiskLimit : _isComplianceRiskLimit; }
            internal set { _isComplianceRiskLimit = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool FrozenRisks { get; internal set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public CompoundPositionGroupList CompoundPositionGroups { get; private set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PostAllocationPermission PostAllocationPermission { get; private set; }

        /// <summary>
        /// Starts true so the first read of Balances or TotalBalance builds P/L; setting it back to
        /// true makes the next read rebuild.
        /// </summary>
        internal bool NeedToRecalcPL = true;
        /// <summary>
        /// Field initializers run before the constructor body, so this default is always replaced
        /// by acc.Type.
        /// </summary>
        private readonly AccountType _accountType = AccountType.Customer;
        private readonly BalanceList _balanceList = new BalanceList();

        internal Account(Data.Account acc, Trader trader, ClearingHouse ch, Currency baseCurrency)
            : base(acc.ID, acc.Spec)
        {
            _avgPosList = new AvgPositionList(this);
            _detailedPosList = new DetailedPositionList(this);
            Trader = trader;
            CH = ch;
            _accountType = acc.Type;
            _readOnly = acc.ReadOnly;
            // The total balance has a null currency, which AllocationBlock resolves to the
            // account's BaseCurrency.
            _totalBalance = CreateBalance(null);

            CompoundPositionGroups = new CompoundPositionGroupList();
            Subaccounts = new AccountList();
            _isMargined = acc.IsMargined;
            // Goes through the RiskProviderId setter, so a provider ID of 1 is stored as 0.
            RiskProviderId = acc.RiskProviderID;
            PostAllocationPermission = acc.PostAllocationPermission;
            BaseCurrency = baseCurrency;
            MarginCallExempt = acc.MarginCallExempt;
            MarginAccountType = acc.MarginAccountType;
        }

        /// <summary>
        /// Refreshes only the mutable fields; type, read-only flag, margined flag, post-allocation
        /// permission and base currency stay as the constructor set them.
        /// </summary>
        internal void Update(Data.Account acc, Trader trader, ClearingHouse ch)
        {
            Trader = trader;
            CH = ch;
            Name = acc.Spec;
            RiskProviderId = acc.RiskProviderID;
            MarginAccountType = acc.MarginAccountType;
            MarginCallExempt = acc.MarginCallExempt;
        }

        internal void Update(RiskLimitsType riskType, bool compliance)
        {
            RiskLimitsType = riskType;
            IsComplianceRiskLimit = compliance;
        }

        internal bool UpdateBalance(Currency cur, TORLAFEN.Data.Balance balance, DateTime date)
        {
            // A currency that is not yet tracked, is not the default, and has an amount smaller in
            // magnitude than float.Epsilon (effectively zero) is ignored, so zero balances do not
            // create entries.
            if (!_balanceList.ContainsKey(cur) && !cur.IsDefault && Math.Abs(balance.Amount) < 1.401298464324817E-45)
                return false;

            // Creates the currency balance if needed; when its Update reports false, the total is
            // left alone and false is returned.
            if (!GetCurrencyBalance(cur).Update(balance))
                return false;

            RefreshTotalBalance();
            return true;
        }

        internal bool UpdatePortfolioMargin(TORLAFEN.Data.PortfolioMargin margin)
        {
            _totalBalance.PortfolioMargin.Update(margin);
            // Always reports a change.
            const bool rc = true;
            return rc;
        }

        internal void RefreshPL()
        {
            if (!NeedToRecalcPL)
                return;

            // Cleared before the rebuild because the loops below read Balances and TotalBalance,
            // whose getters call back into this method; with the flag already false, those calls
            // return at once instead of recursing.
            NeedToRecalcPL = false;

            foreach (Balance i in Balances)
                i.Clear();

            TotalBalance.Clear();

            //Recalculate currency balances
            foreach (Position i in AvgPositions)
            {
                // Each position adds to the balance of its contract's currency and, with the flag
                // false, to the total; e.g. a EUR contract updates the EUR balance and the total.
                Balance bal = GetCurrencyBalance(i.Contract.Currency);
                bal.AddPosition(i, true);
                TotalBalance.AddPosition(i, false);
            }
        }

        internal void RefreshTotalBalance()
        {
            // Only the total's net liquidating value is reset before each currency balance is
            // summed in; reading Balances here may first trigger RefreshPL.
            _totalBalance.ClearNetLiquidatingValue();

            foreach (Currency i in Balances.Keys)
                _totalBalance.SumTotal(Balances[i]);
        }

        internal Balance GetCurrencyBalance(Currency cur)
        {
            // Lazily creates the balance, so any lookup adds an entry for that currency.
            if (!_balanceList.ContainsKey(cur))
                _balanceList.Add(CreateBalance(cur));

            Balance rc = _balanceList[cur];
            return rc;
        }

        Balance CreateBalance(Currency cur)
        {
            Balance rc = new Balance(cur, this);
            return rc;
        }

        public Account Root
        {
            get { return _root; }
            internal set
            {
                // Re-assigning the same root does nothing; a real change clears this account's own
                // subaccounts, so an account is not kept as both child and parent.
                if (_root == value)
                    return;

                _root = value;
                Subaccounts.Clear();
            }
        }

        public AccountList Subaccounts { get; private set; }

        internal void AddSubaccount(Account child)
        {
            // Marks the parent as a root, which clears its subaccounts if it had a root before.
            // Setting the child's root clears the child's subaccounts. A child already present by
            // ID is not added twice.
            Root = null;
            child.Root = this;
            if (!Subaccounts.ContainsKey(child.ID))
                Subaccounts.Add(child);
        }

        internal bool ContainsBalance(Currency cy)
        {
            return _balanceList.ContainsKey(cy);
        }

        public int RiskProviderId
        {
            get { return _riskProviderId; }
            // A provider ID of 1 is stored as 0; any other value is kept.
            private set { _riskProviderId = (value == 1) ? 0 : value; }
        }

        public MarginAccountType MarginAccountType { get; private set; }

        public bool MarginCallExempt { get; private set; }

        /// <summary>
        /// True only when the provider ID equals 8, the PortfolioRiskProvider constant.
        /// </summary>
        internal bool IsPortfolioRisk => RiskProviderId == PortfolioRiskProvider;

        public int CompareTo(Account other)
        {
            // Orders accounts by ID alone; other must not be null.
            int rc = this.ID.CompareTo(other.ID);
            return rc;
        }

        public Currency BaseCurrency { get; private set; }
    }

    /// <summary>
    /// List of accounts
    /// </summary>
    public class AccountList : NamedList<Account> { }
}
