using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;
using CommonLegDeclaration = TORLAFEN.Data.Compound.CommonLegDeclaration;

namespace TORLAFEN.API
{
  public class Contract : Bases.IDObject<Contract.ContractKey>, IKeyed<ContractSortKey>, IComparable<Contract>
  {
    private const char ContinuousContractChar = '@';
    public struct ContractKey:IComparable<ContractKey>
    {
      public int ContractID;
      public bool Pit;


      internal ContractKey(int contractID, bool pit)
      {
        ContractID = contractID;
        Pit = pit;
      }

      public int CompareTo(ContractKey other)
      {
        // Orders by ContractID first; for equal IDs the electronic key (Pit false) sorts before
        // the pit key, so the two sessions of one contract stay adjacent.
        return ContractID < other.ContractID
                 ? -1
                 : ContractID > other.ContractID
                     ? 1
                     : !Pit && other.Pit
                         ? -1
                         : Pit && !other.Pit
                             ? 1
                             : 0;
      }

      public override int GetHashCode()
      {
        // Negating the ID for electronic keys gives the pit and electronic keys of the same
        // contract different hashes. An ID of 0 hashes to 0 either way.
        return Pit ? ContractID : -ContractID;
      }
    }

    private readonly RiskLimitsTypeList _riskLimitsTypes = new RiskLimitsTypeList();
    internal int PriceSubscriptionCounter = 0;
    internal int DOMSubscriptionCounter = 0;
    internal int HistogramSubscriptionCounter = 0;
    internal double InitialMargin = 0;
    internal double MaintenanceMargin = 0;

    private readonly Core _core;
    private string _symbol;
    private readonly bool _put;
    private readonly float _strike;
    private readonly BasicList<Leg> _legs = new BasicList<Leg>();
    private readonly ContractList _options = new ContractList();
    internal readonly ContractSortKey SortKey;
    private readonly DateTime _expirationTime;
    private readonly bool _hasOptions;
    internal Contract ParentDOMContinuousContract = null;
    internal Contract ParentPriceContinuousContract = null;
    private double _contractSize;
    internal Subscription PriceSubscription;
    private DOM _dom;
    internal Subscription DOMSubscription;
    private Histogram _histogram;
    internal Subscription HistogramSubscription;
    private readonly Contract _parentContract;
    private Contract _usdRateContract;
    internal bool LockSubscription = false;

    internal Contract(Core core, TORLAFEN.Data.Contract contract, Contract parent, List<Leg> legs, BaseContract baseContract)
      : base (new ContractKey(contract.ID, baseContract.Type == ContractType.Pit))
    {
      _core = core;
      _parentContract = parent;
      BaseContract = baseContract;
      TickSize = contract.TickSize;
      _contractSize = contract.ContractSize;
      _strike = (float)contract.Strike;
      _put = contract.Put;
      ExpirationDate = contract.ExpirationDate;
      if (contract.ExpirationTime != new DateTime())
      {
        _expirationTime = contract.ExpirationTime.ToLocalTime();
      }

      ExpirationType = contract.ExpirationType;
      _hasOptions = contract.FirstChildOptionsID == 0 ? false : true;


      // The numeric part of the sort key packs strike and side into one int: strike 12.5 on a put
      // gives 1250000 + 1 = 1250001, so a put sorts right after the call at the same strike. The
      // cast truncates, and strikes above about 21474 overflow int.
      SortKey = new ContractSortKey(baseContract.Symbol, contract.ExpirationMonth, (int)(_strike*100000) + (_put ? 1 : 0));
      _symbol = baseContract.Symbol;

      // A contract-level kind of 0 means "not set", so the kind is inherited from the base
      // product.
      ContractKind = (int)contract.ContractKind == 0
       ? baseContract.ContractKind
       : contract.ContractKind;

      InitialMargin = contract.Initial;
      MaintenanceMargin = contract.Maintenance;

      // Instruments without an expiry get a fixed sort month and an ExpirationDate of MaxValue.
      // That keeps HasExpiration false for them and gives them one common sort position per base
      // symbol.
      if (ContractKind == ContractKind.Forex ||
          baseContract.ContractKind == ContractKind.Equity ||
          baseContract.ContractKind == ContractKind.EquityIndex ||
          baseContract.ContractKind == ContractKind.MutualFund ||
          baseContract.ContractKind == ContractKind.Bond)
      {
        SortKey = new ContractSortKey(baseContract.Symbol, 201712, 0);
        ExpirationDate = DateTime.MaxValue;
        // Forex keeps the base symbol, while equities, indices, funds and bonds take their own
        // contract symbol.
        if (baseContract.ContractKind != ContractKind.Forex)
          _symbol = contract.Symbol;
      }
      else if (baseContract.ContractKind == ContractKind.EquityOption)
      {
        // This relies on MonthYear and Suffix, which read BaseContract and ContractKind, so
        // BaseContract, ExpirationType and the kind must be assigned before this branch. The
        // parent must be non-null for equity options.
        _symbol = string.Format("{0} {1} {2}", parent.Symbol, MonthYear, Suffix);
      }
      else if (baseContract.ContractKind == ContractKind.Option)
      {
        _symbol = baseContract.Symbol + GetMonthYear(contract.ExpirationMonth) + " " + TORLAFEN.Data.Contract.GetSuffix(baseContract.ContractKind, _put, _strike, baseContract.StrikeDisplayFactor);
      }
      else if ((int)ContractKind >= 256)
      {
        ProcessCompound(contract.Compound, legs);
      }
      else if (ContractKind == ContractKind.ForexForward)
      {
        // The sort key uses the real expiry as a two-digit-year month and puts the day in the
        // secondary field. For example, 15 Mar 2024 gives month 2403 and secondary 15, so forwards
        // sort by date.
        SortKey = new ContractSortKey(baseContract.Symbol, (ExpirationDate.Year - 2000) * 100 + ExpirationDate.Month, ExpirationDate.Day);
        _symbol = contract.Symbol;
      }
      else if (ContractKind == ContractKind.Continuous)
      {
        _symbol = ContinuousContractChar + baseContract.Symbol;
      }
      else
      {
        _symbol = baseContract.Symbol + MonthYear;
      }

      // Each contract starts as its own pit or electronic side. SetOtherContract later links the
      // opposite session.
      if (Pit)
        PitContract = this;
      else
        ElectronicContract = this;
    }

    #region Contract backing properties

    #region strike

    /// <summary>
    /// Option Strike.
    /// </summary>
    public float Strike
    {
      get { return _strike; }
    }

    #endregion

    #region put

    /// <summary>
    /// True if option is put, false if option is call
    /// </summary>
    public bool Put
    {
      get { return _put; }
    }

    #endregion

    #region contractKind

    /// <summary>
    /// The kind of contract
    /// </summary>
    internal ContractKind ContractKind { get; private set; }

    #endregion

    #region suffix

    /// <summary>
    /// For an option this is the Put or Call or Strike, otherwise it's an empty string.
    /// </summary>
    public string Suffix
    {
      get { return IsOption ? TORLAFEN.Data.Contract.GetSuffix(BaseContract.ContractKind, _put, _strike, BaseContract.StrikeDisplayFactor) : string.Empty; }
    }

    #endregion

    #region LastPrice

    internal double LastPrice
    {
      get
      {
        return InternalCurrentPrice != null ? InternalCurrentPrice.LastPrice : 0;
      }
    }

    #endregion

    #endregion

    #region Contract public properties

    #region ID

    /// <summary>
    /// Contract ID.
    /// </summary>
    public int ID
    {
      get
      {
        return base.ID.ContractID;
      }
    }

    #endregion

    #region Symbol

    /// <summary>
    /// Contract Symbol
    /// </summary>
    public string Symbol
    {
      get
      {
        return _symbol;
      }
    }

    #endregion

    #region BaseSymbol

    /// <summary>
    /// The BaseContract Symbol
    /// </summary>
    public string BaseSymbol
    {
      get
      {
        return SortKey.BaseSymbol;
      }
    }

    #endregion

    #region BaseContract

    /// <summary>
    /// Access to the underlying Product definition.
    /// </summary>
    public BaseContract BaseContract
    {
      get;
      internal set;
    }

    #endregion

    #region Name

    /// <summary>
    /// Gets the full name or description of the product.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Not that difficult to read and maintain as is.")]
    public string Name
    {
      get
      {
        return 
          ParentContract != null && BaseContract.ContractKind == ContractKind.EquityOption 
          ? ParentContract.Name 
          : BaseContract.Name;
      }
    }
    #endregion

    #region Currency

    /// <summary>
    /// Access to the Currency class that contains currency identification information.
    /// </summary>
    public Currency Currency
    {
      get
      {
        return BaseContract.Currency;
      }
    }

    #endregion

    #region Exchange

    /// <summary>
    /// Access to the Exchange class that contains exchange identification information.
    /// </summary>
    public Exchange Exchange
    {
      get
      {
        return BaseContract.Exchange;
      }
    }

    #endregion

    #region TickSize

    /// <summary>
    /// The minimum tick of the price of a product.
    /// </summary>
    public double TickSize
    {
      get;
      private set;
    }

    #endregion

    #region ContractSize

    /// <summary>
    /// The nominal size of the contract.
    /// </summary>
    public double ContractSize
    {
      get
      {
        // A contract size of zero defers to the base product's size.
        return _contractSize == 0 ? BaseContract.ContractSize : _contractSize;
      }
    }

    #endregion

    #region PriceFormat

    /// <summary>
    /// Identifies the formatting used when dealng with bonds.
    /// If <see cref="PriceFormat"/>=1, they are decimals.
    /// If <see cref="PriceFormat"/>=32, they are treated as fractions based on 32.
    /// If <see cref="PriceFormat"/>=128, they are treated as fractions based on 128.
    /// </summary>
    public int PriceFormat //bonds
    {
      get
      {
        return BaseContract.PriceFormat;
      }
    }

    #endregion

    #region PriceMultiplier

    /// <summary>
    /// This defines a display price multiplier not related to trading.
    /// </summary>
    public int PriceMultiplier
    {
      get
      {
        return BaseContract.PriceMultiplier;
      }
    }
    #endregion

    #region ExpirationDate
    /// <summary>
    /// The date after which no trades can be done for a given product.
    /// </summary>
    public DateTime ExpirationDate
    {
      get;
      private set;
    }

    #endregion ExpirationDate

    #region ExpirationTime

    /// <summary>
    /// The exact expiration time
    /// </summary>
    [Obsolete("Not supported at this time")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DateTime ExpirationTime
    {
      get
      {
        return _expirationTime;
      }
    }

    #endregion ExpirationTime

    #region Expiration (YYYYMM)

    /// <summary>
    /// The expiration date of a specific contract to identify it from others with the same base product. 
    /// </summary>
    public int ExpirationMonth
    {
      get { return SortKey.MonthYear; }
    } 

    #endregion ExpirationMonth

    #region ExpirationType

    /// <summary>
    /// Index or Stock expiration type for supported option products.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ExpirationType ExpirationType
    {
      get;
      private set;
    }

    #endregion ExpirationType

    #region Month

    /// <summary>
    /// Month of expiration (1-12)
    /// </summary>
    public int Month
    {
      get
      {
        return ExpirationMonth % 100;
      }
    }

    #endregion Month

    #region MonthChar

    /// <summary>
    /// Month code of the expiration date ('F' - 'Z')
    /// </summary>
    public char MonthChar
    {
      get
      {
        // The same letters as GetMonthYear, indexed by month 1–12. A month of 0 gives a blank.
        return Month > 0 ? "FGHJKMNQUVXZ"[Month - 1] : ' ';
      }
    }

    #endregion MonthChar

    #region Year

    /// <summary>
    /// Year of expiration.
    /// </summary>
    public int Year
    {
      get
      {
        return ExpirationMonth / 100;
      }
    }

    #endregion Year

    #region MonthYear
    /// <summary>
    /// Month code + 1 digit year representation of the expiration date ("F0" - "Z9")
    /// </summary>
    public string MonthYear
    {
      get
      {
        return BaseContract.ContractKind == ContractKind.EquityOption
          ? TORLAFEN.Data.Contract.GetEquityOptionsExpiration(ExpirationType, ExpirationMonth)
          : TORLAFEN.Data.Contract.GetMonthYear(ExpirationMonth);
      }
    }

    #endregion MonthYear

    #region Tenor
    /// <summary>
    /// Tenor of the contract
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Tenor Tenor
    {
      get
      {
        return TORLAFEN.Data.Contract.GetTenorFromDate(ExpirationDate);
      }
    }
    #endregion Tenor


    #region UsdRateContract

    /// <summary>
    /// Returns USD pair of the contract, i.e. USD contract for USD/CAD or CAD cantract for CAD/USD.
    /// </summary>
    internal Contract UsdRateContract
    {
      // This is cached only when found. A null result is looked up again on each access.
      get { return _usdRateContract ?? (_usdRateContract = FindUsdRateContract()); }
    }

    #endregion UsdRateContract

    #region ContractGroup

    /// <summary>
    /// Specify grouping of contracts for estimating P/L.
    /// </summary>
    public ContractGroup ContractGroup
    {
      get
      {
        return BaseContract.ContractGroup;
      }
    }

    #endregion ContractGroup

    #region Commissions

    /// <summary>
    /// Commission chargable by the platform only.
    /// </summary>
    public CommissionList Commissions
    {
      get
      {
        return BaseContract.Commissions;
      }
    }
    #endregion Commissions

    #region Type

    /// <summary>
    /// <see cref="ContractType"/> the product belongs to.
    /// </summary>
    public ContractType Type
    {
      get
      {
        return BaseContract.Type;
      }
    }

    #endregion Type

    #region Spread

    /// <summary>
    /// True if the product is a two leg compound.
    /// </summary>
    [Obsolete]
    public bool IsSpread
    {
      get 
      {
        return IsCompound && _legs.Count == 2;
      }
    }

    #endregion Spread

    #region StartTime
    /// <summary>
    /// Start of Session time.
    /// </summary>
    public TimeSpan StartTime
    {
      get { return BaseContract.StartTime; }
    }
    #endregion StartTime

    #region StopTime
    /// <summary>
    /// End of Session time.
    /// </summary>
    public TimeSpan StopTime
    {
      get { return BaseContract.StopTime; }
    }
    #endregion StopTime

    #region Price

    /// <summary>
    /// Gets the latest price for the contract
    /// </summary>
    public Price CurrentPrice
    {
      get
      {
        return InternalCurrentPrice;
      }
    }

    /// <summary>
    /// Internal accessor for current price.
    /// </summary>
    internal Price InternalCurrentPrice { get; private set; }

    #endregion Price

    #region Histogram

    /// <summary>
    /// Gets histogram data if <see cref="Contract"/> has been subscribed.
    /// </summary>
    public Histogram Histogram
    {
      get
      {
        return _histogram;
      }
      internal set
      {
        _histogram = value;
      }
    }

    #endregion Histogram

    #region DOM

    /// <summary>
    /// Gets depth of market data if <see cref="Contract"/> has been subscribed.
    /// </summary>
    public DOM DOM
    {
      // DOM is created lazily, so it is never null to callers.
      get { return _dom ?? (_dom = new DOM()); }
      internal set { _dom = value; }
    }

    #endregion DOM

    #region ElectronicContract

    /// <summary>
    /// Returns electronic contract for contracts with both electronic and pit session.
    /// </summary>
    public Contract ElectronicContract { get; private set; }

    #endregion ElectronicContract

    #region PitContract

    /// <summary>
    /// Returns pit contract for contracts with both electronic and pit session.
    /// </summary>
    public Contract PitContract { get; private set; }

    #endregion PitContract

    #region PositionContract
    /// <summary>
    /// <c>Contract</c> that positions should be based upon.
    /// </summary>
    /// <remarks>
    /// Order of return is <see cref="Contract.ElectronicContract"/> or <see cref="Contract.PitContract"/>.
    /// </remarks>
    public Contract PositionContract
    {
      get
      {
        return ElectronicContract ?? PitContract;
      }
    }

    #endregion PositionContract

    #region Options
    /// <summary>
    /// Gets options for a contract expiration.
    /// </summary>
    public ContractList Options
    {
      get { return _options; }
    }
    #endregion Options

    #region ParentContract

    /// <summary>
    /// Option base contract, otherwise null
    /// </summary>
    public Contract ParentContract
    {
      get
      {
        return _parentContract;
      }
    }

    #endregion ParentContractID

    #region IsCompound

    /// <summary>
    /// Returns true if product is a compound.
    /// </summary>
    public bool IsCompound
    {
      get
      {
        return (int)ContractKind >= 256;
      }
    }

    #endregion IsCompound

    #region IsContinuous

    /// <summary>
    /// True if product is a continuous future contract
    /// </summary>
    public bool IsContinuous
    {
      get 
      {
        return ContractKind == ContractKind.Continuous;
      }
    }

    #endregion IsContinuous

    #region IsOption

    /// <summary>
    /// True if product is an option
    /// </summary>
    public bool IsOption
    {
      get
      {
        return ContractKind == ContractKind.Option || ContractKind == ContractKind.EquityOption;
      }
    }

    #endregion IsOption

    #region IsFuture

    /// <summary>
    /// True if product is a future
    /// </summary>
    public bool IsFuture
    {
      get
      {
        return ContractKind == ContractKind.Future;
      }
    }

    #endregion IsFuture

    #region HasExpiration
    /// <summary>
    /// True if ExpirationDate of the contract looks realistic and contract is not 
    /// Equity, Forex, EquityIndex, MutualFund, Bond or Continuous contract kind
    /// </summary>
    public bool HasExpiration
    {
      get
      {
        // A date outside the range of ten years back to twenty years ahead is treated as a
        // placeholder, for example MaxValue for non-expiring kinds.
        return DateTime.Today.AddYears(-10) < ExpirationDate &&
               ExpirationDate < DateTime.Today.AddYears(20) &&
               BaseContract.ContractKind != ContractKind.Equity &&
               BaseContract.ContractKind != ContractKind.Forex &&
               BaseContract.ContractKind != ContractKind.EquityIndex &&
               BaseContract.ContractKind != ContractKind.MutualFund &&
               BaseContract.ContractKind != ContractKind.Bond &&
               BaseContract.ContractKind != ContractKind.Continuous;
      }
    }

    #endregion HasExpiration

    #region IsMarginal

    /// <summary>
    /// True if product is margin eligible
    /// </summary>
    public bool IsMarginal
    {
      get
      {
        return ContractKind == ContractKind.Future || IsForex;
      }
    }

    #endregion IsMarginal

    #region HasOptions

    /// <summary>
    /// Returns true if options are available, otherwise false.
    /// </summary>
    public bool HasOptions
    {
      get
      {
        return _hasOptions || Options.Count > 0;
      }
    }

    #endregion HasOptions
    
    #region IsEquityAsset
    
    /// <summary>
    /// True if product is Equity, EquityIndex, EquityOption, MutualFund or Bond.
    /// </summary>
    public bool IsEquityAsset
    {
      get
      {
        return ContractKind == ContractKind.Equity ||
               ContractKind == ContractKind.EquityIndex ||
               ContractKind == ContractKind.EquityOption ||
               ContractKind == ContractKind.MutualFund ||
               ContractKind == ContractKind.Bond;
      }
    }

    #endregion
    
    #region IsForex

    /// <summary>
    /// True if product is Forex or ForexForward.
    /// </summary>
    public bool IsForex
    {
      get
      {
        return ContractKind == ContractKind.Forex || ContractKind == ContractKind.ForexForward;
      }
    }

    #endregion

    #region HasOptionLegs

    /// <summary>
    /// True if product is a compound consisting of options only.
    /// </summary>
    public bool HasOptionLegs
    {
      get
      {
        return ContractKind == ContractKind.OptionsCompound ||
               ContractKind == ContractKind.GenericCompound;
      }
    }

    #endregion HasOptionLegs
    
    #region HasOnlyFutureLegs

    /// <summary>
    /// True if product is a compound consisting of futures only.
    /// </summary>
    public bool HasOnlyFutureLegs
    {
      get
      {
        return ContractKind == ContractKind.FutureCompound;
      }
    }

    #endregion HasOnlyFutureLegs

    #region IsFrontMonth

    /// <summary>
    /// Returns true if expiration date of the contract falls into the "front month" time interval.
    /// </summary>
    public bool IsFrontMonth
    {
      get
      {
        return BaseContract.FrontExpirationMonth == ExpirationMonth;
      }
    }
    #endregion IsFrontMonth

    #region Legs

    /// <summary>
    /// Returns a list of the compound legs.
    /// </summary>
    public BasicList<Leg> Legs
    {
      get
      {
        return _legs;
      }
    }

    #endregion Legs

    #region CompoundType

    /// <summary>
    /// Returns <see cref="CompoundType"/> for this 
    /// </summary>
    public CompoundType CompoundType { get; private set; }

    #endregion CompoundType

    #region PositionSymbol

    /// <summary>
    /// Symbol of the <see cref="Contract"/> to get position updates for.
    /// </summary>
    public string PositionSymbol
    {
      get
      {
        // When both sessions are linked, both symbols are shown as "electronic (pit)".
        return ElectronicContract != null && PitContract != null
          ? ElectronicContract.Symbol + " (" + PitContract.Symbol + ")"
          : PositionContract.Symbol;
      }
    }

    #endregion PositionSymbol

    #region Pit
    /// <summary>
    /// Attribute used to determine a contract being a PIT contract or not.
    /// </summary>
    public bool Pit
    {
      get
      {
        return base.ID.Pit;
      }
    }

    #endregion Pit

    #region BaseContract for Margining

    /// <summary>
    /// The contract to use as the base contract for calculating margin
    /// </summary>
    private BaseContract MarginingBaseContract
    {
      get
      {
        // An option margins against its underlying's product when it has a parent contract.
        return IsOption && ParentContract != null
                 ? ParentContract.BaseContract
                 : BaseContract;
      }
    }

    #endregion

    #region RiskLimitsTypes

    public RiskLimitsTypeList RiskLimitsTypes
    {
      get { return _riskLimitsTypes; }
    }

    #endregion RiskLimitsTypes

    #region QuoteDetails processing member

    [EditorBrowsable(EditorBrowsableState.Never)]
    public QuoteDetails QuoteDetails
    {
      get;
      internal set;
    }

    #endregion QuoteDetails

    #region IndexComponents processing member

    /// <summary>
    /// Contains index components that an index contract is comprised of.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ContractList IndexComponents { get; internal set; }

    #endregion IndexComponents

    #region IsSpotMetal

    internal bool IsSpotMetal
    {
      get
      {
        // Spot metals are forex contracts whose symbol contains XAG or XAU.
        return IsForex && (Symbol.IndexOf("XAG") > -1 || Symbol.IndexOf("XAU") > -1);
      }
    }

    #endregion
    
    #endregion Contract public properties

    #region Methods
    #region internal

    internal double GetPreciseTickSize(double price)
    {
      double preciseTick = TickSize / 10;
      // Equities priced under 5 get a finer tick. For example, a tick of 0.01 becomes 0.001, then
      // 0.00001.
      if (IsEquityAsset && price < 5d)
      {
        preciseTick /= 100;
      }

      return preciseTick;
    }

    #region FindUsdRateContract
    /// <summary>
    /// Returns USD pair of the contract, i.e. USD contract for USD/CAD or CAD cantract for CAD/USD.
    /// Returns null if there is no USD pair.
    /// </summary>
    /// <returns><see cref="Contract"/></returns>
    private Contract FindUsdRateContract()
    {
      if (!IsForex)
        return null;

      // Asterisks are stripped from the currency name so that a name like "CAD*" matches the
      // "CAD/USD" pair symbol.
      string fxSymbol = Currency.Name.ToUpper().Trim(new[] { '*' });
      
      if (fxSymbol == "USD")
        return null;

      string symbolPattern = fxSymbol + "/USD";
      string oppositeSymbolPattern = "USD/" + fxSymbol;

      // Forward contracts are converted through the spot pair symbol, which carries an " SP"
      // suffix.
      if (ContractKind == ContractKind.ForexForward)
      {
        symbolPattern += " SP";
        oppositeSymbolPattern += " SP";
      }

      // The direct pair is tried first, then the inverse. The result is null if neither exists.
      return _core.Contracts[symbolPattern] ?? _core.Contracts[oppositeSymbolPattern];
    }
    #endregion FindUsdRateContract

    #region GetMonthYear
    internal static string GetMonthYear(int expirationMonth)
    {
      // expirationMonth must be YYYYMM with month 1–12; month 0 throws IndexOutOfRange. For
      // example, 202403 gives "H4".
      return "FGHJKMNQUVXZ"[expirationMonth % 100 - 1] + ((expirationMonth / 100) % 10).ToString();
    }
    #endregion GetMonthYear

    internal void SetPrice(Data.Quote price, float delta = 0)
    {
      // A full quote replaces the price object. Partial quotes update it in place, so the first
      // quote always creates one.
      if (InternalCurrentPrice == null || price.FullQuote)
      {
        InternalCurrentPrice = new Price(price, delta);
      }
      else
      {
        InternalCurrentPrice.Update(price, delta);
      }
    }

    internal void SetPrice(Price price, float delta = 0)
    {
      InternalCurrentPrice = price.Clone(delta);
    }

    #region GetMidPrice

    /// <summary>
    /// Gets the <see cref="Price.MidPrice"/> or the default price if <see cref="Price.MidPrice"/> is 0.
    /// </summary>
    /// <param name="defaultPrice">the price to default to if <see cref="Price.MidPrice"/> is 0.</param>
    /// <returns>the mid price of the contract or the default price if <see cref="Price.MidPrice"/> is 0.</returns>
    private double GetMidPrice(double defaultPrice)
    {
      double midPrice;

      // Rounded to 4 decimals. NaN signals that neither the market mid nor the default price is
      // usable.
      return CurrentPrice != null && !Tools.EqualDouble((midPrice = CurrentPrice.MidPrice), 0)
        ?  Math.Round(midPrice, 4)
        :
          !Tools.EqualDouble((midPrice = defaultPrice), 0)
            ?  Math.Round(midPrice, 4)
            :  double.NaN;
    }

    #endregion GetMidPrice

    #region GetForexFwdMargin

    private double GetForexFwdMargin(Account account, int netPos, double netPrice)
    {
      RiskLimitDetail riskLimit = _core.MarginRelatedRiskLimits
                                       .Value
                                       .Find(account, this, 8, LimitType.DiscountMarginPosLimit);

      // With no risk limit found, the permitted discounted position defaults to 1.
      int permittedPos = (int?)(riskLimit == null ? 1 : riskLimit.Value) ?? 1;

      double leverage = 1;

      // The leverage limit applies only while the absolute net position stays within the permitted
      // size. Larger positions keep a leverage of 1.
      if (Math.Abs(netPos) <= permittedPos)
      {
        riskLimit = _core.MarginRelatedRiskLimits
                         .Value
                         .Find(account, this, 8, LimitType.InitialMarginLeverage);

        leverage = (double?)(riskLimit == null ? 1 : riskLimit.Value) ?? 1;
      }

      // The current mid price is used, or netPrice when the mid is zero. Both being zero gives
      // NaN, which then propagates into the margin.
      double midPrice = GetMidPrice(netPrice);

      return leverage * midPrice;
    }

    #endregion GetForexFwdMargin

    #region GetInitialMargin
    internal double GetInitialMargin(Account account, int netPos, double netPrice)
    {
      // Forex kinds are priced from leverage and mid price. For everything else with no account,
      // the larger of the contract and margining-base figures is taken as the conservative value.
      // Portfolio-risk accounts use the contract's own margin only when it is above 0.01;
      // otherwise the base margin applies.
      return 
        BaseContract.ContractKind == ContractKind.ForexForward 
          ? GetForexFwdMargin(account, netPos, netPrice)
          : BaseContract.ContractKind == ContractKind.Forex
              ? GetForexMargin(account, netPrice)
              : account == null
                    ? Math.Max(InitialMargin, MarginingBaseContract.InitialMargin)
                    : account.IsPortfolioRisk && InitialMargin > 0.01
                          ? InitialMargin
                          : MarginingBaseContract.InitialMargin;      
    }

    #region GetForexMargin

    private double GetForexMargin(Account account, double netPrice)
    {
      double leverage = 1d;
      if (account != null)
      {
        // for mini fx accounts leverage is 10x less.
        if (account.Type == AccountType.MiniFX)
          leverage /= 10d;
      }

      // For example, an account of type MiniFX with a base margin of 1000 and a mid of 1.25 gives
      // 0.1 × 1000 × 1.25 = 125.
      double margin = leverage * MarginingBaseContract.InitialMargin * GetMidPrice(netPrice);

      return margin;
    }

    #endregion GetForexMargin

    /// <summary>
    /// Gets the initial margining requirement for a given contract.
    /// First the <see cref="Contract"/> margin will be used and failing that the <see cref="BaseContract"/> margin.
    /// </summary>
    /// <returns>The initial margining requirement for a given contract.</returns>
    public double GetInitialMargin(Account account)
    {
      // Passing a zero position and price means forex margins depend only on the live mid price
      // and become NaN when none exists.
      return GetInitialMargin(account, 0, 0);
    }
    #endregion GetInitialMargin

    #region GetMaintenanceMargin

    /// <summary>
    /// Gets the maintenance margining requirement for a given contract.
    /// First the <see cref="Contract"/> margin will be used and failing that the <see cref="BaseContract"/> margin.
    /// </summary>
    /// <returns>The maintenance margining requirement for a given contract.</returns>
    public double GetMaintenanceMargin(Account account)
    {
      return 
        account == null
          ? Math.Max(MaintenanceMargin, MarginingBaseContract.MaintenanceMargin)
          : account.IsPortfolioRisk && MaintenanceMargin > 0.01 
                ? MaintenanceMargin 
                : MarginingBaseContract.MaintenanceMargin;
    }

    internal double GetMaintenanceMargin(Account account, int netPos, double netPrice)
    {
      return 
        BaseContract.ContractKind == ContractKind.ForexForward 
          ? GetForexFwdMargin(account, netPos, netPrice)
          : BaseContract.ContractKind == ContractKind.Forex
              ? GetForexMargin(account, netPrice)
              : account == null
                    ? Math.Max(MaintenanceMargin, MarginingBaseContract.MaintenanceMargin)
                    : account.IsPortfolioRisk && MaintenanceMargin > 0.01
                          ? MaintenanceMargin
                          : MarginingBaseContract.MaintenanceMargin;
    }

    #endregion GetMaintenanceMargin

    #region ProcessCompound
    private void ProcessCompound(Data.Compound comp, List<Leg> legs)
    {
      // A compound with missing legs or definition is logged and left with an empty leg list and
      // the base symbol.
      if (legs == null)
      {
        _core.Client.LogCore("No legs for {0}:{1}", ID, BaseContract.Symbol);
        return;
      }

      if (comp == null)
      {
        _core.Client.LogCore("No compound for {0}:{1}", ID, BaseContract.Symbol);
        return;
      }
      
      _legs.AddRange(legs);
      CompoundType = comp.CompoundType;
      // Compounds are always treated as electronic, whatever their key's Pit flag.
      ElectronicContract = this;

      _symbol = comp.ComposeContractName(BaseContract.Symbol, ExpirationDate, legs.ConvertAll(x => new CommonLegDeclaration
        {
          Quantity = x.Quantity,
          ExpirationDate = x.Contract.ExpirationDate,
          IsEquity = x.Contract.IsEquityAsset,
          IsFuture = x.Contract.IsFuture,
          IsOption = x.Contract.IsOption,
          IsForex = x.Contract.IsForex,
          MonthYear = (x.Contract.IsFuture || x.Contract.IsOption)
                          ? x.Contract.MonthYear
                          : x.Contract.BaseContract.ContractKind == ContractKind.ForexForward
                              ? x.Contract.Tenor != Tenor.Unknown
                                    ? x.Contract.Tenor.ToString().Replace("_", "")
                                    : x.Contract.ExpirationDate.ToString("yyyy/MM/dd")
                              : null,
          Suffix = x.Contract.Suffix
        }
        ));

      DateTime earliestOptionExpiration = ExpirationDate;
      int optionCount = 0;
      foreach (Leg leg in Legs)
      {
        // A MinValue start means no expiry is set yet, so the first leg's date is taken. The
        // result is the earliest leg expiry, for every leg kind.
        if (leg.Contract.ExpirationDate < earliestOptionExpiration || earliestOptionExpiration == DateTime.MinValue)
        {
          earliestOptionExpiration = leg.Contract.ExpirationDate;
        }
        optionCount += leg.Contract.IsOption ? 1 : 0;
      }
      ExpirationDate = earliestOptionExpiration;
      // A generic compound is narrowed to an options compound when all legs are options, and to a
      // future compound when none are. Mixed legs stay generic.
      if (ContractKind == ContractKind.GenericCompound)
      {
        if (optionCount == legs.Count)
        {
          ContractKind = ContractKind.OptionsCompound;
        }
        else if (optionCount == 0)
        {
          ContractKind = ContractKind.FutureCompound;
        }
      }
    }
    #endregion ProcessCompound

    internal void SetOtherContract(Contract c)
    {
      if (Pit)
        ElectronicContract = c;
      else
        PitContract = c;
    }

    #region ToString

    public override string ToString()
    {
      return _symbol;
    }
    #endregion ToString

    #region methods for price string conversion
    public string PriceToString(double price, CultureInfo culture)
    {
      if (IsEquityAsset)
      {
        if (culture == null)
        {
          culture = CultureInfo.CurrentCulture;
        }

        // Rounded to 4 decimals, then padded to at least 2. For example, 3.5 gives "3.50" and 3
        // gives "3." plus "00".
        price = Math.Round(10000 * price) / 10000;

        string priceStr = price.ToString(culture);
        int decPos = priceStr.LastIndexOf(culture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
        if (decPos == -1)
        {
          priceStr += culture.NumberFormat.NumberDecimalSeparator;
          // No separator means no decimals, so two zeros are needed after the appended separator.
          decPos = 2;
        }
        else
        {
          // The number of zeros needed is 2 minus the count of digits after the separator. This is
          // 0 or less when there are already 2 or more.
          decPos = 2 - ((priceStr.Length - decPos) - 1);
        }

        if (decPos > 0)
        {
          priceStr += new string('0', decPos);
        }

        return priceStr;
      }

      return Strings.PriceToString(PriceFormat, PriceMultiplier, TickSize, price, culture);
    }

    public string PriceToString(double price)
    {
      return PriceToString(price, null);
    }

    public double StringToPrice(string price)
    {
      return PriceIntern.ParsePrice(this, price);
    }
    #endregion

    #region Equals
    public override bool Equals(object obj)
    {
      Contract sec = obj as Contract;
      // Equality uses CompareTo, which compares IDs only, so pit and electronic contracts sharing
      // an ID are equal. This is consistent with GetHashCode returning ID.
      return sec != null && sec.CompareTo(this) == 0;
    }

    #endregion

    #region GetHashCode
    public override int GetHashCode()
    {
      return ID;
    }
    #endregion
    #endregion internal

    #region Histogram management
    internal void ClearHistogram()
    {
      _histogram = null;
    }

    internal void UpdateHistogram(Data.Histogram histogram, float delta = 0)
    {
      // A new histogram timestamp starts a fresh histogram. The same timestamp is merged into the
      // existing one.
      if (_histogram == null || _histogram.Timestamp != histogram.Timestamp)
      {
        _histogram = new Histogram(histogram, TickSize, delta);
      }
      else
      {
        _histogram.Update(histogram, delta);
      }
    }
    #endregion Histogram management

    #region Risk Limits Management

    internal void Update(int providerId, RiskLimitsType riskType)
    {
      _riskLimitsTypes.Update(providerId, riskType);
    }

    #endregion Risk Limits Management

    #region IsInsideSession
    internal bool IsInsideSession(DateTime dtCheck)
    {
      // Equal start and stop times mean the session runs around the clock.
      if (StartTime == StopTime)
      {
        return true;
      }

      TimeSpan timeToCheck = dtCheck.TimeOfDay;
      TimeSpan activityStopTime = StopTime;

      // A stop time of midnight is treated as end of day, so a 08:00 start with a 00:00 stop
      // covers 08:00 through 24:00.
      if (activityStopTime.TotalMinutes == 0)
      {
        activityStopTime = TimeSpan.FromHours(24);
      }

      if (StartTime < activityStopTime)
      {
        return (StartTime <= timeToCheck && timeToCheck <= activityStopTime);
      }

      // The start is after the stop, so the session wraps past midnight. For example, start 17:00
      // and stop 16:00 match any time of 17:00 or later, or 16:00 or earlier.
      return (StartTime <= timeToCheck || timeToCheck <= activityStopTime);
    }
    #endregion IsInsideSession

    #region Update
    internal bool Update(TORLAFEN.Data.Contract c)
    {
      // A 1e-08 tolerance keeps floating-point noise from counting as a change. The caller learns
      // whether tick or contract size really moved.
      bool updated = (!Tools.EqualDouble(TickSize, c.TickSize, 1e-08) || !Tools.EqualDouble(_contractSize, c.ContractSize, 1e-08));

      if (updated)
      {
        TickSize = c.TickSize;
        _contractSize = c.ContractSize;
      }

      return updated;
    }
    #endregion

    internal Data.Contract Serialize()
    {
      Data.Contract c = new Data.Contract()
      {
        BaseContractID = BaseContract.ID,
        ContractKind = ContractKind,
        Put = Put,
        Strike = Strike,
        ExpirationDate = ExpirationDate,
        ExpirationMonth = ExpirationMonth,
        ExpirationType = ExpirationType,
        ParentID = ParentContract != null ? ParentContract.ID : 0
      };

      return c;
    }
    #endregion Methods

    #region Custom compare and equal functions

    public ContractSortKey Key
    {
      get { return SortKey; }
    }

    public int CompareTo(Contract other)
    {
      // Only ID is compared, not the pit flag. This ordering differs from ContractKey.CompareTo.
      return ID.CompareTo(other.ID);
    }

    #region IntrinsicCalculatedPrice

    internal double? IntrinsicCalculatedPrice
    {
      get
      {
        double? intrinsicPrice;

        if (IsOption && ParentContract != null && ParentContract.InternalCurrentPrice != null)
        {
          Price currentParentPrice = ParentContract.InternalCurrentPrice;

          // During the session the underlying's last trade is preferred; outside it, the
          // settlement is preferred.
          bool isActive = IsInsideSession(DateTime.Now);

          intrinsicPrice = isActive ? Tools.NullifyZero(currentParentPrice.LastPrice) : Tools.NullifyZero(currentParentPrice.Settlement);

          // If the preferred source is zero or missing, fall back to the other. Zero counts as no
          // price because of NullifyZero.
          intrinsicPrice = intrinsicPrice ?? Tools.NullifyZero(currentParentPrice.LastPrice) ?? Tools.NullifyZero(currentParentPrice.Settlement);

          // This returns only a positive intrinsic value. At the money or out of the money gives
          // null rather than 0. For example, a put at strike 100 with the underlying at 95 gives
          // 5.
          if (intrinsicPrice.HasValue)
          {
            if (Put)
            {
              if (Strike > intrinsicPrice.Value)
                return Strike - intrinsicPrice;
            }
            else if (intrinsicPrice.Value > Strike)
              return intrinsicPrice.Value - Strike;
          }
        }
        return null;
      }
    }
    #endregion IntrinsicCalculatedPrice

    #endregion Extended compare and equal functions
  }
}
