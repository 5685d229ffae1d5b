using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO
{
   /// <summary>Represents the user-data collection for fills.</summary>
    [DefaultMember("Item")]
    internal class ReadableUserDataFillBase : ReadableUserData, IDisposable
    {
        #region Data members

        /// <summary>Handle to the native fill that holds the user data.</summary>
        protected readonly NativeFillHandle m_fill;

        #endregion

        #region Functions which must be linked into the shared object file

        /// <summary>Fetches the user data stored under the key.</summary>
        /// <param name="key">User data key to search for</param>
        /// <param name="userData">User data return segment</param>
        /// <returns>Returns true if the user data key was found</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        protected override unsafe bool GetUserData(ushort key, NativeLayouts.StdString* userData)
        {
            // Reads go straight to the native fill, with nothing cached. The same address
            // expression is used by the other two native calls here, so keep them in step. Casting
            // to short keeps the bit pattern, which makes keys above 32767 negative at the native
            // boundary.
            return NativeMethods.GetUserData(*(long*)m_fill.GetRef() + 48L, (short)key, userData, false);
        }

        /// <summary>Indicates whether the specified key has associated user data</summary>
        /// <param name="key">The key to check</param>
        /// <returns>True if the user data exists and the key is found</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        protected override unsafe bool HasUserData(ushort key)
        {
            // Uses the same address expression as GetUserData, so the two calls must always agree.
            return NativeMethods.HasUserData(*(long*)m_fill.GetRef() + 48L, (short)key);
        }

        /// <summary>
        /// Gets a vector of all user keys that have associated user data.
        /// </summary>
        /// <param name="ids">out param of all keys that currently have user data</param>
        /// <returns>True - method success;  False - error</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        protected override unsafe bool GetUserDataIds(NativeLayouts.AaxAllocator* ids)
        {
            return NativeMethods.GetUserDataIds(*(long*)m_fill.GetRef() + 48L, ids);
        }

        #endregion


        #region Diposal

        /// <summary>Disposes the managed resources.</summary>
        /// <param name="disposing">Indicates whether managed resources should be disposed.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Only the disposing path releases the handle. With false, nothing is released here.
            if (disposing)
            {
                m_fill.Dispose();
            }
        }

        /// <summary>Disposes of the resources allocated for this wrapper.</summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Called after Dispose(true), so the finalization path does not run again for an
            // object already cleaned up.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
