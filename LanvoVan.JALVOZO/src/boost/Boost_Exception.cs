/*
 * Declares opaque value types named after Boost exception classes, reserving 24 bytes for most and
 * 40 for bad_lexical_cast, so managed code can hold native instances by value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace boost
{
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct bad_function_call
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct bad_get
  {
    private long m_data;
  }

  /// <summary>
  /// At 40 bytes this is 16 larger than the other four, so replacing it with one of them changes
  /// the layout size.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 40)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct bad_lexical_cast
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  [MiscellaneousBits(65)]
  [DebugInfoInPDB]
  internal struct bad_visit
  {
    private long m_data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [DebugInfoInPDB]
  internal struct bad_weak_ptr
  {
    private long m_data;
  }
}
