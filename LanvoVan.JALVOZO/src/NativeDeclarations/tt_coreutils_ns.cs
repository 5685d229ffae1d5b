// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tt_coreutils_ns
{
	[NativeCppClass] internal unsafe partial struct CharPtrWrapper { }
	[NativeCppClass] internal unsafe partial struct TTDate { }
	[NativeCppClass] internal unsafe partial struct TTSemaphore { }
	[NativeCppClass] internal unsafe partial struct TTTime { }
	namespace detail
	{
		[NativeCppClass] internal unsafe partial struct PoolPointerHolder { }
	}
	[NativeCppClass] internal unsafe partial struct ftq { }
}
