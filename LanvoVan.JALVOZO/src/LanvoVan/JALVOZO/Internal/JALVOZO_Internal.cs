/*
 * Declares opaque value types sized to match native objects, so managed code can embed or pass
 * them by value, plus a managed class that links instrument details to a BasicOrderResponse.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.VisualC;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Internal;
using XT;
using XTServicesLib;

namespace LanvoVan.JALVOZO.Internal
{
  /// <summary>
  /// Size fixes 32 bytes in total; the private long covers only the first 8 and cannot be reached
  /// from outside the struct.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct AllRoutingDataProvidersByBlockId
  {
    private long m_data;
  }

  internal partial class BasicOrderResponseInstrumentDetails : MutableInstrumentDetails
  {
    /// <summary>
    /// Starts null, so any code reading it must allow for an unset response.
    /// </summary>
    private BasicOrderResponse m_wrapper = null;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct CustomerDefaultsStore
  {
    private long m_data;
  }

  /// <summary>
  /// At 616 bytes this is the largest type here, and copying it by value moves the whole block.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 616)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct CustomerDefaultsStoreItem
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 104)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct InternalSessionRoutingDataProvider
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 48)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct MessageSubscriptionNativeObserver
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 488)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct OnRegisterUserListener_NativeObserver
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct ProductListListener_NativeObserver
  {
    private long m_data;
  }
}
