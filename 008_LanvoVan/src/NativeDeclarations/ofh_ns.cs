// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ofh_ns
{
	[NativeCppClass]
	internal unsafe partial struct IOrderFillObserver
	{
		[NativeCppClass]
		internal unsafe partial struct CallbackSource
		{
		}
		[NativeCppClass]
		internal unsafe partial struct Defunct
		{
		}
	}
	[NativeCppClass]
	internal unsafe partial struct MessageBuffer
	{
	}
	[NativeCppClass]
	internal unsafe partial struct Trade
	{
	}
}
