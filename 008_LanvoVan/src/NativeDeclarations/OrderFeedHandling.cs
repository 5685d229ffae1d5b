// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace OrderFeedHandling
{
	[NativeCppClass]
	internal unsafe partial struct AlgoExchangeChildOrder
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AlgoSyntheticOrder
	{
		internal unsafe bool getIgnoreQuantities() { return default(bool); }
		internal unsafe void setIgnoreQuantities(bool p0) { }
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderEngine
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderLegOrder
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderSyntheticOrder
	{
	}
	[NativeCppClass]
	internal unsafe partial struct AutospreaderSyntheticOrder_SetForceDeleteHedges
	{
	}
	[NativeCppClass]
	internal unsafe partial struct BasicOrder
	{
	}
	[NativeCppClass]
	internal unsafe partial struct BasicOrder_GetIsOnHold
	{
	}
	[NativeCppClass]
	internal unsafe partial struct CAutospreaderEngine_GetConnectionInfo
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Fill
	{
	}
	[NativeCppClass]
	internal unsafe partial struct IAuditTrail
	{
	}
	[NativeCppClass]
	internal unsafe partial struct IOrderFeed
	{
	}
	[NativeCppClass]
	internal unsafe partial struct IOrderFillObserver
	{
		[NativeCppClass]
		internal unsafe partial struct CallbackSource
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct PLCalculator
	{
		internal unsafe void clear() { }
		internal unsafe int getLots() { return default(int); }
	}
	[NativeCppClass]
	internal unsafe partial struct SomSyntheticOrder
	{
	}
	[NativeCppClass]
	internal unsafe partial struct SyntheticOrder
	{
	}
}
