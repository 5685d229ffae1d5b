/*
 * Holds a raw pointer to a native Cve object. Dispose(true) destroys and frees it and leaves the
 * pointer null. Later calls to throwIfDisposed then throw, and later disposals skip the native
 * calls. Dispose(false) delegates to FinalizeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace LanvoVan
{
  // Reference counting smart pointer
  internal partial class CveNativeHandle : IDisposable
  {
    private unsafe void throwIfDisposed()
    {
      if (m_pNativeSmart == null)
      {
        throw new ObjectDisposedException(string.Empty);
      }
    }

    // Methods
    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        boost.CveNativeObject* pNativeSmart = m_pNativeSmart;
        if (pNativeSmart != null)
        {
          // DestroyCve must come before Delete, which frees the pointer the destroy call still
          // uses.
          NativeModule.DestroyCve(pNativeSmart);
          NativeModule.Delete(pNativeSmart);
        }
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
    private unsafe boost.CveNativeObject* m_pNativeSmart;

  }
}
