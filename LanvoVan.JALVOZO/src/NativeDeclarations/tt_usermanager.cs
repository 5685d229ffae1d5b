// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tt_usermanager
{
	[NativeCppClass] internal unsafe partial struct IUserManagerListener { }
	[NativeCppClass] internal unsafe partial struct MGTFields { }
	[NativeCppClass] internal unsafe partial struct OBOInfo { }
	[NativeCppClass] internal unsafe partial struct OBOUserMGTAndAccounts { }
}
