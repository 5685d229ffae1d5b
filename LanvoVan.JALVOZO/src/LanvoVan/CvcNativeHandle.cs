/*
 * Owns a raw pointer to a native Cvc object. Dispose destroys and deletes that object once and
 * then nulls the pointer. throwIfDisposed treats a null pointer as the disposed state. The
 * non-disposing path defers to FinalizeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace LanvoVan
{
  // Reference counting smart pointer
  internal partial class CvcNativeHandle : IDisposable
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
        boost.CvcNativeObject* pNativeSmart = m_pNativeSmart;
        if (pNativeSmart != null)
        {
          // DestroyCvc runs on the object before Delete releases the pointer itself.
          NativeModule.DestroyCvc(pNativeSmart);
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
    private unsafe boost.CvcNativeObject* m_pNativeSmart;
  }
}
