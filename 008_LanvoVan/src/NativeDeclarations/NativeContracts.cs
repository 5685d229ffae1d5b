// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeContracts
{
	[NativeCppClass]
	internal unsafe partial struct ASReturnCodes
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Account
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AccumulateTriggerQuantity
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AlgoOrderDisconnectAction
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderLegType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AvoidCrossing
	{
	}
	[NativeCppClass]
	internal unsafe partial struct BrokerGatewayPair
	{
	}
	[NativeCppClass]
	internal unsafe partial struct BuySell
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ChildManagedStatus
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CombinationType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ConnectionKey
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContextBoundObject
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Contract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractDataType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractListUpdate
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractMarketDepthType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractNameFormat
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractPropertyType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CouponFrequency
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CrossOrderFlag
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Date
	{
	}
	[NativeCppClass]
	internal unsafe partial struct DeprecatedCallback
	{
	}
	[NativeCppClass]
	internal unsafe partial struct EndTimeAction
	{
	}
	[NativeCppClass]
	internal unsafe partial struct EngineType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct EventQueue
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeContract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeContractInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeIds
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeOrderType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ExtFieldType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FeedOptions
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Field
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FieldChangeDirection
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FieldDisplayFormat
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FieldID
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FieldMergeSource
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FillTransaction
	{
	}
	[NativeCppClass]
	internal unsafe partial struct GatewayCreds
	{
	}
	[NativeCppClass]
	internal unsafe partial struct HedgeType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct HoldOrderFeatures
	{
	}
	[NativeCppClass]
	internal unsafe partial struct IConnectionInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ImpliedPricesSubscriptionType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct InsideMkt
	{
	}
	[NativeCppClass]
	internal unsafe partial struct LTPModel
	{
	}
	[NativeCppClass]
	internal unsafe partial struct LeftoverAction
	{
	}
	[NativeCppClass]
	internal unsafe partial struct LeftoverActionTime
	{
	}
	[NativeCppClass]
	internal unsafe partial struct LimitPriceType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct LogLevel
	{
	}
	[NativeCppClass]
	internal unsafe partial struct LoggerSeverity
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MarketType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MemberGroupTrader
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MergingSubscriptionType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Message
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MessageRouterCommon
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MgtINI
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OpenClose
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OpenPLMode
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderAction
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderCategory
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderClassType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderLeg
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderModifiers
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderQuantitiesSubscriptionType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderRestriction
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderSource
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatus
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatusModifier
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PIQ_SubscriptionType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PLCalcType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PartialFill
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PriceDisplayType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PriceMode
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PriceTrigger
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PricingModel
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ProductID
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ProductInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ProfTradeRole
	{
	}
	[NativeCppClass]
	internal unsafe partial struct PushSpreadDefReturnCode
	{
	}
	[NativeCppClass]
	internal unsafe partial struct QuantityMode
	{
	}
	[NativeCppClass]
	internal unsafe partial struct QuoteQuantityCondition
	{
	}
	[NativeCppClass]
	internal unsafe partial struct RFQC_Data
	{
	}
	[NativeCppClass]
	internal unsafe partial struct RejectImmediateTrigger
	{
	}
	[NativeCppClass]
	internal unsafe partial struct RejectReasonDetails
	{
	}
	[NativeCppClass]
	internal unsafe partial struct RelatedLinkType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct RoutingResult
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ServerLoginInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SlicerType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct StartableWorkerEventQueue
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Status
	{
	}
	[NativeCppClass]
	internal unsafe partial struct StatusHistory
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticActionCode
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticContract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrderModifier
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrderStatus
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TAS_Data
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TAS_DataVector
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TAS_PriceData
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TAS_WithInsideMarket
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Time
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TimeUnits
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TradePurpose
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TradeReportType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TradeState
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TraderInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TriggerPriceType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct UDPCouponFreq
	{
	}
	[NativeCppClass]
	internal unsafe partial struct UDPDayCountType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct UDPPriceType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct UserInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct VAP_SubscriptionType
	{
	}
	[NativeCppClass]
	internal unsafe partial struct WholesaleIDs
	{
	}
	[NativeCppClass]
	internal unsafe partial struct XTConsumerObserver
	{
	}
	[NativeCppClass]
	internal unsafe partial struct XTTradeConsumer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct XTTradeConsumerObserver
	{
	}
	[NativeCppClass]
	internal unsafe partial struct fe
	{
	}
}
