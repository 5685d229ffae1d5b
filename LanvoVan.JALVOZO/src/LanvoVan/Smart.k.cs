using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan
{
   internal partial class NativeOrderRef : IDisposable
    {
        /// <summary>
        /// Null means no native handle is held, or it has been disposed. GetRef relies on this to
        /// detect disposal.
        /// </summary>
        unsafe boost.BklHandle* m_pNativeSmart;
        #region Disposal

        /// <summary>Disposes the managed resources.</summary>
        /// <param name="disposing">Indicates whether managed resources should be disposed.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing)
            {
                #region Native cleanup
                // Release runs before Delete. Clearing the field afterwards makes a second Dispose
                // a no-op and makes GetRef throw from then on.
                boost.BklHandle* pPtr = m_pNativeSmart;
                if (pPtr != null)
                {
                    NativeMethods.ReleaseBklHandle(pPtr);
                    NativeMethods.Delete(pPtr);
                }
                m_pNativeSmart = null;
                #endregion
            }
            else
            {
                // The non-disposing path goes to FinalizeNative instead of the release-and-delete
                // above.
                FinalizeNative();
            }
        }

        /// <summary>Disposes of the resources allocated for this wrapper.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>Gets the native order held by this reference.</summary>
        /// <returns>A pointer to the native order.</returns>
        /// <exception cref="System.ObjectDisposedException">Thrown if the reference has been disposed.</exception>
        public unsafe OrderFeedHandling.BasicOrder* GetRef()
        {
            boost.BklHandle* pNativeSmart = this.m_pNativeSmart;
            // This throws ObjectDisposedException both after Dispose and when no handle was ever
            // set.
            if (pNativeSmart == null)
            {
                throw new ObjectDisposedException(string.Empty);
            }
            else
            {
                // Returns the pointer stored at the start of the handle's memory, not the handle
                // itself.
                return *(OrderFeedHandling.BasicOrder**)pNativeSmart;
            }
        }

        private unsafe void throwIfDisposed()
        {
            if (this.m_pNativeSmart == null) { throw new ObjectDisposedException(string.Empty); }
        }
    }
}
