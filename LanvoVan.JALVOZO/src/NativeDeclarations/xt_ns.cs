// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace xt_ns
{
	[NativeCppClass] internal unsafe partial struct ASReturnCodes { }
	[NativeCppClass]
	internal unsafe partial struct AccumulateTriggerQuantity
	{
		/// <summary>
		/// An enum with no named members still has int as its underlying type, so any integer the
		/// native side hands over can be cast to it and kept unchanged.
		/// </summary>
		internal enum AccumulateTriggerQuantityEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct AgileStreamable
	{
		[NativeCppClass] internal unsafe partial struct AttachmentId { }
	}
	[NativeCppClass]
	internal unsafe partial struct ConnectionCapabilities
	{
		/// <summary>
		/// Values of this type can only be written as casts, such as (ConnectionCapabilitiesEnum)2,
		/// and ToString on such a value gives back the number.
		/// </summary>
		internal enum ConnectionCapabilitiesEnum { }
	}
	[NativeCppClass] internal unsafe partial struct ConnectionKey { }
	[NativeCppClass] internal unsafe partial struct Contract { }
	[NativeCppClass]
	internal unsafe partial struct ContractFeature
	{
		internal enum ContractFeatureEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct ContractHandler
	{
		/// <summary>
		/// This is the one enum in the namespace with named members. With no explicit values, they
		/// number from zero in declaration order.
		/// </summary>
		internal enum GlobalMergeTypeEnum
		{
			/// <summary>
			/// Value 0, which is also default(GlobalMergeTypeEnum).
			/// </summary>
			DirectLegsEnum,
			/// <summary>
			/// Value 1.
			/// </summary>
			ComputedSpreadsEnum,
			/// <summary>
			/// Value 2. A cast from any other integer still compiles and keeps that number, because
			/// nothing checks the range.
			/// </summary>
			BoughtAndSoldLegsEnum,
		}
	}
	[NativeCppClass] internal unsafe partial struct CriticalSection { }
	[NativeCppClass] internal unsafe partial struct DataBuffer { }
	[NativeCppClass]
	internal unsafe partial struct EndTimeAction
	{
		internal enum EndTimeActionEnum { }
	}
	[NativeCppClass] internal unsafe partial struct Exchange { }
	[NativeCppClass] internal unsafe partial struct ExchangeContract { }
	[NativeCppClass]
	internal unsafe partial struct FillEventType
	{
		internal enum FillEventTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct FillUpdateFlag { }
	[NativeCppClass]
	internal unsafe partial struct GAL_Tag
	{
		internal enum GAL_TagEnum { }
	}
	[NativeCppClass] internal unsafe partial struct IConnectionInfo { }
	[NativeCppClass]
	internal unsafe partial struct LeftoverAction
	{
		/// <summary>
		/// LeftoverActionEnum and LeftoverActionTimeEnum are distinct types, so a value of one
		/// needs an explicit cast to become the other.
		/// </summary>
		internal enum LeftoverActionEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct LeftoverActionTime
	{
		internal enum LeftoverActionTimeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct LimitPriceType
	{
		internal enum LimitPriceTypeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct LoginResultCode { }
	[NativeCppClass]
	internal unsafe partial struct MarketType
	{
		/// <summary>
		/// MarketType pairs this empty enum with the opaque Value struct. Nothing declared here
		/// ties a Value to a Predefined number.
		/// </summary>
		internal enum Predefined { }
		[NativeCppClass] internal unsafe partial struct Value { }
	}
	[NativeCppClass]
	internal unsafe partial struct OTCConfigurationType
	{
		internal enum OTCConfigurationTypeEnum { }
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
	internal unsafe partial struct OrderHint
	{
		internal enum OrderHintEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct PriceCalculator
	{
		internal enum RoundingTypeEnum { }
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
	[NativeCppClass] internal unsafe partial struct ProductID { }
	[NativeCppClass]
	internal unsafe partial struct ProductType
	{
		/// <summary>
		/// This has the same shape as MarketType: an empty Predefined enum next to an opaque Value
		/// struct, named as ProductType.Predefined and ProductType.Value.
		/// </summary>
		internal enum Predefined { }
		[NativeCppClass] internal unsafe partial struct Value { }
	}
	[NativeCppClass]
	internal unsafe partial struct QuantityMode
	{
		internal enum QuantityModeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct QuoteQuantityCondition
	{
		internal enum QuoteQuantityConditionEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct RejectImmediateTrigger
	{
		internal enum RejectImmediateTriggerEnum { }
	}
	[NativeCppClass] internal unsafe partial struct RoutingResult { }
	[NativeCppClass] internal unsafe partial struct ServerLoginInfo { }
	[NativeCppClass] internal unsafe partial struct SpreadInfo { }
	[NativeCppClass]
	internal unsafe partial struct Status
	{
		/// <summary>
		/// This enum is reached as xt_ns.Status.StatusCodeEnum, because it is nested inside the
		/// struct rather than declared at namespace level.
		/// </summary>
		internal enum StatusCodeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticActionCode
	{
		internal enum SyntheticActionCodeEnum { }
	}
	[NativeCppClass] internal unsafe partial struct SyntheticContract { }
	[NativeCppClass]
	internal unsafe partial struct TimeUnits
	{
		internal enum TimeUnitsEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct TriggerPriceType
	{
		internal enum TriggerPriceTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct UDPPriceType
	{
		internal enum UDPPriceTypeEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct UDPValidationErrorCodes
	{
		/// <summary>
		/// Enum.IsDefined returns false for every value of this type, because it has no named
		/// members.
		/// </summary>
		internal enum UDPValidationErrorCodesEnum { }
	}
	[NativeCppClass]
	internal unsafe partial struct UDPYieldType
	{
		/// <summary>
		/// default(UDPYieldTypeEnum) is 0 even though no member is named for zero.
		/// </summary>
		internal enum UDPYieldTypeEnum { }
	}
}
