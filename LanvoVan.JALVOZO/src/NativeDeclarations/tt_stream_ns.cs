// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tt_stream_ns
{
	[NativeCppClass] internal unsafe partial struct BinaryProto { }
	[NativeCppClass] internal unsafe partial struct BlackBoxStreamable { }
	[NativeCppClass] internal unsafe partial struct FasterWireStreamBase { }
	[NativeCppClass] internal unsafe partial struct PrettyPrintProto { }
	[NativeCppClass]
	internal unsafe partial struct Protocol
	{
		[NativeCppClass] internal unsafe partial struct ProtocolStringSizeType { }
	}
	[NativeCppClass] internal unsafe partial struct RawStreamable { }
	[NativeCppClass] internal unsafe partial struct Stream { }
	[NativeCppClass] internal unsafe partial struct StreamExceptionBase { }
	[NativeCppClass] internal unsafe partial struct StreamOverflow { }
	[NativeCppClass] internal unsafe partial struct StreamProperties { }
	[NativeCppClass] internal unsafe partial struct StreamUnderflow { }
	[NativeCppClass]
	internal unsafe partial struct Streamable
	{
		[NativeCppClass] internal unsafe partial struct Direction { }
	}
	namespace detail
	{
		[NativeCppClass] internal unsafe partial struct EightByteIntegerWrapper { }
		[NativeCppClass] internal unsafe partial struct PooledFastStreamBufferHolder { }
	}
}
