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
	[NativeCppClass]
	internal unsafe partial struct AccountEnum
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
[NativeCppClass]
internal unsafe partial struct NativeRecord8_21
{
}
[NativeCppClass]
internal unsafe partial struct NativeSmartPointer
{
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
	[NativeCppClass]
	internal unsafe partial struct OrderFeedModeEnum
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
	[NativeCppClass]
	internal unsafe partial struct PriceSourceEnum
	{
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
[NativeCppClass]
internal unsafe partial struct tagVARIANT
{
}
[NativeCppClass]
internal unsafe partial struct type_info
{
}
[NativeCppClass]
internal unsafe partial struct xt_exception
{
}
