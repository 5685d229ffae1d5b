// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ofh_ns
{
	[NativeCppClass] internal unsafe partial struct ASLegOrderInfo { }
	[NativeCppClass] internal unsafe partial struct AlgoExchangeChildOrder { }
	[NativeCppClass] internal unsafe partial struct AlgoSyntheticOrder { }
	[NativeCppClass] internal unsafe partial struct AncestorBlock { }
	[NativeCppClass] internal unsafe partial struct AutospreaderSyntheticOrder { }
	[NativeCppClass]
	internal unsafe partial struct BasicOrder
	{
	}
	[NativeCppClass] internal unsafe partial struct ChildOrderInfo { }
	[NativeCppClass] internal unsafe partial struct ChildOrderRoutingInfo { }
	[NativeCppClass] internal unsafe partial struct ChildrenOrderInfo { }
	[NativeCppClass] internal unsafe partial struct ConnectionPersistence { }
	[NativeCppClass] internal unsafe partial struct Fill { }
	[NativeCppClass] internal unsafe partial struct FillMod { }
	[NativeCppClass] internal unsafe partial struct IAuditTrail { }
	[NativeCppClass] internal unsafe partial struct IOrderFeed { }
	[NativeCppClass]
	internal unsafe partial struct IOrderFillObserver
	{
		[NativeCppClass] internal unsafe partial struct CallbackSource { }
		[NativeCppClass] internal unsafe partial struct CaretakerFillRemovedEventArgs { }
		[NativeCppClass] internal unsafe partial struct ConnectionDownEventArgs { }
		[NativeCppClass] internal unsafe partial struct ConnectionUpEventArgs { }
		[NativeCppClass] internal unsafe partial struct ContractCreationTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct Defunct { }
		[NativeCppClass] internal unsafe partial struct DownloadOrderEventArgs { }
		[NativeCppClass] internal unsafe partial struct ExpiredFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct ExpiredFillModificationEventArgs { }
		/// <summary>
		/// Flags marks the values as bits to combine. Realtime | Sod is 3, and ToString on 3 gives
		/// "Realtime, Sod" rather than a number. The enum is nested in the opaque
		/// IOrderFillObserver struct, so outside code names it
		/// ofh_ns.IOrderFillObserver.FeedModifiers.
		/// </summary>
		[System.Flags] internal enum FeedModifiers
		{
			/// <summary>
			/// Zero means no bit is set. HasFlag(None) returns true for every value, so check for
			/// None with == None instead.
			/// </summary>
			None = 0,
			/// <summary>
			/// To test one bit, use (value &amp; Realtime) != 0, which stays correct when Sod is
			/// also set. value == Realtime would miss 3.
			/// </summary>
			Realtime = 1,
			/// <summary>
			/// Sod is the next power of two after Realtime. Any further member would need 4 to stay
			/// combinable without overlapping the existing bits.
			/// </summary>
			Sod = 2,
		}
		/// <summary>
		/// No members, so the type is backed by int and default(FillCallbackEnum) is 0. A cast from
		/// any int compiles, and Enum.IsDefined returns false for every value.
		/// </summary>
		internal enum FillCallbackEnum { }
		[NativeCppClass] internal unsafe partial struct FillConfirmationToOldServerTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillCurrentSnapshotEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillDownloadEndEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillDownloadStartEventArgs { }
		/// <summary>
		/// A plain enum with no Flags attribute, so its values are alternatives, not bits to
		/// combine.
		/// </summary>
		internal enum FillEventType
		{
			/// <summary>
			/// Implicitly 0, which makes Added the value of default(FillEventType) and of any field
			/// of this type that has not been assigned.
			/// </summary>
			Added,
			/// <summary>
			/// Implicitly 1. Members without initializers each take the previous value plus one, so
			/// reordering these lines changes the number each name stands for.
			/// </summary>
			Updated,
			/// <summary>
			/// Deleted is 2. Casting 3 or more compiles but names no member, which Enum.IsDefined
			/// detects.
			/// </summary>
			Deleted,
		}
		[NativeCppClass] internal unsafe partial struct FillFeedRealtimeFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillModificationEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillModificationTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillStatusEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillUpdatedEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillsDownloadFromCurrentSessionTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct FillsDownloadFromSequenceTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct FirstRealtimeFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct GlobalManualFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct HistoricalFillEventArgs { }
		[NativeCppClass] internal unsafe partial struct InvalidLicenseEventArgs { }
		[NativeCppClass] internal unsafe partial struct LicenseExpireEventArgs { }
		[NativeCppClass] internal unsafe partial struct LocalManualFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct LocalManualFillRemovedEventArgs { }
		[NativeCppClass] internal unsafe partial struct LoginRejectEventArgs { }
		[NativeCppClass] internal unsafe partial struct NoLicenseEventArgs { }
		[NativeCppClass] internal unsafe partial struct OpaqueDataReplyEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderBookSnapshotAllGatewaysEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderBookSnapshotOneGatewayEventArgs { }
		/// <summary>
		/// Like FillCallbackEnum, this enum has no members and is backed by int. A value's ToString
		/// is its number, for example "5".
		/// </summary>
		internal enum OrderCallbackEnum { }
		[NativeCppClass] internal unsafe partial struct OrderDownloadEndEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderDownloadStartEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderDownloadTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderFeedRealtimeFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderInflightEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderStatusEventArgs { }
		[NativeCppClass] internal unsafe partial struct OrderTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct RFQTimeoutEventArgs { }
		[NativeCppClass] internal unsafe partial struct RequestFillsBySOKEventArgs { }
		[NativeCppClass] internal unsafe partial struct SODFillAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct SODFillRemovedEventArgs { }
		[NativeCppClass] internal unsafe partial struct SODFillUpdatedEventArgs { }
		[NativeCppClass] internal unsafe partial struct ServerLicenseExpireEventArgs { }
		[NativeCppClass] internal unsafe partial struct StaleInflightOrdersEventArgs { }
		[NativeCppClass] internal unsafe partial struct StartOfDayPositionsDownloadTimeoutEventArgs { }
		/// <summary>
		/// Also memberless, so a switch on it can only use cast integer constants as case labels,
		/// since there are no names to match.
		/// </summary>
		internal enum StatusCallbackEnum { }
		[NativeCppClass] internal unsafe partial struct TradeAddedEventArgs { }
		[NativeCppClass] internal unsafe partial struct TradeDeletedEventArgs { }
		[NativeCppClass] internal unsafe partial struct TradeFillUpdateEventArgs { }
		[NativeCppClass] internal unsafe partial struct TradeFilledEventArgs { }
		[NativeCppClass] internal unsafe partial struct TradeRejectedEventArgs { }
		[NativeCppClass] internal unsafe partial struct TradeUnknownStatusEventArgs { }
		[NativeCppClass] internal unsafe partial struct TradeUpdatedEventArgs { }
		[NativeCppClass] internal unsafe partial struct UnmatchedFillEventArgs { }
		[NativeCppClass] internal unsafe partial struct WorkupOwnerEventArgs { }
	}
	[NativeCppClass] internal unsafe partial struct LegAccountInfo { }
	[NativeCppClass] internal unsafe partial struct MessageBuffer { }
	[NativeCppClass] internal unsafe partial struct OrderRoutingResult { }
	[NativeCppClass] internal unsafe partial struct OrderStatusMsgStreamable { }
	[NativeCppClass] internal unsafe partial struct OriginalRiskModificationData { }
	[NativeCppClass] internal unsafe partial struct PLData { }
	[NativeCppClass] internal unsafe partial struct SomSyntheticOrder { }
	[NativeCppClass] internal unsafe partial struct SourceHistoryDetails { }
	[NativeCppClass] internal unsafe partial struct SyntheticOrder { }
	[NativeCppClass] internal unsafe partial struct Trade { }
	[NativeCppClass] internal unsafe partial struct WorkupOwnerMessage { }
}
