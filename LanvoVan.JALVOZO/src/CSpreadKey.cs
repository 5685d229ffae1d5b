// Managed view of the native CSpreadKey class; it occupies the same memory
// as the native class so that no extra allocations are needed.

using System;
using System.Runtime.InteropServices;
using System.Drawing;

using LanvoVan.JALVOZOInterop;

/// <summary>
/// Size must equal the native class's size. Copies and destruction go through the native functions,
/// not managed assignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CSpreadKey
{
   Int64 m_data;

   public static unsafe void NativeCopySpread(CSpreadKey* destination, CSpreadKey* source)
   {
      NativeMethods.CopyConstructSpreadKey(destination, source);
   }

   public static unsafe void NativeDestroySpread(CSpreadKey* key)
   {
      NativeMethods.DestroySpreadKey(key);
   }
}
