/*
 * Tracks one account's holding in one contract: long and short sides as volume and average-price
 * pairs, a net figure, the fills behind them, commissions, and derived market values, margins and
 * P&L. A detailed position builds its own net and commissions from fills added through AddFill,
 * AddDetailedFill or AddFills. A non-detailed position gets its net from SetNetPosition. It gets
 * its realized gain and commissions by summing the account's flat detailed positions, and its open
 * commissions from the open detailed position. PreCalculateAverage caches those aggregates and the
 * margins, then flags the account for P&L recalculation. Currency-prefixed values are in contract
 * currency, and the unprefixed ones are converted through CurrencyRate.
 */
using System;
using System.Collections.Generic;
using Data = TORLAFEN.Data;

namespace TORLAFEN.API {
    public class Position : TORLAFEN.API.Bases.IDObject<Contract>, IPosition {
        /// <summary>
        /// Records which route the sourced fills came through. None means no fill with a source has
        /// been seen yet. NotAssigned marks the cached opening type as needing to be looked up
        /// again.
        /// </summary>
        internal enum PositionContractType {
            NotAssigned = 0,
            None = 1,
            Electronic = 2,
            Pit = 3,
            Both = 4
        }

        /// <summary>
        /// A number of minutes, used by _GetLastPrice as the tolerance when comparing electronic
        /// and pit last-trade times.
        /// </summary>
        private const int ElectronicPriceTimePreference = 1;
        /// <summary>
        /// Fills in for a missing theoretical or last price in the long-side Math.Min in
        /// ClosingPrice, so the missing value does not win the minimum.
        /// </summary>
        private const double InfiniteOptionsCost = 1e+9;

        private readonly PositionFillList _fills = new PositionFillList();
        private readonly Account _account;
        private readonly bool _detailed;

        /// <summary>
        /// Each side holds its total volume and volume-weighted average price; AddFill and
        /// AdjustQty keep them up to date.
        /// </summary>
        private readonly VolPrice _long = new VolPrice();
        private readonly VolPrice _short = new VolPrice();
        private readonly VolPrice _net = new VolPrice();
        private readonly VolPrice _prev = new VolPrice();

        /// <summary>
        /// Accumulated only for detailed positions, and prorated by each fill's share of its source
        /// fill's quantity.
        /// </summary>
        private double _commissions;
        internal List<Data.Pairer.Transaction> OpenTrades;

        internal DALLANIX.FuturesPairer.Pair Pair = null;

        private DateTime _date;
        /// <summary>
        /// Starts at None. The first sourced fill moves it to Electronic or Pit, and a later fill
        /// from the other route moves it to Both.
        /// </summary>
        private PositionContractType _contractType = PositionContractType.None;
        private DateTime _cutOff = DateTime.MinValue;
        /// <summary>
        /// Cache used by _GetOpeningContractType. AddFill resets it so that the next read looks it
        /// up again.
        /// </summary>
        private PositionContractType _openingContractType = PositionContractType.NotAssigned;
        private long _revision = long.MinValue;
        /// <summary>
        /// Written only by PreCalculateAverage, and only for non-detailed positions, so on detailed
        /// positions these stay zero.
        /// </summary>
        private double _preCalcCurrencyNetGain, _preCalcOpenCommissions, _preCalcRealizedCommissions,
            _preCalcInitialMargin, _preCalcMaintenanceMargin;

        internal Position(Account account, Contract newContract, bool isDetailed)
            : base(newContract.PositionContract) {
            _account = account;
            _detailed = isDetailed;
        }

        #region Internal properties
        internal long Revision {
            get { return _revision; }
            set { _revision = value; }
        }

        private PositionContractType ContractType {
            get { return _GetContractType(); }
        }

        private PositionContractType OpeningContractType {
            get { return _GetOpeningContractType(); }
        }
        #endregion

        /// <summary>
        /// Price at which the net position would be valued now, always rounded to the contract's
        /// tick. For short options the theoretical floor is intrinsic value plus one tick, and the
        /// result is the higher of that and the market price. Example: ask 2.30, intrinsic 2.50,
        /// tick 0.05 gives a theo of 2.55, so the result is max(2.55, 2.30) = 2.55. A flat position
        /// takes the short path.
        /// </summary>
        private double ClosingPrice {
            get {
                bool isLong = Net.Volume > 0;
                double? closePrice = null;
                double? theoPrice = null;
                if (Contract.IsOption && Net.Volume < 0) {
                    theoPrice = Contract.IntrinsicCalculatedPrice;
                    if (theoPrice != null && !isLong)
                        theoPrice = theoPrice + Contract.TickSize;
                }
                bool isInsideMarket = Contract.IsInsideSession(DateTime.Now);
                double? lastPrice = null, settlePrice = null, bidPrice = null, askPrice = null;
                {
                    Price currentPrice = Contract.InternalCurrentPrice;
                    if (currentPrice != null) {
                        lastPrice = Tools.NullifyZero(currentPrice.LastPrice);
                        settlePrice = Tools.NullifyZero(currentPrice.Settlement);
                        bidPrice = Tools.NullifyZero(currentPrice.BidPrice);
                        askPrice = Tools.NullifyZero(currentPrice.AskPrice);
                    }
                }
                // Inside the session a long closes at the bid and a short at the ask. If that
                // quote is missing, the order of fallback is last, then settlement, then the
                // opposite side's quote.
                if (isInsideMarket) {
                    closePrice = isLong ? bidPrice : askPrice;
                    closePrice = closePrice ?? lastPrice ?? settlePrice ?? (isLong ? askPrice : bidPrice);
                    if (theoPrice != null) {
                        if (closePrice != null) {
                            if (isLong)
                                closePrice = Math.Min((double)theoPrice, closePrice.Value);
                            else
                                closePrice = Math.Max((double)theoPrice, closePrice.Value);
                        } else
                            closePrice = theoPrice;
                    }
                } else {
                    if (settlePrice != null) {
                        closePrice = settlePrice;
                    } else {
                        if (theoPrice != null || lastPrice != null) {
                            if (isLong)
                                closePrice = Math.Min(theoPrice ?? InfiniteOptionsCost, lastPrice ?? InfiniteOptionsCost);
                            else
                                closePrice = Math.Max(theoPrice ?? 0.0, lastPrice ?? 0.0);
                        }
                    }
                }
                // With no price at all, a long is valued at 0 and a short at its own average
                // price, so the short shows no open gain.
                if (closePrice == null)
                    closePrice = isLong ? 0 : Net.Price;
                // Rounds to the nearest tick: 101.237 with tick 0.05 becomes round(2024.74) × 0.05
                // = 101.25.
                double tickSize = Contract.GetPreciseTickSize(closePrice.Value);
                closePrice = Math.Round(closePrice.Value / tickSize) * tickSize;
                return closePrice.Value;
            }
        }

        /// <summary>
        /// Converts the cut-off to local time and maps it to a trading date using the base
        /// contract's day-close time.
        /// </summary>
        internal DateTime CutOffTradeDate {
            get {
                DateTime cutOff = CutOff.ToLocalTime();
                DateTime tradeCutOff = Data.BaseContract.GetBusinessDay(cutOff, Contract.BaseContract.DayClose, TimeSpan.Zero);
                return tradeCutOff;
            }
        }

        #region Public properties
        public bool Detailed {
            get { return _detailed; }
        }

        public Account Account {
            get { return _account; }
        }

        public Contract Contract {
            get { return ID; }
        }

        public double ContractSize {
            get { return GetContractSize(Contract, Account); }
        }

        public double CurrencyMarketValue  // in contract currency
        {
            get {
                // Marginal contracts and flat positions report zero. Otherwise the result is
                // signed volume × closing price × contract size, so shorts give negative values.
                if (!Contract.IsMarginal && Net.Volume != 0) {
                    double closePrice = ClosingPrice;
                    double val = Net.Volume * closePrice * ContractSize;
                    return val;
                } else
                    return 0.0;
            }
        }

        public double MarketValue {
            get {
                double val = CurrencyMarketValue * CurrencyRate;
                return val;
            }
        }

        public double CurrencyCostBasis {
            get {
                // Uses the net average price and signed volume, so it is negative for shorts and
                // zero when flat or for marginal contracts.
                if (!Contract.IsMarginal) {
                    double val = Net.Volume * Net.Price * ContractSize;
                    return val;
                } else
                    return 0.0;
            }
        }

        public double CostBasis {
            get {
                double val = CurrencyCostBasis * CurrencyRate;
                return val;
            }
        }

        public PositionFillList Fills {
            get { return _fills; }
        }

        public DateTime Date {
            get { return _date; }
            protected internal set { _date = value; }
        }

        public double RealizedCommissions {
            get { return _GetCommissions(false); }
        }

        public double OpenCommissions {
            get { return _GetCommissions(true); }
        }

        /// <summary>
        /// These margins change only when PreCalculateAverage runs, so they can lag behind Net
        /// until the next fill or net update.
        /// </summary>
        public double CurrencyMaintenanceMargin {
            get { return _preCalcMaintenanceMargin; }
        }

        public double MaintenanceMargin {
            get { return CurrencyMaintenanceMargin * CurrencyRate; }
        }

        public double CurrencyInitialMargin {
            get { return _preCalcInitialMargin; }
        }

        public double InitialMargin {
            get { return CurrencyInitialMargin * CurrencyRate; }
        }

        public DateTime CutOff {
            get { return _cutOff; }
            internal set { _cutOff = value; }
        }
        public string DisplayContractSymbol {
            get { return _GetDisplayContractSymbol(); }
        }

        public Contract PositionContract {
            get { return _GetPositionContract(); }
        }

        public double MarketPrice {
            // Uses the worst-for-the-holder price from the price source chosen by _GetLastPrice. A
            // short with no usable price gets positive infinity.
            get { return GetWorstPrice(_GetLastPrice()); }
        }

        public VolPrice Long {
            get { return _long; }
        }

        public VolPrice Short {
            get { return _short; }
        }

        public VolPrice Net {
            get { return _net; }
        }

        public VolPrice Prev {
            get { return _prev; }
        }
        #endregion

        #region Static
        /// <summary>
        /// Forex forwards count as 1 unit per contract. MiniFX accounts see a tenth of the size for
        /// forex other than spot metals, for example 100000 becomes 10000.
        /// </summary>
        public static double GetContractSize(Contract contract, Account account) {
            if (contract.IsForex) {
                if (contract.ContractKind == Data.ContractKind.ForexForward)
                    return 1.0;

                if (account.Type == Data.AccountType.MiniFX && !contract.IsSpotMetal)
                    return contract.ContractSize / 10;
            }
            return contract.ContractSize;
        }

        /// <summary>
        /// Ignores the allocation block and returns the contract's raw size.
        /// </summary>
        public static double GetContractSize(Contract contract, AllocationBlock allocationBlock) {
            return contract.ContractSize;
        }
        #endregion

        /// <summary>
        /// A detailed position only flags the account. A non-detailed one sums CurrencyNetGain and
        /// RealizedCommissions over the account's detailed positions for this contract that are
        /// flat, when recalcRealized is true. It takes open commissions from the open detailed
        /// position, and per-contract margins from the contract scaled by absolute net volume.
        /// </summary>
        internal void PreCalculateAverage(bool recalcRealized) {
            if (!Detailed) {
                if (recalcRealized) {
                    _preCalcCurrencyNetGain = 0;
                    _preCalcRealizedCommissions = 0;
                    PositionList dtpl = Account.DetailedPositions[Contract];
                    if (dtpl!=null)
                        foreach (Position pos in dtpl) {
                            if (pos.Net.Volume == 0) {
                                _preCalcCurrencyNetGain += pos.CurrencyNetGain;
                                _preCalcRealizedCommissions += pos.RealizedCommissions;
                            }
                        }
                }
                _preCalcOpenCommissions = 0;
                Position pos2 = Account.DetailedPositions.GetOpenPosition(Contract);
                if (pos2 != null) {
                    _preCalcOpenCommissions = pos2.OpenCommissions;
                }
                double initialMargin = 0, maintenanceMargin = 0;
                // A flat position skips the margin queries and ends with zero margins.
                if (Net.Volume != 0) {
                    initialMargin = Contract.GetInitialMargin(Account, Net.Volume, Net.Price);
                    maintenanceMargin = Contract.GetMaintenanceMargin(Account, Net.Volume, Net.Price);
                }
                // Long or flat option positions carry no margin. For the forex kind, both cached
                // figures use the initial margin.
                if (Contract.IsOption && Net.Volume >= 0) {
                    _preCalcInitialMargin = _preCalcMaintenanceMargin = 0;
                } else if (Contract.BaseContract.ContractKind == Data.ContractKind.Forex) {
                    _preCalcMaintenanceMargin = _preCalcInitialMargin = Math.Abs(Net.Volume) * initialMargin;
                } else {
                    _preCalcMaintenanceMargin = Math.Abs(Net.Volume) * maintenanceMargin;
                    _preCalcInitialMargin = Math.Abs(Net.Volume) * initialMargin;
                }
            }
            Account.NeedToRecalcPL = true;
        }

        /// <summary>
        /// The non-detailed path: the net volume and price come from the given data, and false
        /// keeps the previously summed realized totals.
        /// </summary>
        internal void SetNetPosition(Data.Position position) {
            Net.Set(position);
            PreCalculateAverage(false);
        }

        /// <summary>
        /// Adds a fill while keeping lots matched in order. If the position is empty or the fill
        /// adds to the current side, it is simply appended. A closing fill is matched against
        /// existing fills from the first onward, and anything it does not consume is returned as
        /// residue. Example: +3 and +4 then -5 takes the +3, splits the +4 at 2, and returns the
        /// split-off part of the +4 as residue.
        /// </summary>
        internal PositionFillList AddDetailedFill(PositionFill newFill) {
            PositionFillList residue = new PositionFillList();
            if (Long.Volume + Short.Volume == 0 || Math.Sign(_net.Volume) == Math.Sign(newFill.Quantity)) {
                AddFill(newFill, true);
            } else {
                PositionFillList list = Fills;
                PositionFillList newList = new PositionFillList();
                int qty = 0;
                bool handled = false;
                foreach (PositionFill fill in list) {
                    if (handled) {
                        residue.Add(fill);
                        continue;
                    }

                    // An exact match sets handled, so every later fill goes straight to residue
                    // without being examined.
                    if (fill.AbsQuantity <= newFill.AbsQuantity - qty) {
                        handled = fill.AbsQuantity == newFill.AbsQuantity - qty;
                        newList.Add(fill);
                        qty += fill.AbsQuantity;
                    } else {
                        PositionFill residueFill = fill.Split(newFill.AbsQuantity - qty);
                        newList.Add(fill);
                        residue.Add(residueFill);
                        qty = newFill.AbsQuantity;
                        handled = true;
                    }
                }

                // If the closing fill is larger than all open fills, for example -5 against +3,
                // the part that Split(3) returns goes to residue.
                if (qty < newFill.AbsQuantity)
                    residue.Add(newFill.Split(qty));

                // The position is rebuilt from only the matched fills plus the closing fill.
                newList.Add(newFill);
                RecalcPosition(newList);
            }
            return residue;
        }

        internal void AddFills(PositionFillList newFills) {
            RecalcPosition(newFills);
        }

        /// <summary>
        /// Rebuilds from scratch, and AddFill recalculates after each fill, so PreCalculateAverage
        /// runs once per fill.
        /// </summary>
        private void RecalcPosition(PositionFillList fills) {
            ClearFills();
            foreach (PositionFill fill in fills)
                AddFill(fill, true);
        }

        internal void ClearFills() {
            Fills.Clear();
            Long.Clear();
            Short.Clear();
            // A non-detailed position keeps its Net and commissions, because those come from
            // SetNetPosition rather than from fills. _contractType is not reset here.
            if (Detailed) {
                Net.Clear();
                _commissions = 0.0;
            }
        }

        internal void AddFill(PositionFill fill, bool recalculateAveragePosition) {
            if (fill.SourceFill != null) {
                PositionContractType contractType = fill.SourceFill.Order.Contract.Pit ? PositionContractType.Pit : PositionContractType.Electronic;
                if (_contractType == PositionContractType.None)
                    _contractType = contractType;
                else if (_contractType != contractType)
                    _contractType = PositionContractType.Both;
            }
            _openingContractType = PositionContractType.NotAssigned;

            // Weighted average per side: long 2 @ 100 plus a buy of 3 @ 105 gives (200 + 315) / 5
            // = 103.
            int qty = fill.Quantity;
            if (qty > 0) {
                Long.Set(Long.Volume + qty, (Long.Volume * Long.Price + qty * fill.Price) / (Long.Volume + qty));
            } else {
                qty = -qty;
                Short.Set(Short.Volume + qty, (Short.Volume * Short.Price + qty * fill.Price) / (Short.Volume + qty));
            }
            if (Detailed) {
                // Prorates the source fill's base-currency commission. For example, 20 on a 10-lot
                // fill charged to a 4-lot piece adds 8.
                if (fill.SourceFill != null)
                    _commissions += fill.SourceFill.CommissionInBaseCurrency * fill.AbsQuantity / fill.SourceFill.Quantity;
                Net.Set(Long.Volume - Short.Volume, Long.Price + Short.Price);
            }

            _fills.Add(fill);
            // Every fill is repriced to its side's average, so all fills on one side carry the
            // same price after each addition.
            if (Detailed) {
                foreach (PositionFill fl in _fills) {
                    fl.Price = fl.Quantity > 0 ? Long.Price : Short.Price;
                }
            }
            // Date ends up as the timestamp of the most recently added sourced fill, not the
            // latest one in time.
            if (fill.SourceFill != null)
                _date = fill.SourceFill.Timestamp;

            if (recalculateAveragePosition)
                PreCalculateAverage(true);
        }

        /// <summary>
        /// A zero candidate never counts as worse. For a short a higher price is worse, and for a
        /// long or flat position a lower price is worse.
        /// </summary>
        private bool IsWorst(double target, double potential) {
            if (Tools.EqualDouble(potential, 0, 1e-9))
                return false;
            if (Net.Volume < 0)
                return potential > target;
            else
                return potential < target;
        }

        /// <summary>
        /// Starts, inside the session only, from the bid for a long or the ask for a short. It
        /// switches to last if that start is zero or the last price is worse for the holder, then
        /// to settlement if still zero or if the settlement is newer than the chosen last trade.
        /// Example: long with bid 99 and last 98.5 gives 98.5.
        /// </summary>
        private double GetWorstPrice(Price p) {
            double ret = 0;
            if (p != null) {
                bool isInsideMarket = Contract.IsInsideSession(DateTime.Now);
                double price = Net.Volume < 0 ? p.AskPrice : p.BidPrice;
                ret = isInsideMarket ? price : 0.0;
                DateTime timestamp = DateTime.MaxValue;
                if (Tools.EqualDouble(ret, 0, 1e-9) || IsWorst(ret, p.LastPrice)) {
                    ret = p.LastPrice;
                    timestamp = p.LastDateTime;
                }
                // When the session quote is kept, timestamp stays MaxValue, so settlement replaces
                // it only if the quote is zero.
                if (Tools.EqualDouble(ret, 0, 1e-9) || timestamp < p.SettlementDateTime) {
                    ret = p.Settlement;
                }
            }
            if (Tools.EqualDouble(ret, 0, 1e-9)) {
                return Net.Volume < 0 ? double.PositiveInfinity : 0;
            } else {
                double tickSize = Contract.GetPreciseTickSize(ret);
                ret = Math.Round(ret / tickSize) * tickSize;
                return ret;
            }
        }

        /// <summary>
        /// Open gain is contract size × (closing price − net average) × signed net volume. For
        /// example, long 2 @ 100 closing at 103 with size 50 gives 300, and a short gains when the
        /// price falls. Closed gain for a detailed position appears only once flat, as size ×
        /// (short average − long average) × long volume. For example, buying 4 @ 100 and selling 4
        /// @ 103 with size 10 gives 120.
        /// </summary>
        private double _GetCurrencyGain(bool open, PriceMode priceMode) {
            bool settle = priceMode == PriceMode.Settle;
            if (open) {
                // Options, and also forex and equity assets, have no settle-mode open P&L.
                if (Contract.IsOption && priceMode == PriceMode.Settle) {
                    return 0;
                }

                double closingPrice;
                if (Contract.IsForex || Contract.IsEquityAsset || Contract.IsOption) {
                    if (settle)
                        return 0;
                    Price pr = Contract.InternalCurrentPrice;
                    if (pr == null)
                        return 0;
                    closingPrice = ClosingPrice;
                } else {
                    // Worst mode uses MarketPrice. Last mode falls back to settlement when the
                    // last price is effectively zero, and Settle mode takes settlement from the
                    // electronic-first price source.
                    if (priceMode == PriceMode.Worst) {
                        closingPrice = MarketPrice;
                    } else {
                        Price price = settle ? _GetLastPriceForSettle() : _GetLastPrice();
                        if (price == null)
                            return 0;
                        closingPrice = settle || Math.Abs(price.LastPrice) < float.Epsilon ? price.Settlement : price.LastPrice;
                    }
                    // Settlement is rounded to 7 decimals rather than to the tick.
                    if (settle)
                        closingPrice = Math.Round(closingPrice, 7);
                    else
                        closingPrice = Math.Round(closingPrice / Contract.TickSize) * Contract.TickSize;
                }
                // A zero closing price yields no open gain, except in settle mode.
                if (Math.Abs(closingPrice) < float.Epsilon && !settle)
                    return 0;

                return ContractSize * (closingPrice - Net.Price) * Net.Volume;

            } else {
                if (Detailed) {
                    if (Net.Volume != 0)
                        return 0;

                    return ContractSize * (Short.Price - Long.Price) * Long.Volume;
                }
                return _preCalcCurrencyNetGain;
            }
        }


        /// <summary>
        /// For a detailed position all accumulated commission counts as open while it holds volume
        /// and as realized once flat. A non-detailed position returns the values cached by
        /// PreCalculateAverage.
        /// </summary>
        private double _GetCommissions(bool open) {
            if (Detailed) {
                if (open && Net.Volume == 0)
                    return 0;
                if (!open && Net.Volume != 0)
                    return 0;

                return _commissions;
            }
            return open ? _preCalcOpenCommissions : _preCalcRealizedCommissions;
        }


        private PositionContractType _GetContractType() {
            // A position without sourced fills is reported as Both.
            return _contractType != PositionContractType.None ? _contractType : PositionContractType.Both;
        }

        /// <summary>
        /// A non-detailed position takes the route of the account's open detailed position for this
        /// contract, or its own route if none is open, and caches it until the next AddFill.
        /// </summary>
        private PositionContractType _GetOpeningContractType() {
            if (!Detailed) {
                if (_openingContractType == PositionContractType.NotAssigned) {
                    Position openPosition = Account.DetailedPositions.GetOpenPosition(Contract);
                    _openingContractType = openPosition != null ? openPosition.ContractType : ContractType;
                }
                return _openingContractType;
            } else {
                return ContractType;
            }
        }

        /// <summary>
        /// Used only when both pit and electronic quotes exist. If their last trades are more than
        /// a minute apart, the fresher quote wins. Otherwise the opening route decides, with Both
        /// favouring electronic. When either quote is missing, the contract's own current price is
        /// used.
        /// </summary>
        private Price _GetLastPrice() {
            Contract contract = Contract;
            if (contract.PitContract != null && contract.PitContract.InternalCurrentPrice != null) {
                if (contract.ElectronicContract != null && contract.ElectronicContract.InternalCurrentPrice != null) {
                    Price electronicPrice = contract.ElectronicContract.InternalCurrentPrice;
                    Price pitPrice = contract.PitContract.InternalCurrentPrice;

                    if ((electronicPrice.LastDateTime - pitPrice.LastDateTime).Duration().TotalMinutes > ElectronicPriceTimePreference) {
                        return (electronicPrice.LastDateTime > pitPrice.LastDateTime) ? electronicPrice : pitPrice;
                    } else {
                        if (OpeningContractType == PositionContractType.Electronic)
                            return electronicPrice;
                        else if (OpeningContractType == PositionContractType.Pit)
                            return pitPrice;
                        else if (OpeningContractType == PositionContractType.Both) {
                            return (electronicPrice.LastDateTime.AddMinutes(ElectronicPriceTimePreference) > pitPrice.LastDateTime) ? electronicPrice : pitPrice;
                        }
                    }
                }
            }
            return contract.InternalCurrentPrice;
        }

        /// <summary>
        /// Prefers the electronic quote, then the pit quote, then the contract's own price.
        /// </summary>
        private Price _GetLastPriceForSettle() {
            Contract contract = Contract;
            if (Contract.ElectronicContract != null && Contract.ElectronicContract.InternalCurrentPrice != null) {
                contract = Contract.ElectronicContract;
            } else if (Contract.PitContract != null && Contract.PitContract.InternalCurrentPrice != null) {
                contract = Contract.PitContract;
            }
            return contract.InternalCurrentPrice;
        }

        /// <summary>
        /// For mixed routes the symbol shows the electronic symbol followed by the pit symbol in
        /// parentheses.
        /// </summary>
        private string _GetDisplayContractSymbol() {
            if (ContractType == PositionContractType.Electronic && Contract.ElectronicContract != null) {
                return Contract.ElectronicContract.Symbol;
            } else if (ContractType == PositionContractType.Pit && Contract.PitContract != null) {
                return Contract.PitContract.Symbol;
            } else if (ContractType == PositionContractType.Both && Contract.ElectronicContract != null && Contract.PitContract != null) {
                return Contract.ElectronicContract.Symbol + "(" + Contract.PitContract.Symbol + ")";
            } else {
                return Contract.PositionContract.Symbol;
            }
        }

        private Contract _GetPositionContract() {
            if (ContractType == PositionContractType.Electronic && Contract.ElectronicContract != null)
                return Contract.ElectronicContract;
            else if (ContractType == PositionContractType.Pit && Contract.PitContract != null)
                return Contract.PitContract;
            else
                return Contract.PositionContract;
        }

        /// <summary>
        /// A positive delta adds to the long side. For the short side, delta is negated, so a
        /// negative delta adds to the short volume. The average is recomputed by weighting, and it
        /// resets to 0 when the side's volume reaches zero.
        /// </summary>
        internal void AdjustQty(bool isLong, int delta, double price, Fill sourceFill) {
            if (isLong) {
                int lqty = Long.Volume + delta;
                Long.Set(lqty, lqty == 0 ? 0 : (Long.Volume * Long.Price + delta * price) / lqty);
            } else {
                delta = -delta;
                int sqty = Short.Volume + delta;
                Short.Set(sqty, sqty == 0 ? 0 : (Short.Volume * Short.Price + delta * price) / sqty);
            }
            if (Detailed) {
                if (sourceFill != null)
                    _commissions += sourceFill.CommissionInBaseCurrency * delta / sourceFill.Quantity;
                Net.Set(Long.Volume - Short.Volume, Long.Price + Short.Price);
            }
        }

        /// <summary>
        /// A fill counts as after the cut-off if it is more than 100 ms past the cut-off timestamp
        /// or has a later trade date.
        /// </summary>
        internal bool IsAfterCutOff(Fill fill) {
            return (fill.Timestamp - CutOff).TotalMilliseconds > 100
                || CutOffTradeDate < fill.TradeDate;
        }

        #region Settled P&L
        /// <summary>
        /// Converts contract currency into account base currency. For example, 1.10 / 1.0 gives a
        /// factor of 1.10.
        /// </summary>
        private double CurrencyRate {
            get { return Contract.Currency.CurrentPrice / Account.BaseCurrency.CurrentPrice; }
        }

        public double CurrencyNetGain {
            get { return _GetCurrencyGain(false, PriceMode.Last); }
        }
        public double NetGain {
            // Commissions are already in base currency, so they are subtracted after conversion
            // rather than converted.
            get { return CurrencyNetGain * CurrencyRate - RealizedCommissions; }
        }

        public double CurrencyOTE {
            get { return _GetCurrencyGain(true, PriceMode.Last); }
        }
        public double OTE {
            get { return CurrencyOTE * CurrencyRate - OpenCommissions; }
        }

        public double CurrencyGain {
            get { return CurrencyNetGain + CurrencyOTE; }
        }
        public double Gain {
            get { return NetGain + OTE; }
        }

        // PriceMode.Settle
        public double CurrencySettlePnL {
            // Unlike NetGain and OTE, the settle and worst-price P&L figures do not subtract
            // commissions.
            get { return _GetCurrencyGain(true, PriceMode.Settle); }
        }
        public double SettlePnL {
            get { return CurrencySettlePnL * CurrencyRate; }
        }

        // PriceMode.Worst
        public double CurrencyHypoPnL {
            get { return _GetCurrencyGain(true, PriceMode.Worst); }
        }
        public double HypoPnL {
            get { return CurrencyHypoPnL * CurrencyRate; }
        }

        #endregion
    }
}
