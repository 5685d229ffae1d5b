using System;
using System.Collections.Generic;
using TORLAFEN.Data;

namespace TORLAFEN.API {
    /// <summary>
    /// Equity-specific figures come from _data, which is replaced on each accepted update. The
    /// securities totals are summed lazily from the account's positions.
    /// </summary>
    public class EquityBalance : Balance {
        /// <summary>
        /// Starting with an empty record lets the getters return defaults before the first update
        /// instead of throwing.
        /// </summary>
        private TORLAFEN.Data.EquityBalance _data = new TORLAFEN.Data.EquityBalance();
        private readonly LazyValueBalanceValue _optionsBalance;
        private readonly LazyValueBalanceValue _stockBalance;
        
        internal EquityBalance(Currency cur, Account account)
            : base(cur, account) {
            // Equity, mutual fund and bond positions count as stock balance and equity options as
            // options balance. Together they make TotalSecuritiesBalance.
            _stockBalance = new LazyValueBalanceValue(
                Account,
                pos => pos.Contract.BaseContract.ContractKind == ContractKind.Equity || pos.Contract.BaseContract.ContractKind == ContractKind.MutualFund || pos.Contract.BaseContract.ContractKind == ContractKind.Bond,
                GetMarketValue);
            _optionsBalance = new LazyValueBalanceValue(
                Account,
                pos => pos.Contract.BaseContract.ContractKind == ContractKind.EquityOption,
                GetMarketValue);
        }

        /// <summary>
        /// Net liquidating value
        /// </summary>
        public override double NetLiquidatingValue {
            get {
                // P&L is refreshed first so OpenPnL is current. For example, cash and money market
                // 10000, securities 5000 and open P&L 300 give 10000 + 5000 - 300 = 14700.
                Account.RefreshPL();
                return TotalMoneyMarketAndCash + TotalSecuritiesBalance - OpenPnL;
            }
        }
        /// <summary>
        /// Sum of the totals of each security type (excludes money market)
        /// </summary>
        public double OtherSecurityBalance { get { return _stockBalance; } }
        /// <summary>
        /// Sum of option positions
        /// </summary>
        public double OptionsBalance { get { return _optionsBalance; } }
        /// <summary>
        /// OtherSecurityBalance + OptionsBalance
        /// </summary>
        public double TotalSecuritiesBalance { get { return OtherSecurityBalance + OptionsBalance; } }
        /// <summary>
        /// Current amount of the pool of marginable cash
        /// </summary>
        public double MarginBalance { get { return _data.MarginBalance; } }
        /// <summary>
        /// The Current balance of money market instruments
        /// </summary>
        public double MoneyMarketBalance { get { return _data.MoneyMarketBalance; } }
        /// <summary>
        /// The balance of un-marginable cash (cash account only)
        /// </summary>
        public double CashBalance { get { return _data.CashBalance; } }
        /// <summary>
        /// MarginBalance + CashBalance
        /// </summary>
        public double Cash { get { return CashBalance + MarginBalance; } }
        /// <summary>
        /// Cash + MoneyMarketBalance
        /// </summary>
        public double TotalMoneyMarketAndCash { get { return Cash + MoneyMarketBalance; } }
        /// <summary>
        /// The margin-equity percentage
        /// </summary>
        public double MarginEquityPercentage { get { return _data.MarginEquityPercentage; } }
        /// <summary>
        /// Outstanding cash realized from orders that have been accepted but not executed
        /// </summary>
        public double PendingPurchases { get { return _data.PendingPurchases; } }
        /// <summary>
        /// The balance of margin requirements for open options positions
        /// </summary>
        public double OptionsRequirements { get { return _data.OptionsRequirements; } }
        /// <summary>
        /// The cash value available for non-marginable purchases
        /// </summary>
        public double CashAvalaible { get { return _data.CashAvalaible; } }
        /// <summary>
        /// The amount available for purchasing securities using available cash or borrowing against securities
        /// </summary>
        public double BuyingPower { get { return _data.BuyingPower; } }
        /// <summary>
        /// The amount of extra marginable cash available for purchasing securities before a margin call is generated
        /// </summary>
        public double MarginAvailable { get { return _data.MarginAvailable; } }

        private double GetMarketValue(Position pos) {
            // Without a currency, positions are valued with MarketValue; a balance with a currency
            // uses CurrencyMarketValue.
            return Currency == null ? pos.MarketValue : pos.CurrencyMarketValue;
        }

        internal override bool Update(TORLAFEN.Data.Balance balance) {
            if (base.Update(balance)) {
                // A missing equity section becomes an empty record, so its fields read zero rather
                // than keeping the previous update's values.
                _data = balance.EquityBalance ?? new TORLAFEN.Data.EquityBalance();
                // The lazy sums are reset only when the base accepted the update; they are
                // recomputed from positions on the next read.
                _stockBalance.Reset();
                _optionsBalance.Reset();
                return true;
            }
            return false;
        }

        internal override void Clear() {
            // Clear resets the lazy sums but leaves _data as it was.
            base.Clear();
            _stockBalance.Reset();
            _optionsBalance.Reset();
        }

        internal override void SumTotal(Balance balance) {
            base.SumTotal(balance);

            // The equity-specific fields are not summed across currencies. The total takes them
            // from the default-currency balance only.
            if (balance.Currency.IsDefault && balance is EquityBalance) {
                _data = (balance as EquityBalance)._data;
            }
        }
    }

    partial class LazyValueBalanceValue : LazyValueDouble {
        /// <summary>
        /// Only the account's AvgPositions that pass the filter are summed.
        /// </summary>
        public LazyValueBalanceValue(Account account, Predicate<Position> filter, MyFunc<Position, double> func)
            : this(Tools.Filter(account.AvgPositions, filter), func) { }

        private static double Fold<T>(IEnumerable<T> enumeration, MyFunc<T, double> func) {
            // An empty enumeration yields 0.0.
            var result = 0.0;
            foreach (var element in enumeration) {
                result += func(element);
            }
            return result;
        }
    }
}
