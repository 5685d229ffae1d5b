// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace xt_monitor
{
	[NativeCppClass] internal unsafe partial struct ATLBlankModule { }
	[NativeCppClass]
	internal unsafe partial struct ITrace
	{
		internal enum TraceLevelEnum
		{
			TL_C,
			TL_E,
			TL_W,
			TL_I,
			TL_D,
		}
	}
	[NativeCppClass] internal unsafe partial struct IXTMonitorObserver { }
}
