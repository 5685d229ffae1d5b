using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.Autospreader
{
  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum ASReturnCodes
  {
    Success = 0,
    UnknownError = 1,
    SpreadDetailsNameExists = 2,
    DuplicateLegs = 3,
    NotEnoughLegs = 4,
    SpreadDetailsNameEmpty = 5,
    SpreadDetailsHasLiveOrders = 6,
    XTNotRunning = 7,
    InvalidYieldSettlementDate = 8,
    InvalidYieldConversionFactor = 9,
    InvalidYieldFirstDate = 10,
    InvalidYieldDatedDate = 11,
    OrderActionHeldNotAllowed = 12,
    UpdateRejectedNoChangesDetected = 13,
    SpreadDetailsNotFound = 14,
    SpreadDetailsLoadInProcess = 15,
    ASCOMInterfaceNotFound = 16,
    XTProRequired = 17,
    XTraderDoesNotSupportFeature = 18,
    ExceedMaxLegsAllowed = 19,
    SpreadDetailsIDEmpty = 20,
    InvalidVariantType = 21,
    InvalidSafeArrayDimension = 22,
    InvalidSafeArrayLowerBound = 23,
    InvalidSafeArrayUpperBound = 24,
    RatioSpreadMustHaveExactlyTwoLegs = 25,
    CannotSelectActiveQuotingOnMoreThanThreeLegs = 26,
    MustHaveAtLeastOneActiveQuotingLeg = 27,
    MalformedLegEitherNumeratorOrDenominatorIsZero = 28,
    LegHasInvalidOrZeroRatio = 29,
    LegMustHaveBrokerAssigned = 30,
    InvalidCustomerDefault = 31,
    InvalidHedgeFormula = 32,
    MustHaveAtLeastOneLegWithNonZeroRatio = 33
  };

  [StructLayout(LayoutKind.Sequential, Size = 272)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct AutospreaderAPIContext
  {
    private long m_data;
  }

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum AutospreaderLegType
  {
    None = -1,
    Quoting = 0,
    Hedge = 1,
    PositionReserve = 2,
    TradeOut = 3,
    SniperLeg = 4,
    Order = 5,
    Opposite = 6,
    OppositeImpliedOut = 7,
  };

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct CustomerDefaultBridge
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  public struct CustomerDefaultsProviderInterface
  {
    private long m_data;
  }

  internal interface ISpreadDetailsInterface
  {
    void OnSpreadDetailsAdded(InstrumentKey key);
    void OnSpreadDetailsChanged(InstrumentKey key);
    void OnSpreadDetailsDeleted(InstrumentKey key);
  }

  internal interface ISpreadInterface
  {
    void OnSpreadReadyStateChanged([MarshalAs(UnmanagedType.U1)] bool isReady);

    unsafe void OnTradableStatusChange(NativeContracts.IConnectionInfo* connectionInfo, [MarshalAs(UnmanagedType.U1)] bool value);

    unsafe void OnConnectionDataChange(NativeContracts.IConnectionInfo* connectionInfo);
  }

  [GeneratedCode("XML Enum Generator", "1.0.0.12")]
  public enum LaunchReturnCode
  {
    Success = 0,
    CommunicationError = 1,
    SpreadNotFound = 2,
    SpreadDetailsNotFound = 3,
    InvalidConnectionInfo = 4,
    InvalidInstrumentMustBeSynthetic = 5
  };

  internal enum PendingActionType
  {
    Add = 0,
    Update = 1,
    Delete = 2
  };

  public enum QuotingMode
  {
    AllOrNone = 0,
    AllOrNoneWithResubmit = 1,
    DynamicInsideLean = 2
  };

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  public struct RalviVoBridge
  {
    private long m_data;
  }

  public enum YieldType
  {
    Type1 = 0,
    Type2 = 1,
    Type3 = 2,
    Type4 = 3,
    Type5 = 4,
    Type6 = 5,
    Type7 = 6
  };
}
