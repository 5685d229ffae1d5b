// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace xt_ns
{
	[NativeCppClass]
	internal unsafe partial struct ASReturnCodes
	{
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
	internal unsafe partial struct AgileStreamable
	{
		[NativeCppClass]
		internal unsafe partial struct AttachmentId
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ConnectionCapabilities
	{
		[NativeCppClass]
		internal unsafe partial struct ConnectionCapabilitiesEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ConnectionKey
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Contract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ContractFeature
	{
		[NativeCppClass]
		internal unsafe partial struct ContractFeatureEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct ContractHandler
	{
		[NativeCppClass]
		internal unsafe partial struct GlobalMergeTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct CriticalSection
	{
	}
	[NativeCppClass]
	internal unsafe partial struct DataBuffer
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
	internal unsafe partial struct Exchange
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ExchangeContract
	{
	}
	[NativeCppClass]
	internal unsafe partial struct FillEventType
	{
		[NativeCppClass]
		internal unsafe partial struct FillEventTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct FillUpdateFlag
	{
	}
	[NativeCppClass]
	internal unsafe partial struct GAL_Tag
	{
		[NativeCppClass]
		internal unsafe partial struct GAL_TagEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct IConnectionInfo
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
	internal unsafe partial struct LoginResultCode
	{
	}
	[NativeCppClass]
	internal unsafe partial struct MarketType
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
	internal unsafe partial struct OTCConfigurationType
	{
		[NativeCppClass]
		internal unsafe partial struct OTCConfigurationTypeEnum
		{
		}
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
	internal unsafe partial struct OrderHint
	{
		[NativeCppClass]
		internal unsafe partial struct OrderHintEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PriceCalculator
	{
		[NativeCppClass]
		internal unsafe partial struct RoundingTypeEnum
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
	internal unsafe partial struct ProductID
	{
	}
	[NativeCppClass]
	internal unsafe partial struct ProductType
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
	internal unsafe partial struct RejectImmediateTrigger
	{
		[NativeCppClass]
		internal unsafe partial struct RejectImmediateTriggerEnum
		{
		}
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
	internal unsafe partial struct SpreadInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Status
	{
		[NativeCppClass]
		internal unsafe partial struct StatusCodeEnum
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
	internal unsafe partial struct TimeUnits
	{
		[NativeCppClass]
		internal unsafe partial struct TimeUnitsEnum
		{
		}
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
	internal unsafe partial struct UDPPriceType
	{
		[NativeCppClass]
		internal unsafe partial struct UDPPriceTypeEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct UDPValidationErrorCodes
	{
		[NativeCppClass]
		internal unsafe partial struct UDPValidationErrorCodesEnum
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct UDPYieldType
	{
		[NativeCppClass]
		internal unsafe partial struct UDPYieldTypeEnum
		{
		}
	}
}
