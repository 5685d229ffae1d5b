using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using LanvoVan.JALVOZO.Internal;

namespace LanvoVan.JALVOZO
{
  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum RejectReasonDetails
  {
    NoDetails = -1,
    NotTradable = 0,
    TTUserThrottleExceeded = 1,
    OrderNotFoundFillLikely = 101,
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum RelatedLinkType
  {
    None = 0,
    OCO = 1,
    OMA = 2
  };

  public enum Rounding
  {
    None = 0,
    Up = 1,
    Down = 2,
    Nearest = 3,
    Special = 4
  };

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct RunnableWrapper
  {
    private long m_data;
  }

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  internal enum SettlementInstruction
  {
    ClearstreamBankingFrankfurt = 1,
    ClearstreamBankingLuxemburg = 2,
    CLSGroup = 3,
    Euroclear = 4,
    SegaInterSettle = 5,
  };

  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct SharedInstrumentCatalogSubscription_NativeObserver
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal partial struct SharedProductCatalogSubscription_NativeObserver
  {
    private long m_data;
  }

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum SlicerType
  {
    None = 0,
    Iceberg = 1,
    TimeSliced = 2,
    VolumeSliced = 3,
    Reload = 4,
    TimeDuration = 5,
    VolumeDuration = 6
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum StatusCode
  {
    OK = 0,
    InvalidLicense = 17,
    ServerNotReady = 16,
    DetailedDepthSubscriptionFailed = 15,
    MarketDepthSubscriptionFailed = 14,
    Disconnected = 13,
    InvalidLegsInSynthetic = 12,
    NotLoggedIn = 11,
    ResubscribeFailed = 10,
    InvalidContract = 9,
    InvalidProduct = 8,
    RequestTimeout = 7,
    AccountLockout = 6,
    LoginRejected = 5,
    NoLicense = 4,
    GenericError = 3,
    RequestFailed = 2,
    CommInitFailed = 1
  };

  [Flags]
  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum StatusHistory
  {
    None = 0,
    TriggeredTime = 1,
    Triggered = 2
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum SubscriptionStatus
  {
    Failed = -1,
    NotSubscribed = 0,
    Subscribed = 1
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum SyntheticActionCode
  {
    None = 0,
    GoToMarket = 1,
    Execute_DEPRECATED = 2,
    Unmanage = 3,
    Promote = 4,
    Claim = 5,
    Unclaim = 6,
    Pause = 7,
    Resume = 8,
    UnlinkOCO = 9
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum SyntheticOrderModifier
  {
    None = 0,
    MachineGun = 1,
    TrailingLimit = 2,
    QueueHolder = 3,
    Snipe = 4
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum SyntheticOrderStatus
  {
    None = 0,
    OK = 1,
    Hold = 2,
    Rejected = 3,
    RejectedAfterOK = 4,
    Waiting = 5,
    PendingTrigger = 6,
    Working = 7,
    Completed = 8,
    Deleted = 9,
    Failed = 10,
    Expired = 11,
    Pulling = 12,
    Unmanaged = 13,
    Recovery = 14,
    Pausing = 15,
    Resuming = 16,
    Deleting = 17,
    Starting = 18,
    Initializing = 19,
    Paused = 20
  };

  [StructLayout(LayoutKind.Sequential, Size = 88)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct SOLMEDEXHubNativeObserver
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 56)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct TimeAndSalesSubscriptionNativeObserver
  {
    private long m_data;
  }

  public enum TimeInForceCode
  {
    GoodTillCancel = 0,
    GoodTillDay = 1,
    GoodInSession = 2,
    GoodTillDate = 3
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum TimeUnits
  {
    None = 0,
    Min = 1,
    Sec = 2,
    MSec = 3,
    Hours = 4
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum TradeDirection
  {
    Unknown = 0,
    Take = 1,
    Hit = 2
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  internal enum TradePurpose
  {
    Arbitrage = 65,
    Combination = 67,
    ExchangeForPhysical = 69,
    Rollover = 82,
    PositionConsolidation = 84,
    CrossTrade = 88,
    Others = 90
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  internal enum TradeReportCode
  {
    NLT = 1,
    EFP = 3,
    EFS = 4
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  internal enum TradeReportType
  {
    Day = 11,
    Night = 12,
    VWAP = 21
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum TradeState
  {
    Unknown = 0,
    Working = 1,
    FullyFilled = 2,
    PartiallyFilled = 3,
    Cancelled = 4,
    Deleted = 5,
    PositionReserve = 6,
    Routing = 7,
    Dead = 8,
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  internal enum TradeType
  {
    RegularTrade = 48,
    ICE_EFRP = 50,
    ICE_BLK = 51,
    VolatilityContingentTrade = 54,
    StockContingentTrade = 55,
    SuperBlock = 56,
    CCX_EFP_Trade = 57,
    OtherClearingVenue = 65,
    N2EX = 68,
    EFP_TRADE = 69,
    EEX = 71,
    EFS_EFP_ContraTrade = 72,
    EFM_Trade = 73,
    EFR_TRADE = 74,
    BLOCK_TRADE = 75,
    NG_EFP_EFS_TRADE = 79,
    EOO_TRADE = 81,
    EFS_TRADE = 83,
    CONTRA_TRADE = 84,
    CPBLK = 85,
    BilateralOffExchangeTrade = 86,
    CROSS_CONTRA_TRADE = 89
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum TradingStatus
  {
    Unknown = 0,
    PreTrading = 1,
    Trading = 2,
    FastMarket = 3,
    Auction = 4,
    PostTrading = 5,
    Closed = 6,
    NotTradable = 7,
    PreOpen = 8,
    Freeze = 9,
    Expired = 10,
    OpeningAuction = 11,
    ClosingAuction = 12,
    Reserve = 13,
    PriceDiscovery = 14,
    Leveling = 15,
    CircuitBreaker = 16
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum TriggerPriceType
  {
    None = 0,
    LTP = 1,
    Bid = 2,
    Ask = 3,
    SameSide = 4,
    OppositeSide = 5
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum UDPCouponFreq
  {
    UdpCfMonthly = 12,
    UdpCfQuarterly = 4,
    UdpCfSemiAnnually = 2,
    UdpCfAnnually = 1
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum UDPDayCountType
  {
    UdpDctActual_365 = 5,
    UdpDct_30E_360 = 4,
    UdpDct_30_365 = 3,
    UdpDct_30_360 = 2,
    UdpDctActual_360 = 1,
    UdpDctActualActual = 0
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum UDPPriceType
  {
    UDPPT_None = 0,
    UDPPT_NetChanged = 1,
    UDPPT_Yield = 2,
    UDPPT_YieldToMaturity = 3,
    UDPPT_Custom = 4,
    UDPPT_ExchangePrice = 5,
    UDPPT_ParRate = 6
  };

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct UnmanagedTraceAdapter
  {
    private long m_data;
  }

  public enum UpdateType
  {
    Snapshot = 0,
    Update = 1
  };

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  internal enum WholesaleIDs
  {
    TradeState = 0,
    Participant = 1,
    ExchangeInfo = 2,
    NLT_Trade_Code = 3,
    ProfessionalTradeRole = 10,
    OtherParty = 11,
    MatchingCode = 12,
    TradeSquenceId = 13,
    OtherLegSecurityId = 14,
    OtherLegRefernceId = 15,
    OtherLegLastPrice = 16,
    PackageId = 17,
    Symbol = 18,
    OTC_Description = 19,
    ClearingInstruction = 20,
    CouponFrequency = 21,
    BuySideOrderKey = 30,
    SellSideOrderKey = 31,
    TransactionCode = 32,
    AccountCode = 33,
    GiveupType = 34,
    LegPrice = 35,
    LegQuantity = 36,
    CTICode = 37,
    PostingCode = 38,
    SI = 50,
    ReferenceID = 51,
    NominalAmount = 52,
    ISIN = 53,
    SettlementDate = 54,
    Coupon = 55,
    Maturity = 56,
    Issuer = 57,
    CashPrice = 58,
    Currency = 59,
    HedgeType = 60,
    Customer1 = 61,
    Customer2 = 62,
    VariableRateRef = 63,
    VariableRateOffset = 64,
    StartDate = 65,
    EndDate = 66,
    OptionsQuantity = 67,
    OptionsTransactionID = 68,
    MemberAllocation = 69,
    FlexContractExpiration = 70,
    FlexOptionCallPut = 71,
    FlexOptionStrike = 72,
    ContractMultiplier = 73,
    CMTAGiveUpCD = 74,
    CustomerOrFirm = 75,
    Memo = 76,
    Text = 77,
    TradeType = 100,
    LegSecurityType = 101,
    LegSymbol = 102,
    LegSecurityID = 103,
    LegSecurityIDSource = 104,
    LegMemoField = 105,
    LegBasisPrice = 106,
    LegBasisQty = 107
  };

  [Flags]
  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum WorkupState
  {
    WorkupPrivate = 1,
    WorkupPublic = 2,
    Take = 16,
    Hit = 32,
    WorkupCorrection = 64,
    SfeFirstBidOrderImplied = 128,
    SfeFirstAskOrderImplied = 256
  };

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct XTMonitorBridge
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 40)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct XTObserver
  {
    private long m_data;
  }
}
