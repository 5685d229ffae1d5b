/*
 * Represents one product and the contracts listed under it, built from a data record plus its
 * group, currency and exchange. Each contract added later is also registered with the group and
 * may refine the product's kind and compound type. The class picks the nearest unexpired contracts
 * by expiration month and derives a base symbol from a full contract symbol. It also resolves
 * which continuous-contract rule applies: a user rule overrides the server rule, and a lazily
 * built default is the last resort. Session times are shifted into local time at construction.
 */
namespace TORLAFEN.API {
    using TORLAFEN.API.Bases;
    using TORLAFEN.ContinuousContracts;
    using TORLAFEN.Data;
    using TORLAFEN.Data.Continuous;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class BaseContract : NamedObject {
        private float _finalOffset;
        internal readonly int FrontExpirationMonth;
        private readonly double _contractSize;
        private readonly Currency _currency;
        private readonly System.TimeSpan _dayClose;
        private readonly string _description;
        private readonly Exchange _exchange;
        private readonly ContractGroup _group;
        private readonly int _priceFormat;
        private readonly int _priceMultiplier;
        private readonly double _strikeDisplayFactor;
        private readonly PropertyList _props;
        private readonly System.TimeSpan _startTime;
        private readonly System.TimeSpan _stopTime;
        private readonly ContractType _type;
        private readonly CommissionList _commissions = new CommissionList();
        private readonly ContractList _contracts = new ContractList();
        private ContractKind _contractKind = ContractKind.Future;
        internal TORLAFEN.Data.Margin Margin;
        private ProductCalendar _productCalendar;
        private List<Offset> _continuousOffsets;
        private static TORLAFEN.Data.ContinuousContractRule _defaultDataRule;
        private ContinuousContractRule _continuousContractRule;
        private ContinuousContractRule _defaultRule;
        private ContinuousContractRule _userContinuousContractRule;
        private CompoundType _compoundType;

        internal BaseContract(TORLAFEN.Data.BaseContract bc, ContractGroup group, Currency cur, Exchange ex) : base(bc.ID, bc.Symbol) {
            Action<BaseContractExtendedParameter> action1 = null;
            this._description = bc.Description;
            this._currency = cur;
            this._exchange = ex;
            this._priceFormat = bc.PriceFormat;
            this._priceMultiplier = bc.PriceMultiplier;
            // A zero strike display factor becomes 1.0, which leaves strikes unscaled.
            this._strikeDisplayFactor = Tools.EqualDouble(bc.StrikeDisplayFactor, 0.0) ? 1.0 : bc.StrikeDisplayFactor;
            this._group = group;
            this._type = bc.Type;
            // Start, stop and day-close times are shifted by the local UTC offset taken at
            // construction; e.g. 14:30 plus an offset of -5 hours gives 9:30. The fields are
            // readonly, so the offset is never recomputed, and a later daylight-saving change is
            // not reflected.
            TimeSpan tzOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            this._startTime = bc.StartTime + tzOffset;
            this._stopTime = bc.StopTime + tzOffset;
            this._dayClose = bc.DayClose + tzOffset;
            this._contractSize = bc.ContractSize;
            this._contractKind = bc.ContractKind;
            this.CompoundType = bc.CompoundType;
            this.FrontExpirationMonth = bc.FrontExpirationMonth;
            this._props = new PropertyList();
            if (bc.ExtParams != null) {
                // Parameters are sorted by ID in the source record's own list before being
                // applied. When two share a name, the one with the higher ID is applied last.
                bc.ExtParams.Sort((Comparison<BaseContractExtendedParameter>) ((x, y) => x.ID.CompareTo(y.ID)));
                if (action1 == null) {
                    action1 = param => this._props.Update(param.Name, param.Value);
                }
                bc.ExtParams.ForEach(action1);
            }
        }

        /// <summary>
        /// Walks Contracts in list order and keeps only unexpired ones. A new group is counted each
        /// time the expiration month differs from the previous kept contract, so grouping depends
        /// on list order. With both months and years given, it keeps contracts whose month and year
        /// appear in those lists and ignores nearestNumber. Otherwise it stops once more than
        /// nearestNumber groups are seen, where 0 or less means no limit; e.g. months A, A, B, C
        /// with nearestNumber 2 return A, A, B.
        /// </summary>
        public System.Collections.Generic.List<Contract> GetContracts(int nearestNumber, List<int> months, List<int> years) {
            System.Collections.Generic.List<Contract> list = new System.Collections.Generic.List<Contract>();
            int num = 0;
            int month = 0;
            using (IEnumerator<Contract> enumerator = ((IEnumerable<Contract>) this.Contracts).GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    Contract current = enumerator.Current;
                    if ((current.ExpirationDate >= DateTime.Now) && ((months == null) || (years == null) || ((months.IndexOf(current.Month) > -1) && (years.IndexOf(current.Year) > -1)))) {
                        if (month != current.ExpirationMonth) {
                            num++;
                            month = current.ExpirationMonth;
                        }
                        if (((months == null) || (years == null)) && ((nearestNumber > 0) && (num > nearestNumber))) {
                            break;
                        }
                        list.Add(current);
                    }
                }
            }
            return list;
        }

        public Contract GetNearestContract() {
            System.Collections.Generic.List<Contract> nearestContracts = this.GetNearestContracts(1);
            // Null when no unexpired contract exists.
            return ((nearestContracts.Count > 0) ? nearestContracts[0] : null);
        }

        public System.Collections.Generic.List<Contract> GetNearestContracts(int nearestNumber) {
            return this.GetContracts(nearestNumber, null, null);
        }

        public override string ToString() {
            return this.Symbol;
        }

        internal Contract CreateForward(DateTime settlementDate) {
            // Only a forex-forward product can make a forward. The forward takes its tick size
            // from the first listed contract, with contract size 1 and the product symbol.
            if (this.ContractKind != ContractKind.ForexForward) {
                throw new Exception($"Cannot create forward for {this.Symbol}");
            }
            TORLAFEN.Data.Contract cd = new TORLAFEN.Data.Contract {
                ContractSize = 1.0,
                TickSize = this.Contracts.First.TickSize,
                Symbol = this.Symbol,
                ExpirationDate = settlementDate,
                EleSymbol = this.Symbol,
                CurrencyID = this.Currency.ID,
                BaseContractID = base.ID,
                ContractKind = ContractKind.ForexForward
            };
            return new Contract(null, cd, null, null, this);
        }

        /// <summary>
        /// Also adds the contract to the group's list. While the kind is Future, it is replaced by
        /// the first added contract whose kind is neither Future nor Continuous, and after that it
        /// stays; e.g. adding Future, Option, EquityOption leaves Option.
        /// </summary>
        internal void Add(Contract c) {
            this._contracts.Add(c);
            this._group.Contracts.Add(c);
            if ((this._contractKind == ContractKind.Future) && ((this._contractKind != c.ContractKind) && (c.ContractKind != ContractKind.Continuous))) {
                this._contractKind = c.ContractKind;
            }
            // While the compound type is Unknown, it is copied from each added contract until one
            // supplies a known value.
            if (this.CompoundType == CompoundType.Unknown) {
                this.CompoundType = c.CompoundType;
            }
        }

        internal void Add(List<Data.ContractMonth> productCalendar) {
            this._productCalendar = new ProductCalendar(this, productCalendar);
        }

        /// <summary>
        /// A server rule change clears the cached offsets only when there is no user rule, because
        /// ContinuousContractRule would still return the user rule.
        /// </summary>
        internal void SetContinuousContractRule(TORLAFEN.Data.ContinuousContractRule rule) {
            this._continuousContractRule = (rule != null) ? new ContinuousContractRule(rule, this, false) : null;
            if (this._userContinuousContractRule == null) {
                this.ContinuousOffsets = null;
            }
        }

        /// <summary>
        /// Setting or clearing the user rule always clears the offsets, which also resets
        /// FinalOffset to 0.
        /// </summary>
        internal void SetUserContinuousContractRule(TORLAFEN.Data.ContinuousContractRule rule) {
            this._userContinuousContractRule = (rule != null) ? new ContinuousContractRule(rule, this, true) : null;
            this.ContinuousOffsets = null;
        }

        /// <summary>
        /// First removes the first parenthesised part, running to the end if it is unclosed, and
        /// recurses. Otherwise it strips a trailing ' C' or ' P' strike when the strike parses as a
        /// number and starts past index 3, then drops the last two characters. E.g. ESZ3 gives ES,
        /// and ABCDZ3 C4500 gives ABCD. Symbols of two characters or fewer are returned unchanged.
        /// </summary>
        public static string GetBaseNameBySymbol(string symbol) {
            string baseName;
            int startIndex = symbol.IndexOf("(");
            if (startIndex > -1) {
                int index = symbol.IndexOf(")", startIndex);
                if (index == -1) {
                    index = symbol.Length - 1;
                }
                symbol = symbol.Remove(startIndex, (index - startIndex) + 1);
                baseName = GetBaseNameBySymbol(symbol);
            } else if (symbol.Length > 2) {
                int num = symbol.IndexOf(" C");
                if (num == -1) {
                    num = symbol.IndexOf(" P");
                }
                if (num > 3) {
                    double num3;
                    if (double.TryParse(symbol.Substring(num + 2), out num3)) {
                        symbol = symbol.Substring(0, num);
                    }
                }
                baseName = symbol.Substring(0, symbol.Length - 2);
            } else {
                baseName = symbol;
            }
            return baseName;
        }

        public string Symbol {
            get {
                return base.Name;
            }
        }

        /// <summary>
        /// Returns the description, not the inherited name, which Symbol exposes.
        /// </summary>
        public string Name {
            get {
                return this._description;
            }
        }

        public Currency Currency {
            get {
                return this._currency;
            }
        }

        public Exchange Exchange {
            get {
                return this._exchange;
            }
        }

        /// <summary>
        /// Falls back to 1.0 when no contract is listed.
        /// </summary>
        [Obsolete("Please use Contract.TickSize")]
        public double TickSize {
            get {
                return ((this.First != null) ? this.First.TickSize : 1.0);
            }
        }

        [Obsolete("Please use Contract.ContractSize")]
        public double ContractSize {
            get {
                return this._contractSize;
            }
        }

        public int PriceFormat {
            get {
                return this._priceFormat;
            }
        }

        public int PriceMultiplier {
            get {
                return this._priceMultiplier;
            }
        }

        public double StrikeDisplayFactor {
            get {
                return this._strikeDisplayFactor;
            }
        }

        public ContractGroup ContractGroup {
            get {
                return this._group;
            }
        }

        public CommissionList Commissions {
            get {
                return this._commissions;
            }
        }

        public ContractType Type {
            get {
                return this._type;
            }
        }

        public TimeSpan StartTime {
            get {
                return this._startTime;
            }
        }

        public TimeSpan StopTime {
            get {
                return this._stopTime;
            }
        }

        public TimeSpan DayClose {
            get {
                return this._dayClose;
            }
        }

        public ContractList Contracts {
            get {
                return this._contracts;
            }
        }

        public ProductCalendar ProductCalendar {
            get {
                return this._productCalendar;
            }
        }

        public Contract First {
            get {
                return this._contracts.First;
            }
        }

        /// <summary>
        /// Zero while no margin has been set; the same holds for MaintenanceMargin.
        /// </summary>
        public double InitialMargin {
            get {
                return ((this.Margin != null) ? this.Margin.Initial : 0.0);
            }
        }

        public double MaintenanceMargin {
            get {
                return ((this.Margin != null) ? this.Margin.Maintenance : 0.0);
            }
        }

        /// <summary>
        /// Relies on enum order: every kind from FutureCompound upwards counts as compound.
        /// </summary>
        public bool IsCompound {
            get {
                return (this._contractKind >= ContractKind.FutureCompound);
            }
        }

        public bool IsOption {
            get {
                return ((this._contractKind == ContractKind.Option) || (this._contractKind == ContractKind.EquityOption));
            }
        }

        public bool IsFuture {
            get {
                return (this._contractKind == ContractKind.Future);
            }
        }

        public ContractKind ContractKind {
            get {
                return this._contractKind;
            }
        }

        public CompoundType CompoundType {
            get {
                return this._compoundType;
            }
            private set {
                this._compoundType = value;
            }
        }

        public bool HasOptionLegs {
            get {
                return ((this._contractKind == ContractKind.OptionsCompound) || (this._contractKind == ContractKind.GenericCompound));
            }
        }

        public bool HasOnlyFutureLegs {
            get {
                return (this._contractKind == ContractKind.FutureCompound);
            }
        }

        /// <summary>
        /// Setting the offsets recomputes FinalOffset as the sum of their deltas; e.g. 0.5, -0.25
        /// and 1.0 give 1.25, and null gives 0.
        /// </summary>
        internal System.Collections.Generic.List<Offset> ContinuousOffsets {
            get {
                return this._continuousOffsets;
            }
            set {
                this.FinalOffset = 0f;
                if (value != null) {
                    foreach (Offset offset in value) {
                        this.FinalOffset += offset.Delta;
                    }
                }
                this._continuousOffsets = value;
            }
        }

        internal float FinalOffset {
            get {
                return this._finalOffset;
            }
            private set {
                this._finalOffset = value;
            }
        }

        /// <summary>
        /// Built once and shared by every product: the default splicing rule with no price
        /// adjustment, serialized into a data rule.
        /// </summary>
        private static TORLAFEN.Data.ContinuousContractRule DefaultDataRule {
            get {
                if (_defaultDataRule == null) {
                    SplicingRule rule = SplicingRule.CreateDefault();
                    _defaultDataRule = new TORLAFEN.Data.ContinuousContractRule { 
                        Adjustment = SplicingRulePriceAdjustment.None,
                        Splicing = rule.Splicing,
                        Rule = rule.Serialize()
                    };
                }
                return _defaultDataRule;
            }
        }

        private ContinuousContractRule DefaultRule {
            get {
                return (this._defaultRule ?? (this._defaultRule = new ContinuousContractRule(DefaultDataRule, this, false)));
            }
        }

        /// <summary>
        /// Returns the user rule first, then the server rule, then a per-product default built on
        /// first use.
        /// </summary>
        public ContinuousContractRule ContinuousContractRule {
            get {
                return (this._userContinuousContractRule ?? (this._continuousContractRule ?? this.DefaultRule));
            }
        }

        public PropertyList Properties {
            get {
                return this._props;
            }
        }
    }
}
