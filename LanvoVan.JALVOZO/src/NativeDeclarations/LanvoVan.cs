// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LanvoVan
{
	namespace JALVOZO
	{
		[StructLayout(LayoutKind.Sequential, Size = 64)] [NativeCppClass] internal unsafe partial struct AutospreaderInstrumentCache_NativeObserver
		{
		}
		[NativeCppClass] internal unsafe partial struct DispatcherBoundNativeObserver { }
		namespace Interfaces
		{
			namespace Orders
			{
			}
		}
		namespace Internal
		{
			namespace Orders
			{
			}
		}
		namespace LiquidityProvision
		{
		}
		namespace Messages
		{
		}
		namespace NativeDelegates
		{
		}
		namespace Tradebook
		{
			namespace Deprecated
			{
			}
		}
		namespace Utils
		{
			namespace CheckEnum
			{
			}
		}
	}
	namespace JALVOZOInterop
	{
	}
	namespace TTInterop
	{
		namespace tt_datamodel
		{
		}
		namespace xtsession
		{
		}
	}
	namespace TTUtilsClassLib
	{
	}
	namespace Utils
	{
		namespace Enums
		{
		}
	}
}
