// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace LanvoVan
{
	namespace JALVOZO
	{
		[NativeCppClass]
		internal unsafe partial struct AsyncOperationError
		{
		}
		[NativeCppClass]
		internal unsafe partial struct AutospreaderInstrumentCache_NativeObserver
		{
		}
		[NativeCppClass]
		internal unsafe partial struct ConnectionReadyListener
		{
		}
		namespace CustomerDefaults
		{
			[NativeCppClass]
			internal unsafe partial struct CustomerDefaultEntry
			{
			}
		}
		[NativeCppClass]
		internal unsafe partial struct DispatcherBoundNativeObserver
		{
		}
		[NativeCppClass]
		internal unsafe partial struct FeedRequest
		{
		}
		namespace Interfaces
		{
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
		namespace ManagedRunnable
		{
		}
		namespace Messages
		{
		}
		namespace NativeDelegates
		{
		}
		[NativeCppClass]
		internal unsafe partial struct SolmeDexHub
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
		}
	}
	namespace JALVOZOInterop
	{
	}
	namespace TTInterop
	{
	}
	namespace TTUtilsClassLib
	{
	}
	namespace Utils
	{
		namespace CheckEnum
		{
		}
		namespace Enums
		{
		}
	}
}
