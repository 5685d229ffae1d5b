/*
 * Declares opaque value types for native XT objects; all but one are exactly 8 bytes, the width of
 * their single long field, so that field spans the whole struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.VisualC;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Autospreader;
using LanvoVan.JALVOZO.Internal;
using LanvoVan;

namespace XT
{
  /// <summary>
  /// Size and the long field agree at 8 bytes, so there is no space beyond the field.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IExOrderCheck
  {
    /// <summary>
    /// Private, so code outside the struct cannot read or set these 8 bytes.
    /// </summary>
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct ILoginInfo
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_ASObj
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_ConnectionInfo
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_CustomerDefaults
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_OrderDefaults
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_OutObj
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_OutObj2
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_SilkTestHelper
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct IXT_TradeAPISMQObj
  {
    private long m_data;
  }

  /// <summary>
  /// The only type here sized past its field: 164 bytes against a 4-byte int, leaving 160 bytes
  /// that no managed member names.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 164)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct XT_CustomerCriteria
  {
    /// <summary>
    /// An int keeps alignment at 4, so 164, not a multiple of 8, is still a whole number of field
    /// units (41).
    /// </summary>
    private int m_data;
  }
}
