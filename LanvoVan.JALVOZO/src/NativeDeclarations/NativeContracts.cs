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
		/// <summary>
		/// Declares no members, so its underlying type is int and the literal 0 is the only value
		/// that converts without a cast. Any other number needs an explicit cast, such as
		/// (ASReturnCodes.ASReturnCodesEnum)3, and that cast is not checked against any list of
		/// members.
		/// </summary>
		internal enum ASReturnCodesEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct Account
	{
		/// <summary>
		/// No member is named, so Enum.IsDefined returns false for every value of this type,
		/// including default(AccountEnum), which is 0. A check built on IsDefined would reject all
		/// input.
		/// </summary>
		internal enum AccountEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct AccumulateTriggerQuantity
	{
		internal enum AccumulateTriggerQuantityEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct AlgoOrderDisconnectAction
	{
		/// <summary>
		/// ToString on a value of this enum gives its number as text, so
		/// (AlgoOrderDisconnectActionEnum)2 prints "2". Logs and displays show numbers, never
		/// names.
		/// </summary>
		internal enum AlgoOrderDisconnectActionEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderLegType
	{
		internal enum AutospreaderLegTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct AvoidCrossing
	{
		/// <summary>
		/// Enum.GetValues and Enum.GetNames return empty arrays for this type, so a loop over them
		/// runs zero times.
		/// </summary>
		internal enum AvoidCrossingEnum { }
	}
	[NativeCppClass] internal unsafe partial struct BrokerGatewayPair { }
	[NativeCppClass]
	internal unsafe partial struct BuySell
	{
		/// <summary>
		/// The enum is nested in the struct, so managed code writes
		/// NativeContracts.BuySell.BuySellEnum. Apart from this, the struct has no fields.
		/// </summary>
		internal enum BuySellEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct ChildManagedStatus
	{
		/// <summary>
		/// Enum.TryParse succeeds here only on numeric text. "4" gives value 4, while any word
		/// fails and leaves the out value at 0.
		/// </summary>
		internal enum ChildManagedStatusEnum { }
	}
	[NativeCppClass] internal unsafe partial struct CombinationType { }
	[NativeCppClass] internal unsafe partial struct ConnectionKey { }
	[NativeCppClass] internal unsafe partial struct ContextBoundObject { }
	[NativeCppClass]
	internal unsafe partial struct Contract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractDataType
	{
		/// <summary>
		/// Comparison and equality use the underlying int, so (ContractDataTypeEnum)1 &lt;
		/// (ContractDataTypeEnum)2 is true even though neither value has a name.
		/// </summary>
		internal enum ContractDataTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct ContractInfo { }
	[NativeCppClass] internal unsafe partial struct ContractListUpdate { }
	[NativeCppClass]
	internal unsafe partial struct ContractMarketDepthType
	{
		internal enum ContractMarketDepthTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct ContractNameFormat
	{
		internal enum ContractNameFormatEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct ContractPropertyType
	{
		internal enum ContractPropertyTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct CouponFrequency
	{
		internal enum CouponFrequencyEnum { }
	}
	[NativeCppClass] internal unsafe partial struct CrossOrderFlag { }
	[NativeCppClass] internal unsafe partial struct Date { }
	[NativeCppClass] internal unsafe partial struct DeprecatedCallback { }
	[NativeCppClass]
	internal unsafe partial struct EndTimeAction
	{
		/// <summary>
		/// With no names, a switch over this enum can only use cast constants as case labels. Every
		/// value not written out falls to the default branch.
		/// </summary>
		internal enum EndTimeActionEnum { }
	}
	[NativeCppClass] internal unsafe partial struct EngineType { }
	[NativeCppClass]
	internal unsafe partial struct EventQueue
	{
		/// <summary>
		/// This method is static and takes no arguments, so it is called on the type as
		/// NativeContracts.EventQueue.clearAndStop() with no instance. The body declared here is
		/// empty, so the call returns at once and changes no managed state.
		/// </summary>
		internal static unsafe void clearAndStop() { }
	}
	[NativeCppClass] internal unsafe partial struct ExchangeContract { }
	[NativeCppClass] internal unsafe partial struct ExchangeContractInfo { }
	[NativeCppClass]
	internal unsafe partial struct ExchangeIds
	{
		[NativeCppClass] internal unsafe partial struct Value { }
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeOrderType
	{
		internal enum ExchangeOrderTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct ExtFieldType
	{
		internal enum ExtFieldTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct FeedOptions
	{
		/// <summary>
		/// There is no Flags attribute, but values can still be combined with |. For example, 1 | 2
		/// gives 3, and ToString prints "3" rather than a list of parts.
		/// </summary>
		internal enum FeedOptionsEnum { }
	}
	[NativeCppClass] internal unsafe partial struct Field { }
	[NativeCppClass]
	internal unsafe partial struct FieldChangeDirection
	{
		internal enum FieldChangeDirectionEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct FieldDisplayFormat
	{
		internal enum FieldDisplayFormatEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct FieldID
	{
		/// <summary>
		/// default(FieldIDEnum) and a zeroed field of this type both hold 0. A member that was
		/// never assigned reads as 0, with no separate unset value.
		/// </summary>
		internal enum FieldIDEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct FieldMergeSource
	{
		internal enum FieldMergeSourceEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct FillTransaction
	{
		internal enum FillTransactionEnum { }
	}
	[NativeCppClass] internal unsafe partial struct GatewayCreds { }
	[NativeCppClass]
	internal unsafe partial struct HedgeType
	{
		internal enum HedgeTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct HoldOrderFeatures
	{
		/// <summary>
		/// The enum is internal and so is the struct around it, so no other assembly can name
		/// HoldOrderFeaturesEnum.
		/// </summary>
		internal enum HoldOrderFeaturesEnum { }
	}
	[NativeCppClass] internal unsafe partial struct IConnectionInfo { }
	[NativeCppClass] internal unsafe partial struct IRunnable { }
	[NativeCppClass]
	internal unsafe partial struct ImpliedPricesSubscriptionType
	{
		internal enum ImpliedPricesSubscriptionTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct InsideMkt { }
	[NativeCppClass] internal unsafe partial struct LTPModel { }
	[NativeCppClass]
	internal unsafe partial struct LeftoverAction
	{
		internal enum LeftoverActionEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct LeftoverActionTime
	{
		internal enum LeftoverActionTimeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct LegList { }
	[NativeCppClass]
	internal unsafe partial struct LimitPriceType
	{
		/// <summary>
		/// Adding an int to a value keeps the enum type, so (LimitPriceTypeEnum)5 + 1 is a
		/// LimitPriceTypeEnum holding 6. Getting a plain number needs a cast to int first.
		/// </summary>
		internal enum LimitPriceTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct LogLevel
	{
		internal enum LogLevelEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct LoggerSeverity
	{
		internal enum LoggerSeverityEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct MarketType
	{
		[NativeCppClass] internal unsafe partial struct Value { }
	}
	[NativeCppClass] internal unsafe partial struct MemberGroupTrader { }
	[NativeCppClass]
	internal unsafe partial struct MergingSubscriptionType
	{
		internal enum MergingSubscriptionTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct Message { }
	[NativeCppClass]
	internal unsafe partial struct MessageRouterCommon
	{
		/// <summary>
		/// This nested name does not follow the outer struct's name pattern, so it is reached as
		/// NativeContracts.MessageRouterCommon.MsgSupportEnum.
		/// </summary>
		internal enum MsgSupportEnum { }
	}
	[NativeCppClass] internal unsafe partial struct MgtINI { }
	[NativeCppClass] internal unsafe partial struct MktData { }
	[NativeCppClass]
	internal unsafe partial struct NativeModule
	{
		/// <summary>
		/// Returns default(NativeContracts.LegList*), a null pointer, for every p0, including null.
		/// Nothing is read through p0. A caller must test the result against null before
		/// dereferencing it, whatever contract it passes.
		/// </summary>
		internal static unsafe NativeContracts.LegList* GetLegList(NativeContracts.Contract* p0) { return default(NativeContracts.LegList*); }
	}
	[NativeCppClass]
	internal unsafe partial struct OpenClose
	{
		internal enum OpenCloseEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OpenPLMode
	{
		internal enum OpenPLModeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderAction
	{
		internal enum OrderActionEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderCategory
	{
		internal enum OrderCategoryEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderClassType
	{
		internal enum OrderClassTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct OrderLeg { }
	[NativeCppClass]
	internal unsafe partial struct OrderModifiers
	{
		internal enum OrderModifiersEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderQuantitiesSubscriptionType
	{
		internal enum OrderQuantitiesSubscriptionTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderRestriction
	{
		/// <summary>
		/// Reached as NativeContracts.OrderRestriction.Predefined. It and the nested Value struct
		/// beside it are separate types, and nothing here converts between them.
		/// </summary>
		internal enum Predefined { }
		[NativeCppClass] internal unsafe partial struct Value { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderSource
	{
		internal enum OrderSourceEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatus
	{
		/// <summary>
		/// Its underlying type is int, so sizeof(OrderStatusEnum) is 4 in unsafe code. A field of
		/// this type takes four bytes in a sequential struct and marshals as a 4-byte integer.
		/// </summary>
		internal enum OrderStatusEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct OrderStatusModifier
	{
		internal enum OrderStatusModifierEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PIQ_SubscriptionType
	{
		internal enum PIQ_SubscriptionTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PLCalcType
	{
		internal enum PLCalcTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PartialFill
	{
		internal enum PartialFillEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PriceCalculator
	{
		/// <summary>
		/// Reached as NativeContracts.PriceCalculator.RoundingTypeEnum. The outer struct declares
		/// no other member.
		/// </summary>
		internal enum RoundingTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PriceDisplayType
	{
		internal enum PriceDisplayTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PriceMode
	{
		internal enum PriceModeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PriceTrigger
	{
		internal enum PriceTriggerEnum { }
	}
	[NativeCppClass] internal unsafe partial struct PricingModel { }
	[NativeCppClass] internal unsafe partial struct ProductID { }
	[NativeCppClass] internal unsafe partial struct ProductInfo { }
	[NativeCppClass]
	internal unsafe partial struct ProfTradeRole
	{
		internal enum ProfTradeRoleEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PushSpreadDefReturnCode
	{
		internal enum PushSpreadDefReturnCodeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct QuantityMode
	{
		internal enum QuantityModeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct QuoteQuantityCondition
	{
		/// <summary>
		/// A cast to int gives back the stored number unchanged, so
		/// (int)(QuoteQuantityConditionEnum)7 is 7.
		/// </summary>
		internal enum QuoteQuantityConditionEnum { }
	}
	[NativeCppClass] internal unsafe partial struct RFQC_Data { }
	[NativeCppClass]
	internal unsafe partial struct RejectImmediateTrigger
	{
		internal enum RejectImmediateTriggerEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct RejectReasonDetails
	{
		internal enum RejectReasonDetailsEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct RelatedLinkType
	{
		internal enum RelatedLinkTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct RoutingResult
	{
		internal enum RoutingResultEnum { }
	}
	[NativeCppClass] internal unsafe partial struct ServerLoginInfo { }
	[NativeCppClass]
	internal unsafe partial struct SlicerType
	{
		internal enum SlicerTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct StartableWorkerEventQueue { }
	[NativeCppClass] internal unsafe partial struct Status { }
	[NativeCppClass]
	internal unsafe partial struct StatusHistory
	{
		internal enum StatusHistoryEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticActionCode
	{
		/// <summary>
		/// Enum.Parse accepts "12" and returns value 12. It throws ArgumentException on any word,
		/// because the type names no members.
		/// </summary>
		internal enum SyntheticActionCodeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct SyntheticContract { }
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrderModifier
	{
		internal enum SyntheticOrderModifierEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrderStatus
	{
		internal enum SyntheticOrderStatusEnum { }
	}
	[NativeCppClass] internal unsafe partial struct TAS_Data { }
	[NativeCppClass] internal unsafe partial struct TAS_DataVector { }
	[NativeCppClass] internal unsafe partial struct TAS_PriceData { }
	[NativeCppClass] internal unsafe partial struct TAS_WithInsideMarket { }
	[NativeCppClass] internal unsafe partial struct Time { }
	[NativeCppClass] internal unsafe partial struct TimeUnits { }
	[NativeCppClass]
	internal unsafe partial struct TradePurpose
	{
		internal enum TradePurposeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct TradeReportType
	{
		internal enum TradeReportTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct TradeState
	{
		/// <summary>
		/// Equality and GetHashCode follow the int. As dictionary keys, default(TradeStateEnum) and
		/// (TradeStateEnum)0 are therefore the same key.
		/// </summary>
		internal enum TradeStateEnum { }
	}
	[NativeCppClass] internal unsafe partial struct TraderInfo { }
	[NativeCppClass]
	internal unsafe partial struct TriggerPriceType
	{
		internal enum TriggerPriceTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct UDPCouponFreq
	{
		internal enum UDPCouponFreqEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct UDPDayCountType
	{
		internal enum UDPDayCountTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct UDPPriceType { }
	[NativeCppClass] internal unsafe partial struct UserInfo { }
	[NativeCppClass]
	internal unsafe partial struct VAP_SubscriptionType
	{
		internal enum VAP_SubscriptionTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct WholesaleIDs
	{
		/// <summary>
		/// No base type is given, so Enum.GetUnderlyingType returns typeof(int) for this enum, the
		/// same as for every other enum declared here.
		/// </summary>
		internal enum WholesaleIDsEnum { }
	}
	[NativeCppClass] internal unsafe partial struct XTConsumerObserver { }
	[NativeCppClass] internal unsafe partial struct XTTradeConsumer { }
	[NativeCppClass] internal unsafe partial struct XTTradeConsumerObserver { }
	namespace fe
	{
		[NativeCppClass] internal unsafe partial struct emr { }
	}
}
