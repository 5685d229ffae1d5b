using System;
using System.Runtime.InteropServices;
using LanvoVan.JALVOZOInterop;

namespace xt_interop
{
// Managed view of the native XTInfo class; it occupies the same memory as
// the native class so that no extra allocations are needed.
   [ StructLayout
   ( LayoutKind.Sequential
   , Size = 96
   )]
   internal partial struct XTInfo
   {
      /// <summary>
      /// Only this field is declared, and the 96-byte Size must equal the native class. Copy with
      /// NativeCopyInfo and release with NativeDestroyInfo.
      /// </summary>
      Int64 m_info;

      public static unsafe void NativeCopyInfo(XTInfo* destination, XTInfo* source)
      {
         NativeMethods.CopyConstructInfo(destination, source);
      }

      public static unsafe void NativeDestroyInfo(XTInfo* info)
      {
         NativeMethods.DestroyInfo(info);
      }
   };
}
