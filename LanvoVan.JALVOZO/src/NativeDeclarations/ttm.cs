// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ttm
{
	namespace api
	{
		[NativeCppClass] internal unsafe partial struct cTTMDataStreamingReader { }
		[NativeCppClass] internal unsafe partial struct cTTMDataStreamingWriter { }
	}
	namespace client
	{
		[NativeCppClass] internal unsafe partial struct cTTMClientConfigInfo { }
	}
	namespace ipc
	{
		namespace detail
		{
			[NativeCppClass] internal unsafe partial struct cCallable { }
		}
	}
	namespace message
	{
		[NativeCppClass] internal unsafe partial struct cMulticastSubject { }
		[NativeCppClass] internal unsafe partial struct cTTMDataMessageReader { }
		[NativeCppClass] internal unsafe partial struct cTTMDataMessageWriter { }
		[NativeCppClass] internal unsafe partial struct cTTMHeaderReader { }
		[NativeCppClass] internal unsafe partial struct cTTMHeaderWriter { }
		[NativeCppClass] internal unsafe partial struct sIPCDataMessageHeader { }
		[NativeCppClass] internal unsafe partial struct sIPCMessagePtr { }
		[NativeCppClass] internal unsafe partial struct sTTMHeader { }
	}
	namespace net
	{
		[NativeCppClass] internal unsafe partial struct eqr { }
	}
}
