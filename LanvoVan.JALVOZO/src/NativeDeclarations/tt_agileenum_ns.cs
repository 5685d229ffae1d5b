// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tt_agileenum_ns
{
	[NativeCppClass] internal unsafe partial struct BuySellCode { }
	[NativeCppClass] internal unsafe partial struct DebugValue { }
	[NativeCppClass] internal unsafe partial struct NativeValueBlob { }
	[NativeCppClass] internal unsafe partial struct PriceDisplayFormatHandle { }
	[NativeCppClass] internal unsafe partial struct PriceDisplayTypeHandle { }
	[NativeCppClass] internal unsafe partial struct dap { }
	[NativeCppClass] internal unsafe partial struct dbe { }
	[NativeCppClass] internal unsafe partial struct gcu { }
}
