// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LanvoVan
{
	namespace JALVOZO
	{
		[NativeCppClass]
		internal unsafe partial struct AutospreaderInstrumentCache_NativeObserver
		{
		}
		[NativeCppClass]
		internal unsafe partial struct DispatcherBoundNativeObserver
		{
		}
		namespace Interfaces
		{
			namespace Orders
			{
			}
		}
		namespace Internal
		{
			namespace Orders
			{
			}
		}
		namespace LiquidityProvision
		{
		}
		namespace Messages
		{
		}
		namespace NativeDelegates
		{
		}
		[NativeCppClass]
		internal unsafe partial struct Session
		{
			internal static unsafe void initializeOrderFields(LanvoVan.JALVOZO.OrderProfileBase p0) { }
			internal static unsafe System.Collections.Generic.IList<LanvoVan.JALVOZO.OrderProfileBase> sendOrders(System.Collections.Generic.List<LanvoVan.JALVOZO.OrderProfileBase> p0, bool p1, bool p2, bool p3, bool p4) { return default(System.Collections.Generic.IList<LanvoVan.JALVOZO.OrderProfileBase>); }
			internal static unsafe bool sendSingleOrder(LanvoVan.JALVOZO.OrderProfileBase p0, bool p1, bool p2, bool p3, bool p4) { return default(bool); }
			internal static unsafe void dispose() { }
		}
		namespace Tradebook
		{
			namespace Deprecated
			{
			}
		}
		namespace Utils
		{
			namespace CheckEnum
			{
			}
		}
	}
	namespace JALVOZOInterop
	{
	}
	namespace TTInterop
	{
		namespace tt_datamodel
		{
		}
		namespace xtsession
		{
		}
	}
	namespace TTUtilsClassLib
	{
	}
	namespace Utils
	{
		namespace Enums
		{
		}
	}
}
