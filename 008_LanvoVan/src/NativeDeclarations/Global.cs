// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[NativeCppClass]
internal unsafe partial struct AEnum_RFQStatusCodes
{
}
[NativeCppClass]
internal unsafe partial struct ATL
{
	[NativeCppClass]
	internal unsafe partial struct CAtlModule
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CAtlReleaseManagedClassFactories
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CComBSTR
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CComCriticalSection
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CComTypeInfoHolder
	{
		[NativeCppClass]
		internal unsafe partial struct stringdispid
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct CComVariant
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CHandle
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CStringData
	{
	}
	[NativeCppClass]
	internal unsafe partial struct _ATL_MODULE70
	{
	}
	[NativeCppClass]
	internal unsafe partial struct abp
	{
	}
	[NativeCppClass]
	internal unsafe partial struct abq
	{
	}
}
[NativeCppClass]
internal unsafe partial struct Account
{
	internal enum AccountEnum
	{
	}
}
[NativeCppClass]
internal unsafe partial struct AgileNS
{
	[NativeCppClass]
	internal unsafe partial struct FillTransCodeBuffer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderSourceCodeBuffer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatusCodeBuffer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatusModifierCodeBuffer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderTypeCodeBuffer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PartFillCodeBuffer
	{
	}
}
[NativeCppClass]
internal unsafe partial struct AutospreaderCacheHandle
{
}
[NativeCppClass]
internal unsafe partial struct AutotoolsCommonCriteriaProxy
{
}
[NativeCppClass]
internal unsafe partial struct AutotoolsCriteriaProxy
{
}
[NativeCppClass]
internal unsafe partial struct CAutospreaderEngine
{
}
[NativeCppClass]
internal unsafe partial struct CDefaultKey
{
}
[NativeCppClass]
internal unsafe partial struct CImpliedsParams
{
}
[NativeCppClass]
internal unsafe partial struct CSlopLevel
{
}
[NativeCppClass]
internal unsafe partial struct CSpreadParams
{
	internal static unsafe int GetBaseNumerator(CSpreadParams* p0) { return default(int); }
	internal static unsafe int GetBaseDenominator(CSpreadParams* p0) { return default(int); }
	internal static unsafe bool IsQueueHolderEnabled(CSpreadParams* p0) { return default(bool); }
	internal static unsafe int GetCalculatedNumerator(CSpreadParams* p0) { return default(int); }
	internal static unsafe int GetCalculatedDenominator(CSpreadParams* p0) { return default(int); }
	internal static unsafe int GetDecimals(CSpreadParams* p0) { return default(int); }
	internal static unsafe int GetPrecision(CSpreadParams* p0) { return default(int); }
	internal static unsafe void RemoveAllLegs(CSpreadParams* p0) { }
	internal static unsafe void Recalculate(CSpreadParams* p0) { }
}
[NativeCppClass]
internal unsafe partial struct ConnectionNotTradableEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct ConnectionTradableEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct ContractFinder
{
}
[NativeCppClass]
internal unsafe partial struct ContractHandlerObserver
{
}
[NativeCppClass]
internal unsafe partial struct CoreClass
{
}
[NativeCppClass]
internal unsafe partial struct DispatcherHandle
{
}
[NativeCppClass]
internal unsafe partial struct EngineSlot
{
}
[NativeCppClass]
internal unsafe partial struct EnvironmentNativeObserver
{
}
[NativeCppClass]
internal unsafe partial struct ExchangeListEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct ExchangeRulesReadyEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct FillObserverRoot
{
}
[NativeCppClass]
internal unsafe partial struct FindContractHandle
{
}
[NativeCppClass]
internal unsafe partial struct FindProductHandle
{
}
[NativeCppClass]
internal unsafe partial struct FirstLoginEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct FixedStringBuffer
{
}
[NativeCppClass]
internal unsafe partial struct GatewayListHandle
{
}
[NativeCppClass]
internal unsafe partial struct GatewayStatusHandle
{
}
[NativeCppClass]
internal unsafe partial struct HINSTANCE__
{
}
[NativeCppClass]
internal unsafe partial struct IAutospreaderEngineContext
{
}
[NativeCppClass]
internal unsafe partial struct ICriteriaKey
{
}
[NativeCppClass]
internal unsafe partial struct IODCriteriaProxy
{
}
[NativeCppClass]
internal unsafe partial struct IPLObserver
{
}
[NativeCppClass]
internal unsafe partial struct InstrumentCatalogHandle
{
}
[NativeCppClass]
internal unsafe partial struct InternalFillsSubscriptionRoot
{
}
[NativeCppClass]
internal unsafe partial struct InternalSessionHandle
{
}
[NativeCppClass]
internal unsafe partial struct ManagedHandle
{
}
[NativeCppClass]
internal unsafe partial struct MassQuotePointer
{
}
[NativeCppClass]
internal unsafe partial struct MessageSubscriptionHandle
{
}
[NativeCppClass]
internal unsafe partial struct MessageTextEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct MessageTextPointer
{
}
[NativeCppClass]
internal unsafe partial struct NTLSStorage
{
	[NativeCppClass]
	internal unsafe partial struct FastStreamBuffer
	{
	}
}
internal static unsafe partial class NativeMethods
{
	internal static unsafe void CopyConstructSpreadKey(CSpreadKey* p0, CSpreadKey* p1) { }
	internal static unsafe void DestroySpreadKey(CSpreadKey* p0) { }
	internal static unsafe void CopyConstructInfo(xt_interop.XTInfo* p0, xt_interop.XTInfo* p1) { }
	internal static unsafe void DestroyInfo(xt_interop.XTInfo* p0) { }
	internal static unsafe void ReleaseBklHandle(boost.BklHandle* p0) { }
	internal static unsafe void Delete(boost.BklHandle* p0) { }
	internal static unsafe void ReleaseOrderRecord(boost.OrderRecord* p0) { }
	internal static unsafe void Delete(boost.OrderRecord* p0) { }
	internal static unsafe int GetSettlementPricePrecision(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe int GetSettlementPriceDecimals(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe int GetClosePricePrecision(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe int GetClosePriceDecimals(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe sbyte* GetGatewayName(int p0) { return default(sbyte*); }
	internal static unsafe bool IsEnvironmentObserverEnabled() { return default(bool); }
	internal static unsafe EnvironmentNativeObserver* OperatorNew(ulong p0) { return default(EnvironmentNativeObserver*); }
	internal static unsafe EnvironmentNativeObserver* ConstructEnvironmentObserver(EnvironmentNativeObserver* p0, LanvoVan.JALVOZO.Session p1, LanvoVan.JALVOZO.Dispatcher p2) { return p0; }
	internal static unsafe void OperatorDelete(EnvironmentNativeObserver* p0) { }
	internal static unsafe bool GetUserData(long p0, short p1, NativeLayouts.StdString* p2, bool p3) { return default(bool); }
	internal static unsafe bool GetUserDataIds(long p0, NativeLayouts.AaxAllocator* p1) { return default(bool); }
	internal static unsafe bool HasUserData(long p0, short p1) { return default(bool); }
	internal static unsafe bool RemoveUserData(long p0, short p1) { return default(bool); }
}
internal static unsafe partial class NativeModule
{
	internal static unsafe void DestroyBkx(boost.BkxNativeObject* p0) { }
	internal static unsafe void Delete(boost.BkxNativeObject* p0) { }
	internal static unsafe void DestroyCvd(boost.CvdNativeObject* p0) { }
	internal static unsafe void Delete(boost.CvdNativeObject* p0) { }
	internal static unsafe void DestroyCve(boost.CveNativeObject* p0) { }
	internal static unsafe void Delete(boost.CveNativeObject* p0) { }
	internal static unsafe void DestroyCvc(boost.CvcNativeObject* p0) { }
	internal static unsafe void Delete(boost.CvcNativeObject* p0) { }
	internal static unsafe NativeContracts.EventQueue* CreateUIEventQueue() { return default(NativeContracts.EventQueue*); }
	internal static unsafe void PostRunnable(NativeContracts.EventQueue* p0, LanvoVan.JALVOZO.RunnableWrapper* p1, int p2, bool p3) { }
	internal static unsafe NativeContracts.StartableWorkerEventQueue* OperatorNew(int p0) { return default(NativeContracts.StartableWorkerEventQueue*); }
	internal static unsafe void OperatorDelete(void* p0) { }
	internal static unsafe void StopStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { }
	internal static unsafe void StartStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { }
	internal static unsafe void RunStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { }
	internal static unsafe LanvoVan.JALVOZO.GatewayStatusTracker_ChObserver* NewChObserver(LanvoVan.JALVOZO.GatewayStatusTracker p0, LanvoVan.JALVOZO.Dispatcher p1) { return default(LanvoVan.JALVOZO.GatewayStatusTracker_ChObserver*); }
	internal static unsafe bool IsFeedRequestError(int p0) { return default(bool); }
	internal static unsafe NativeContracts.Field* GetContractField(NativeContracts.Contract* p0, int p1, int p2, int p3) { return default(NativeContracts.Field*); }
	internal static unsafe int GetFieldInt(NativeContracts.Field* p0) { return default(int); }
	internal static unsafe double GetFieldDouble(NativeContracts.Field* p0) { return default(double); }
	internal static unsafe int GetFieldUInt64(NativeContracts.Field* p0) { return default(int); }
	internal static unsafe NativeContracts.StartableWorkerEventQueue* ConstructStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { return p0; }
}
internal static unsafe partial class NativePriceCalculator
{
	internal static unsafe double GetPriceAsDouble(OrderFeedHandling.Fill* p0) { return default(double); }
	internal static unsafe bool IsTradablePrice(norreza.SeriesID* p0, int p1) { return default(bool); }
	internal static unsafe int ConvertPriceIntToInt(norreza.SeriesID* p0, int p1, int p2, NativeContracts.PriceCalculator.RoundingTypeEnum p3) { return default(int); }
	internal static unsafe int ConvertPriceIntToTicks(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe double ConvertPriceIntToDouble(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(double); }
	internal static unsafe int ConvertPriceTicksToInt(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe int ConvertPriceDoubleToInt(norreza.SeriesID* p0, double p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe int ConvertPriceDoubleToTicks(norreza.SeriesID* p0, double p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe double ConvertPriceDoubleToDouble(norreza.SeriesID* p0, double p1, int p2, NativeContracts.PriceCalculator.RoundingTypeEnum p3) { return default(double); }
	internal static unsafe double PriceDoubleToTickAsDouble(norreza.SeriesID* p0, double p1, int p2, int p3) { return default(double); }
	internal static unsafe bool IsValidPrice(norreza.SeriesID* p0, double p1) { return default(bool); }
	internal static unsafe bool IsValidPrice(norreza.SeriesID* p0, int p1) { return default(bool); }
}
[NativeCppClass]
internal unsafe partial struct NativeRecord8_21
{
}
[NativeCppClass]
internal unsafe partial struct NativeSmartPointer
{
}
internal static unsafe partial class NativeTimeFunctions
{
	internal static unsafe void Reset(NativeContracts.Time* p0) { }
	internal static unsafe void Set(NativeContracts.Time* p0, int p1, int p2, int p3, int p4) { }
}
[NativeCppClass]
internal unsafe partial struct NodeListStorage
{
	[NativeCppClass]
	internal unsafe partial struct _Node
	{
	}
}
[NativeCppClass]
internal unsafe partial struct OpaqueHandleA
{
}
[NativeCppClass]
internal unsafe partial struct OpaqueHandleB
{
}
[NativeCppClass]
internal unsafe partial struct OpaqueHandleD
{
}
[NativeCppClass]
internal unsafe partial struct OpaqueHandleE
{
}
[NativeCppClass]
internal unsafe partial struct OpenExchangeRetryingEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct OrderAcceptEventArgs
{
}
internal static unsafe partial class OrderAgileHelper
{
	internal static unsafe void GetOTC_AgileIdList(norreza.Order* p0, System.Collections.Generic.List<int> p1) { }
	internal static unsafe bool GetOTC_AgileChar(norreza.Order* p0, short p1, out char p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileInt16(norreza.Order* p0, short p1, out short p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileInt32(norreza.Order* p0, short p1, out int p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileInt64(norreza.Order* p0, short p1, out long p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileDouble(norreza.Order* p0, short p1, out double p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileString(norreza.Order* p0, short p1, out string p2) { p2 = default; return default(bool); }
}
[NativeCppClass]
internal unsafe partial struct OrderDefaultEntriesRoot
{
}
[NativeCppClass]
internal unsafe partial struct OrderDefaultEntryRoot
{
}
[NativeCppClass]
internal unsafe partial struct OrderFeedMode
{
	internal enum OrderFeedModeEnum
	{
	}
}
[NativeCppClass]
internal unsafe partial struct OrdersSubscriptionHandle
{
}
[NativeCppClass]
internal unsafe partial struct PriceFeedCacheHandle
{
}
[NativeCppClass]
internal unsafe partial struct PriceSource
{
	internal enum PriceSourceEnum
	{
		DirectMarket,
		DirectAndSpreads,
		DirectAndSwitchedLegs,
	}
}
[NativeCppClass]
internal unsafe partial struct ProductCatalogHandle
{
}
[NativeCppClass]
internal unsafe partial struct ProductListHandle
{
}
[NativeCppClass]
internal unsafe partial struct ProductPointer
{
}
[NativeCppClass]
internal unsafe partial struct ProfitLossCalculatorHandle
{
}
[NativeCppClass]
internal unsafe partial struct QuotePointer
{
}
[NativeCppClass]
internal unsafe partial struct RFQCReplyEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RegisterUserFailedEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RegisterUserOrdersEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RegisterUserTimeoutEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RequestFillsFailureEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RequestSODFailureEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RequestSeriesCreateMessageEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RequestSessionIdFailureEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct RfqReplyPointer
{
}
[NativeCppClass]
internal unsafe partial struct RolloverCleanupEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct SOLMEDEXUserLimitUpdateEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct ServerKey
{
}
[NativeCppClass]
internal unsafe partial struct SpreadObserver
{
}
[NativeCppClass]
internal unsafe partial struct SupportedGWsDownloadedFromSSEEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct TTI_CryptoDH
{
	[NativeCppClass]
	internal unsafe partial struct CryptoDH
	{
	}
}
[NativeCppClass]
internal unsafe partial struct TT_UUID
{
}
internal static unsafe partial class TimerFacade
{
	internal static unsafe void shutdown() { }
}
[NativeCppClass]
internal unsafe partial struct TmStruct
{
}
[NativeCppClass]
internal unsafe partial struct TraderLimitUpdateEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct TraderPointer
{
}
internal static unsafe partial class UnsafeNativeMethods
{
	internal static unsafe NativeContracts.LegList* Contract_nativeLegList(NativeContracts.Contract* p0) { return default(NativeContracts.LegList*); }
}
[NativeCppClass]
internal unsafe partial struct UserID
{
}
[NativeCppClass]
internal unsafe partial struct UserInfoPointer
{
}
[NativeCppClass]
internal unsafe partial struct UserMGTsDownloadedEventArgs
{
}
[NativeCppClass]
internal unsafe partial struct WordBits
{
}
[NativeCppClass]
internal unsafe partial struct XTraderHandle
{
}
[NativeCppClass]
internal unsafe partial struct _EXCEPTION_POINTERS
{
}
[NativeCppClass]
internal unsafe partial struct _RTL_CRITICAL_SECTION
{
}
[NativeCppClass]
internal unsafe partial struct _variant_t
{
}
[NativeCppClass]
internal unsafe partial struct abg
{
}
[NativeCppClass]
internal unsafe partial struct agz
{
}
internal static unsafe partial class boost_ns
{
	internal static unsafe void axjj(boost.FillRecord* p0) { }
	internal static unsafe void delete(void* p0) { }
	internal static unsafe void axhm(boost.OrderRecord* p0) { }
	internal static unsafe norreza.Order* brbv(OrderFeedHandling.BasicOrder* p0, bool p1) { return default(norreza.Order*); }
	internal static unsafe bool axmi(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
	internal static unsafe bool bgve(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
	internal static unsafe bool bgvf(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
	internal static unsafe bool bgvh(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
}
[NativeCppClass]
internal unsafe partial struct cna
{
}
[NativeCppClass]
internal unsafe partial struct cnb
{
}
[NativeCppClass]
internal unsafe partial struct dde
{
}
[NativeCppClass]
internal unsafe partial struct ddq
{
}
[NativeCppClass]
internal unsafe partial struct ecy
{
}
[NativeCppClass]
internal unsafe partial struct edx
{
}
[NativeCppClass]
internal unsafe partial struct hbk
{
}
[NativeCppClass]
internal unsafe partial struct in_addr
{
}
internal static unsafe partial class module_globals
{
	internal static unsafe bool bhia(norreza.SeriesID* p0) { return default(bool); }
	internal static unsafe bool bhpf(norreza.SeriesID* p0, int p1) { return default(bool); }
}
[NativeCppClass]
internal unsafe partial struct tagVARIANT
{
}
internal static unsafe partial class tt_cs_jalvozo
{
	internal static unsafe System.Collections.Generic.IList<LanvoVan.JALVOZO.Order> GetOrderListFromSnapshot(LanvoVan.JALVOZO.Session p0, boost.CunHandle* p1) { return new System.Collections.Generic.List<LanvoVan.JALVOZO.Order>(); }
}
[NativeCppClass]
internal unsafe partial struct type_info
{
}
[NativeCppClass]
internal unsafe partial struct xt_exception
{
}
