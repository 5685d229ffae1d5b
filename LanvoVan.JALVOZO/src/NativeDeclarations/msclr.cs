// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace msclr
{
	[NativeCppClass] internal unsafe partial struct InteropHandle { }
	namespace interop
	{
		namespace details
		{
			[NativeCppClass] internal unsafe partial struct InteropDetailsEntry { }
			[NativeCppClass] internal unsafe partial struct InteropDetailsSlot { }
		}
	}
}
