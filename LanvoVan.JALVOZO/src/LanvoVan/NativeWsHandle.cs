/*
 * Owns a native OrderRecord pointer and frees it on disposal. Explicit Dispose releases the
 * record, deletes its memory and nulls the field, so repeated calls do nothing. The finalization
 * path calls FinalizeNative instead.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan
{
   internal partial class NativeWsHandle : IDisposable
    {
        unsafe boost.OrderRecord* m_ptr;

        public unsafe NativeWsHandle()
        {
            this.m_ptr = null;
        }

        #region Disposal

        /// <summary>Disposes the managed resources.</summary>
        /// <param name="disposing">Indicates whether managed resources should be disposed.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing)
            {
                #region Native cleanup
                boost.OrderRecord* pPtr = m_ptr;
                if (pPtr != null)
                {
                    // Release runs before Delete because pPtr must not be used once its memory is
                    // freed.
                    NativeMethods.ReleaseOrderRecord(pPtr);
                    NativeMethods.Delete(pPtr);
                }
                m_ptr = null;
                #endregion
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>Disposes of the resources allocated for this wrapper.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization once native cleanup is done, so the disposing-false path
            // does not run later.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
