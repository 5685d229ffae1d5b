/*
 * Declares two opaque 160-byte value types so managed code can hold native iterators by value
 * without seeing their fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO.CustomerDefaults
{
  /// <summary>
  /// Size, not the lone long field, fixes the 160-byte total.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 160)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct CustomerDefaultsIterator
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 160)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct OrderDefaultsIterator
  {
    private long m_data;
  }
}
