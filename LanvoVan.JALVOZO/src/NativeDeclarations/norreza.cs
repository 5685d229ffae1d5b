// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace norreza
{
	[NativeCppClass] internal unsafe partial struct AEnum_BuySellCodes_Wrapper { }
	[NativeCppClass] internal unsafe partial struct AEnum_CallPutCodes_Wrapper { }
	[NativeCppClass] internal unsafe partial struct AEnum_FillTransCodes { }
	[NativeCppClass] internal unsafe partial struct AEnum_LICENSE_TYPE { }
	[NativeCppClass] internal unsafe partial struct AEnum_OrderSourceCodes { }
	[NativeCppClass] internal unsafe partial struct AEnum_OrderStatusCodes { }
	[NativeCppClass] internal unsafe partial struct AEnum_OrderStatusModifiers { }
	[NativeCppClass] internal unsafe partial struct AEnum_OrderTypeCodes { }
	[NativeCppClass] internal unsafe partial struct AEnum_PartFillCodes { }
	[NativeCppClass] internal unsafe partial struct AEnum_PriceDisplayFormat_Wrapper { }
	[NativeCppClass] internal unsafe partial struct AEnum_PriceDisplayTypes_Wrapper { }
	[NativeCppClass] internal unsafe partial struct AEnum_ProdGroups { }
	[NativeCppClass] internal unsafe partial struct AEnum_SeriesCombCodes_Wrapper { }
	[NativeCppClass] internal unsafe partial struct BlindCarrier { }
	/// <summary>
	/// This enum has no members, so its underlying type is int and its default is 0. Any int can be
	/// cast to it, and ToString on such a value gives the number.
	/// </summary>
	internal enum BuySellCodesEnum { }
	internal enum CallPutCodesEnum { }
	[NativeCppClass]
	internal unsafe partial struct ConfirmationMessage
	{
		/// <summary>
		/// sbyte* is the C# form of a native char pointer. new string(ptr) reads up to the first
		/// zero byte, so the text must be zero-terminated.
		/// </summary>
		internal sbyte* MemberID;
		internal sbyte* GroupID;
		internal sbyte* TraderID;
		/// <summary>
		/// An unsigned 32-bit value, ranging from 0 to 4294967295. Assigning an int needs a cast,
		/// and an unchecked cast of -1 yields 4294967295.
		/// </summary>
		internal uint address;
	}
	[NativeCppClass] internal unsafe partial struct Date { }
	[NativeCppClass] internal unsafe partial struct FullLeg { }
	[NativeCppClass] internal unsafe partial struct FullLegList { }
	[NativeCppClass]
	internal unsafe partial struct InboundMessage
	{
		internal sbyte* ExchangeGroupID;
		internal sbyte* ExchangeMemberID;
		internal sbyte* ExchangeTraderID;
		internal sbyte* free_form_text2;
		internal sbyte* free_form_text3;
		internal sbyte* GroupID;
		internal sbyte* MemberID;
		internal sbyte* TraderID;
	}
	[NativeCppClass] internal unsafe partial struct LegList { }
	[NativeCppClass]
	internal unsafe partial struct NCallPutCodesData
	{
		[NativeCppClass] internal unsafe partial struct CallPutCodesLocalDataAccessor { }
	}
	[NativeCppClass]
	internal unsafe partial struct NPriceDisplayTypesData
	{
		[NativeCppClass] internal unsafe partial struct PriceDisplayTypesLocalDataAccessor { }
	}
	[NativeCppClass]
	internal unsafe partial struct NSeriesCombCodesData
	{
		[NativeCppClass] internal unsafe partial struct SeriesCombCodesLocalDataAccessor { }
	}
	[NativeCppClass] internal unsafe partial struct NetPosition { }
	[NativeCppClass] internal unsafe partial struct NetPositionReply { }
	[NativeCppClass]
	internal unsafe partial struct Order
	{
		/// <summary>
		/// SeriesID is held by value here, as it is in Fill, so the size of Order includes the
		/// whole SeriesID.
		/// </summary>
		internal norreza.SeriesID series_id;
		internal sbyte* site_order_key;
		internal int gateway_id;
		internal sbyte* account;
		internal int order_action;
		/// <summary>
		/// Stored as a raw int, unlike SeriesFill.buy_sell, which uses the LanvoVan.JALVOZO.BuySell
		/// enum. Comparing the two needs an explicit cast.
		/// </summary>
		internal int buy_sell;
		internal int category;
		internal bool in_cancel_replace;
		internal bool is_child;
		internal bool is_position_reserve;
		/// <summary>
		/// Quantities are 32-bit signed ints. In an unchecked context a sum past 2147483647 wraps
		/// to a negative number.
		/// </summary>
		internal int order_qty;
		internal int working_qty;
		internal sbyte* synthetic_order_key;
		internal int target_gateway_id;
		internal int canceled_qty;
		internal int pending_qty;
		internal int limit_price;
		internal int stop_price;
		internal sbyte* monitoring_user_name;
		internal int order_type;
		internal int modifiers;
		internal int fill_qty;
		internal sbyte* user_tag;
		internal sbyte* message;
		internal int time_in_force;
		internal long time_in_force_date;
		internal int restriction;
	}
	internal enum PriceDisplayTypesEnum { }
	[NativeCppClass] internal unsafe partial struct ProdID { }
	[NativeCppClass] internal unsafe partial struct RfqContext { }
	internal enum SeriesCombCodesEnum { }
	[NativeCppClass]
	internal unsafe partial struct SeriesDetails
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SeriesFill
	{
		internal sbyte* give_up_id;
		internal sbyte* site_order_key;
		internal sbyte* MemberID;
		internal sbyte* fill_source;
		internal sbyte* fill_key;
		/// <summary>
		/// These fields are typed as managed enums from LanvoVan.JALVOZO, so the layout of this
		/// struct depends on the underlying types of those enums.
		/// </summary>
		internal LanvoVan.JALVOZO.BuySell buy_sell;
		internal LanvoVan.JALVOZO.OpenClose open_close;
		internal sbyte* account;
		internal sbyte* spread_id;
		internal long clearing_date;
		internal long transaction_time;
		internal int fill_qty;
		internal int match_price;
	}
	[NativeCppClass]
	internal unsafe partial struct SeriesID
	{
		[NativeCppClass] internal unsafe partial struct GwInternalData { }
	}
	[NativeCppClass] internal unsafe partial struct SourceHistoryDetails { }
	[NativeCppClass] internal unsafe partial struct TTOverUpdate { }
	namespace detail
	{
		[NativeCppClass] internal unsafe partial struct CProductLicenseTypeBlockCopyableBase { }
	}
	[NativeCppClass]
	internal unsafe partial struct tt_cs_jalvozo
	{
		/// <summary>
		/// GetPV is overloaded on two distinct BasicOrder pointer types from different namespaces,
		/// and the pointer type picks the overload. A bare null argument converts to both, so the
		/// compiler rejects that call as ambiguous.
		/// </summary>
		internal static unsafe int GetPV(OrderFeedHandling.BasicOrder* p0) { return default(int); }
		internal static unsafe short getOffsetLimitVS(OrderFeedHandling.SomSyntheticOrder* p0) { return default(short); }
		internal static unsafe int GetPV(ofh_ns.BasicOrder* p0) { return default(int); }
		/// <summary>
		/// SetPV accepts only the ofh_ns pointer, so there is no setter here for an
		/// OrderFeedHandling.BasicOrder*.
		/// </summary>
		internal static unsafe void SetPV(ofh_ns.BasicOrder* p0, int p1) { }
		/// <summary>
		/// Takes a short, so an int argument must be cast. In an unchecked cast, 40000 becomes
		/// -25536 because values wrap modulo 65536.
		/// </summary>
		internal static unsafe void setOffsetLimitVS(OrderFeedHandling.SomSyntheticOrder* p0, short p1) { }
	}
}
