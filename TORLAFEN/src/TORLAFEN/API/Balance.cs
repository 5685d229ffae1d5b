/*
 * Holds one currency's money figures for an account: P&L components, margins, cash, net
 * liquidating value and option market values. AddPosition accumulates the position-derived sums,
 * and Clear resets them. Update sets net liquidating value and cash from server snapshots, and
 * ClearNetLiquidatingValue resets those two. AddBalance and SumTotal fold other balances in using
 * a conversion rate. Many getters first ask the owning account to refresh P&L, so reading a figure
 * can trigger a recalculation.
 */
namespace TORLAFEN.API {
    using TORLAFEN.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class Balance : TORLAFEN.API.Bases.IDObject<Currency> {
        public readonly string Spec;
        public readonly Account Account;
        private double _realizedPnL;
        private double _openPnL;
        private double _futPnL;
        private double _optPnL;
        private double _equityPnL;
        private double _settlePnL;
        private double _netLiquidatingValue;
        private double? _cash;
        private double _maintenanceMargin;
        private double _initialMargin;
        private double _hypoPnL;
        private double _costBasis;
        private double _shortPutOptionsValue;
        private double _longPutOptionsValue;
        private double _shortCallOptionsValue;
        private double _longCallOptionsValue;
        private long _snapshotID;
        private PortfolioMargin _portfolioMargin;

        internal Balance(Currency cur, string spec) : base(cur) {
            // The portfolio margin gets a delegate over the four option values, so it reads their
            // current totals each time it is called.
            Func<double> greeksCalculator = null;
            this.Spec = spec;
            if (greeksCalculator == null) {
                greeksCalculator = () => (((this.LongCallOptionsValue + this.LongPutOptionsValue) + this.ShortCallOptionsValue) + this.ShortPutOptionsValue);
            }
            this.PortfolioMargin = new PortfolioMargin(greeksCalculator);
        }

        /// <summary>
        /// Spec comes from the account. A balance built with the other constructor has no account,
        /// and RefreshPL then does nothing.
        /// </summary>
        internal Balance(Currency cur, Account account) : this(cur, account.Spec) {
            this.Account = account;
        }

        private void RefreshPL() {
            if (this.Account != null) {
                this.Account.RefreshPL();
            }
        }

        public string MoneyToString(double value) {
            // Uses the account's base currency when this balance has no currency.
            return Strings.MoneyToString((this.Currency ?? this.Account.BaseCurrency).Name, value);
        }

        /// <summary>
        /// Adds another balance scaled by rate; e.g. a part open P&amp;L of 200 at rate 1.1 adds
        /// 220. Cost basis and the four option values are not folded in. A missing cash value here
        /// counts as 0, and part.Cash may itself be derived when the part has none.
        /// </summary>
        internal void AddBalance(Balance part, double rate) {
            this._realizedPnL += part._realizedPnL * rate;
            this._openPnL += part._openPnL * rate;
            this._settlePnL += part._settlePnL * rate;
            this._hypoPnL += part._hypoPnL * rate;
            this._netLiquidatingValue += part._netLiquidatingValue * rate;
            this._cash = (double?) ((this._cash.HasValue ? this._cash.GetValueOrDefault() : 0.0) + (part.Cash * rate));
            this._initialMargin += part._initialMargin * rate;
            this._maintenanceMargin += part._maintenanceMargin * rate;
            this._equityPnL += part._equityPnL * rate;
            this._futPnL += part._futPnL * rate;
            this._optPnL += part._optPnL * rate;
            this.PortfolioMargin.Add(part.PortfolioMargin);
        }

        internal void AddPosition(Position pos, bool currencyValues) {
            // Equities and forex are left out of futures P&L and settle P&L. Options are also left
            // out of futures P&L.
            bool isEquityOrForex = pos.Contract.IsEquityAsset || pos.Contract.IsForex;
            // currencyValues selects the position's Currency-prefixed figures instead of the plain
            // ones throughout.
            if (currencyValues) {
                this._openPnL += pos.CurrencyOTE;
                this._costBasis += pos.CurrencyCostBasis;
                this._futPnL += ((pos.Contract.IsOption || isEquityOrForex) ? 0.0 : pos.CurrencyOTE);
                this._realizedPnL += pos.CurrencyNetGain;
                this._settlePnL += isEquityOrForex ? 0.0 : pos.CurrencySettlePnL;
                this._hypoPnL += pos.CurrencyHypoPnL;
                this._maintenanceMargin += pos.CurrencyMaintenanceMargin;
                this._initialMargin += pos.CurrencyInitialMargin;
            } else {
                this._openPnL += pos.OTE;
                this._costBasis += pos.CostBasis;
                this._futPnL += ((pos.Contract.IsOption || isEquityOrForex) ? 0.0 : pos.OTE);
                this._realizedPnL += pos.NetGain;
                this._settlePnL += isEquityOrForex ? 0.0 : pos.SettlePnL;
                this._hypoPnL += pos.HypoPnL;
                this._maintenanceMargin += pos.MaintenanceMargin;
                this._initialMargin += pos.InitialMargin;
            }
            if (pos.Contract.IsEquityAsset) {
                this._equityPnL += currencyValues ? pos.CurrencyOTE : pos.OTE;
            }
            if (pos.Contract.IsOption) {
                this._optPnL += currencyValues ? pos.CurrencyOTE : pos.OTE;
                // Options are split by put or call and by the sign of net volume. A net volume of
                // zero counts as short.
                if (pos.Contract.Put) {
                    if (pos.Net.Volume > 0) {
                        this._longPutOptionsValue += currencyValues ? pos.CurrencyMarketValue : pos.MarketValue;
                    } else {
                        this._shortPutOptionsValue += currencyValues ? pos.CurrencyMarketValue : pos.MarketValue;
                    }
                } else if (pos.Net.Volume > 0) {
                    this._longCallOptionsValue += currencyValues ? pos.CurrencyMarketValue : pos.MarketValue;
                } else {
                    this._shortCallOptionsValue += currencyValues ? pos.CurrencyMarketValue : pos.MarketValue;
                }
            }
        }

        internal virtual void SumTotal(Balance balance) {
            // The rate divides the two currencies' current prices; e.g. 1.25 / 1.0 gives 1.25.
            // Only net liquidating value and cash are summed. Cash is touched only when the source
            // balance holds its own cash.
            double rate = balance.Currency.CurrentPrice / this.Account.BaseCurrency.CurrentPrice;
            this._netLiquidatingValue += balance.NetLiquidatingValue * rate;
            if (balance._cash.HasValue) {
                double? nullable = this._cash;
                this._cash = (double?) ((nullable.HasValue ? nullable.GetValueOrDefault() : 0.0) + (balance.Cash * rate));
            }
        }

        internal void ClearNetLiquidatingValue() {
            this._netLiquidatingValue = 0.0;
            // With cash null, Cash falls back to net liquidating value minus settle P&L.
            this._cash = null;
        }

        internal virtual void Clear() {
            // Net liquidating value and cash are kept. Resetting the snapshot ID lets the next
            // Update be accepted.
            this._realizedPnL = this._openPnL = this._futPnL = this._optPnL = this._equityPnL = this._settlePnL = this._maintenanceMargin = this._initialMargin = this._hypoPnL = this._costBasis = this._shortPutOptionsValue = this._longPutOptionsValue = this._shortCallOptionsValue = this._longCallOptionsValue = 0.0;
            this._snapshotID = 0L;
        }

        internal virtual bool Update(TORLAFEN.Data.Balance balance) {
            bool updated;
            // A snapshot is rejected only when both IDs are nonzero, the stored ID is not older,
            // and cash is already set. E.g. stored 12 with incoming 10 is ignored, while an
            // incoming ID of 0 is always taken.
            if (((this._snapshotID != 0L) && (balance.SnapshotID != 0L)) && ((this._snapshotID >= balance.SnapshotID) && this._cash.HasValue)) {
                updated = false;
            } else {
                this._snapshotID = balance.SnapshotID;
                this._netLiquidatingValue = balance.Amount;
                this._cash = balance.Cash;
                updated = true;
            }
            return updated;
        }

        public Currency Currency {
            get {
                return base.ID;
            }
        }

        /// <summary>
        /// Cost basis and the four option values are read without a P&amp;L refresh, unlike the
        /// P&amp;L getters.
        /// </summary>
        public double CostBasis {
            get {
                return this._costBasis;
            }
        }

        public double Cash {
            get {
                this.RefreshPL();
                // Without stored cash, the value is derived; e.g. net liquidating value 10000 and
                // settle P&L 300 give 9700.
                return (double) (this._cash ?? (this.NetLiquidatingValue - this.SettlePnL));
            }
        }

        public double FutPnL {
            get {
                this.RefreshPL();
                return this._futPnL;
            }
        }

        public double HypoPnL {
            get {
                this.RefreshPL();
                return this._hypoPnL;
            }
        }

        public double InitialMargin {
            get {
                this.RefreshPL();
                return this._initialMargin;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double EquityPnL {
            get {
                this.RefreshPL();
                return this._equityPnL;
            }
        }

        public double LongCallOptionsValue {
            get {
                return this._longCallOptionsValue;
            }
        }

        public double LongPutOptionsValue {
            get {
                return this._longPutOptionsValue;
            }
        }

        public double MaintenanceMargin {
            get {
                this.RefreshPL();
                return this._maintenanceMargin;
            }
        }

        public double NetLiq {
            get {
                // Built from cash plus the position sums for open P&L and cost basis, not from the
                // snapshot amount that NetLiquidatingValue returns.
                return ((this.Cash + this.OpenPnL) + this.CostBasis);
            }
        }

        public virtual double NetLiquidatingValue {
            get {
                this.RefreshPL();
                return this._netLiquidatingValue;
            }
        }

        public double OpenPnL {
            get {
                this.RefreshPL();
                return this._openPnL;
            }
        }

        public double OptPnL {
            get {
                this.RefreshPL();
                return this._optPnL;
            }
        }

        /// <summary>
        /// Set in the constructor. AddBalance merges other balances' portfolio margins into it.
        /// </summary>
        public PortfolioMargin PortfolioMargin {
            get {
                return this._portfolioMargin;
            }
            internal set {
                this._portfolioMargin = value;
            }
        }

        public double RealizedPnL {
            get {
                this.RefreshPL();
                return this._realizedPnL;
            }
        }

        public double SettlePnL {
            get {
                this.RefreshPL();
                return this._settlePnL;
            }
        }

        public double ShortCallOptionsValue {
            get {
                return this._shortCallOptionsValue;
            }
        }

        public double ShortPutOptionsValue {
            get {
                return this._shortPutOptionsValue;
            }
        }
    }
}
