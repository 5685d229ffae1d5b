// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NativeContracts
{
	[NativeCppClass]
	internal unsafe partial struct ASReturnCodes
	{
		[NativeCppClass]
		internal unsafe partial struct ASReturnCodesEnum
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
	internal unsafe partial struct AccumulateTriggerQuantity
	{
		[NativeCppClass]
		internal unsafe partial struct AccumulateTriggerQuantityEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct AlgoOrderDisconnectAction
	{
		[NativeCppClass]
		internal unsafe partial struct AlgoOrderDisconnectActionEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderLegType
	{
		[NativeCppClass]
		internal unsafe partial struct AutospreaderLegTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct AvoidCrossing
	{
		[NativeCppClass]
		internal unsafe partial struct AvoidCrossingEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct BrokerGatewayPair
	{
	}
	[NativeCppClass]
	internal unsafe partial struct BuySell
	{
		[NativeCppClass]
		internal unsafe partial struct BuySellEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ChildManagedStatus
	{
		[NativeCppClass]
		internal unsafe partial struct ChildManagedStatusEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct ContractDataTypeEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct ContractMarketDepthTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ContractNameFormat
	{
		[NativeCppClass]
		internal unsafe partial struct ContractNameFormatEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ContractPropertyType
	{
		[NativeCppClass]
		internal unsafe partial struct ContractPropertyTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct CouponFrequency
	{
		[NativeCppClass]
		internal unsafe partial struct CouponFrequencyEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct EndTimeActionEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct Value
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeOrderType
	{
		[NativeCppClass]
		internal unsafe partial struct ExchangeOrderTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ExtFieldType
	{
		[NativeCppClass]
		internal unsafe partial struct ExtFieldTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct FeedOptions
	{
		[NativeCppClass]
		internal unsafe partial struct FeedOptionsEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct Field
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FieldChangeDirection
	{
		[NativeCppClass]
		internal unsafe partial struct FieldChangeDirectionEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct FieldDisplayFormat
	{
		[NativeCppClass]
		internal unsafe partial struct FieldDisplayFormatEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct FieldID
	{
		[NativeCppClass]
		internal unsafe partial struct FieldIDEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct FieldMergeSource
	{
		[NativeCppClass]
		internal unsafe partial struct FieldMergeSourceEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct FillTransaction
	{
		[NativeCppClass]
		internal unsafe partial struct FillTransactionEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct GatewayCreds
	{
	}
	[NativeCppClass]
	internal unsafe partial struct HedgeType
	{
		[NativeCppClass]
		internal unsafe partial struct HedgeTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct HoldOrderFeatures
	{
		[NativeCppClass]
		internal unsafe partial struct HoldOrderFeaturesEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct IConnectionInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ImpliedPricesSubscriptionType
	{
		[NativeCppClass]
		internal unsafe partial struct ImpliedPricesSubscriptionTypeEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct LeftoverActionEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct LeftoverActionTime
	{
		[NativeCppClass]
		internal unsafe partial struct LeftoverActionTimeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct LimitPriceType
	{
		[NativeCppClass]
		internal unsafe partial struct LimitPriceTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct LogLevel
	{
		[NativeCppClass]
		internal unsafe partial struct LogLevelEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct LoggerSeverity
	{
		[NativeCppClass]
		internal unsafe partial struct LoggerSeverityEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct MarketType
	{
		[NativeCppClass]
		internal unsafe partial struct Value
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct MemberGroupTrader
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MergingSubscriptionType
	{
		[NativeCppClass]
		internal unsafe partial struct MergingSubscriptionTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct Message
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MessageRouterCommon
	{
		[NativeCppClass]
		internal unsafe partial struct MsgSupportEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct MgtINI
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OpenClose
	{
		[NativeCppClass]
		internal unsafe partial struct OpenCloseEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OpenPLMode
	{
		[NativeCppClass]
		internal unsafe partial struct OpenPLModeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderAction
	{
		[NativeCppClass]
		internal unsafe partial struct OrderActionEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderCategory
	{
		[NativeCppClass]
		internal unsafe partial struct OrderCategoryEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderClassType
	{
		[NativeCppClass]
		internal unsafe partial struct OrderClassTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderLeg
	{
	}
	[NativeCppClass]
	internal unsafe partial struct OrderModifiers
	{
		[NativeCppClass]
		internal unsafe partial struct OrderModifiersEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderQuantitiesSubscriptionType
	{
		[NativeCppClass]
		internal unsafe partial struct OrderQuantitiesSubscriptionTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderRestriction
	{
		[NativeCppClass]
		internal unsafe partial struct Predefined
		{
		}
		[NativeCppClass]
		internal unsafe partial struct Value
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderSource
	{
		[NativeCppClass]
		internal unsafe partial struct OrderSourceEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatus
	{
		[NativeCppClass]
		internal unsafe partial struct OrderStatusEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatusModifier
	{
		[NativeCppClass]
		internal unsafe partial struct OrderStatusModifierEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PIQ_SubscriptionType
	{
		[NativeCppClass]
		internal unsafe partial struct PIQ_SubscriptionTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PLCalcType
	{
		[NativeCppClass]
		internal unsafe partial struct PLCalcTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PartialFill
	{
		[NativeCppClass]
		internal unsafe partial struct PartialFillEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PriceDisplayType
	{
		[NativeCppClass]
		internal unsafe partial struct PriceDisplayTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PriceMode
	{
		[NativeCppClass]
		internal unsafe partial struct PriceModeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PriceTrigger
	{
		[NativeCppClass]
		internal unsafe partial struct PriceTriggerEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct ProfTradeRoleEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PushSpreadDefReturnCode
	{
		[NativeCppClass]
		internal unsafe partial struct PushSpreadDefReturnCodeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct QuantityMode
	{
		[NativeCppClass]
		internal unsafe partial struct QuantityModeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct QuoteQuantityCondition
	{
		[NativeCppClass]
		internal unsafe partial struct QuoteQuantityConditionEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct RFQC_Data
	{
	}
	[NativeCppClass]
	internal unsafe partial struct RejectImmediateTrigger
	{
		[NativeCppClass]
		internal unsafe partial struct RejectImmediateTriggerEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct RejectReasonDetails
	{
		[NativeCppClass]
		internal unsafe partial struct RejectReasonDetailsEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct RelatedLinkType
	{
		[NativeCppClass]
		internal unsafe partial struct RelatedLinkTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct RoutingResult
	{
		[NativeCppClass]
		internal unsafe partial struct RoutingResultEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ServerLoginInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SlicerType
	{
		[NativeCppClass]
		internal unsafe partial struct SlicerTypeEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct StatusHistoryEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticActionCode
	{
		[NativeCppClass]
		internal unsafe partial struct SyntheticActionCodeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticContract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrderModifier
	{
		[NativeCppClass]
		internal unsafe partial struct SyntheticOrderModifierEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrderStatus
	{
		[NativeCppClass]
		internal unsafe partial struct SyntheticOrderStatusEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct TradePurposeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct TradeReportType
	{
		[NativeCppClass]
		internal unsafe partial struct TradeReportTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct TradeState
	{
		[NativeCppClass]
		internal unsafe partial struct TradeStateEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct TraderInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct TriggerPriceType
	{
		[NativeCppClass]
		internal unsafe partial struct TriggerPriceTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct UDPCouponFreq
	{
		[NativeCppClass]
		internal unsafe partial struct UDPCouponFreqEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct UDPDayCountType
	{
		[NativeCppClass]
		internal unsafe partial struct UDPDayCountTypeEnum
		{
		}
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
		[NativeCppClass]
		internal unsafe partial struct VAP_SubscriptionTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct WholesaleIDs
	{
		[NativeCppClass]
		internal unsafe partial struct WholesaleIDsEnum
		{
		}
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
	namespace fe
	{
		[NativeCppClass]
		internal unsafe partial struct emr
		{
		}
	}
}
