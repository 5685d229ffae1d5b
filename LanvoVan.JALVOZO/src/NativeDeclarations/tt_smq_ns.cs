// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tt_smq_ns
{
	[NativeCppClass]
	internal unsafe partial struct MMSharedPool
	{
		[NativeCppClass] internal unsafe partial struct BufPtrBase { }
		[NativeCppClass] internal unsafe partial struct InboundEntryPtr { }
		[NativeCppClass] internal unsafe partial struct OutboundEntryPtr { }
		[NativeCppClass] internal unsafe partial struct QueueEntryPtr { }
		[NativeCppClass]
		internal unsafe partial struct aqq
		{
			[NativeCppClass] internal unsafe partial struct Allocator { }
		}
	}
	[NativeCppClass] internal unsafe partial struct SMQPoolPtr { }
	[NativeCppClass] internal unsafe partial struct StackEvent { }
	namespace detail
	{
		[NativeCppClass]
		internal unsafe partial struct DataBankArray
		{
			[NativeCppClass] internal unsafe partial struct Bank { }
		}
		[NativeCppClass] internal unsafe partial struct DataBankInfo { }
		[NativeCppClass] internal unsafe partial struct DataBankManager { }
		[NativeCppClass]
		internal unsafe partial struct SimpleBankArray
		{
			[NativeCppClass] internal unsafe partial struct Bank { }
		}
		[NativeCppClass] internal unsafe partial struct bbn { }
		namespace bcg
		{
			[NativeCppClass] internal unsafe partial struct Bank { }
		}
		namespace bck
		{
			[NativeCppClass] internal unsafe partial struct Bank { }
		}
		namespace fwj
		{
			[NativeCppClass] internal unsafe partial struct Threads { }
		}
	}
	namespace memory_layout
	{
		[NativeCppClass] internal unsafe partial struct BufferBase { }
		[NativeCppClass] internal unsafe partial struct QID { }
		[NativeCppClass] internal unsafe partial struct StackEntry { }
		[NativeCppClass] internal unsafe partial struct StackEntryIndex { }
		[NativeCppClass] internal unsafe partial struct bcl { }
	}
}
