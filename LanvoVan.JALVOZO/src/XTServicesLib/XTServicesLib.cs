/*
 * Declares five opaque 8-byte value types named after client, observer, service and event
 * interfaces; each is exactly as wide as its single private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.VisualC;
using XTServicesLib;

namespace XTServicesLib
{
  /// <summary>
  /// With Size equal to the field width, copying this struct copies its entire 8-byte content.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXTClient
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXTClientObserver
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXTService
  {
    private long m_data;
  }

  /// <summary>
  /// The leading underscore is part of the declared name and must be kept wherever the type is
  /// referenced.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct _IXTClientEvents
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct _IXTClientObserverEvents
  {
    private long m_data;
  }
}
