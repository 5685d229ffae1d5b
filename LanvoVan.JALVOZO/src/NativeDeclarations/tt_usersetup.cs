// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tt_usersetup
{
	[NativeCppClass] internal unsafe partial struct CheckVersionInfoEntry { }
	[NativeCppClass] internal unsafe partial struct CustomerDefaultsCollection { }
	[NativeCppClass] internal unsafe partial struct CustomerDefaultsEntry { }
	[NativeCppClass] internal unsafe partial struct GatewayListCollection { }
	[NativeCppClass] internal unsafe partial struct GatewayListEntry { }
	[NativeCppClass] internal unsafe partial struct LoginInfo { }
	[NativeCppClass] internal unsafe partial struct RiskAccountEntry { }
	[NativeCppClass] internal unsafe partial struct RiskAccountList { }
	[NativeCppClass] internal unsafe partial struct ServerInfoData { }
	[NativeCppClass] internal unsafe partial struct UserCompanyList { }
	[NativeCppClass] internal unsafe partial struct UserCompanyListEntry { }
	[NativeCppClass] internal unsafe partial struct UserInfoCollection { }
	[NativeCppClass] internal unsafe partial struct UserInfoEntry { }
	[NativeCppClass] internal unsafe partial struct cwl { }
}
