/*
 * Wraps a raw pointer to a native Cvd object. Explicit disposal runs DestroyCvd and then Delete
 * and nulls the pointer, which throwIfDisposed reports as disposed. Disposal without the disposing
 * flag calls FinalizeNative instead.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace LanvoVan
{
  // Reference counting smart pointer
  internal partial class CvdNativeHandle : IDisposable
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
        boost.CvdNativeObject* pNativeSmart = m_pNativeSmart;
        if (pNativeSmart != null)
        {
          NativeModule.DestroyCvd(pNativeSmart);
          NativeModule.Delete(pNativeSmart);
        }
        // Nulling the field lets repeated Dispose calls pass without touching native memory.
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
    private unsafe boost.CvdNativeObject* m_pNativeSmart;
  }
}
