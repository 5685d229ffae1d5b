/*
 * Releases a native Bkx object held through a raw pointer. Explicit disposal destroys and then
 * deletes it and clears the pointer. The non-disposing path hands off to FinalizeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan
{
  // Reference counting smart pointer
  internal partial class BkxNativeHandle : IDisposable
  {
    // Methods
    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        boost.BkxNativeObject* pNativeSmart = m_pNativeSmart;
        if (pNativeSmart != null)
        {
          NativeModule.DestroyBkx(pNativeSmart);
          NativeModule.Delete(pNativeSmart);
        }
        // Clearing the field makes a repeated Dispose skip the native calls.
        m_pNativeSmart = null;
      }
      else
      {
        FinalizeNative();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // Fields
    private unsafe boost.BkxNativeObject* m_pNativeSmart;
  }

}
