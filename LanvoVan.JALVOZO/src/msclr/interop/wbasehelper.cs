/*
 * Defines holder classes that each own one block of unmanaged memory and release it on Dispose.
 * UnicodeStringHolder and BstrStringHolder copy a managed string into native memory in their
 * constructors, write the resulting pointer into the caller's char* slot and keep the handle so
 * they can free it later. NativeBufferHandle passes its stored pointer to
 * Module1.ReleaseNativeBuffer. Each class sends Dispose(true) and Dispose(false) to separate
 * methods that perform the same release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    // ---------------- node structures ---------------------//

    // ----------- new node structures ---------//

    internal class NativeBufferHandle : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void Dispose_native()
        {
            Module1.ReleaseNativeBuffer((void*)_ptr);
        }

        private unsafe void Finalize_native()
        {
            Module1.ReleaseNativeBuffer((void*)_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Dispose_native();
            else
                Finalize_native();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // ------- ok node structures --------//
    internal class UnicodeStringHolder : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe UnicodeStringHolder(char** _to_object, string _from_object)
        {
            // StringToHGlobalUni allocates a null-terminated UTF-16 copy, and the caller receives
            // only a borrowed pointer that stays valid until this holder is disposed.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Dispose_native()
        {
            // A null source string gives IntPtr.Zero, so there is nothing to free.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        private void Finalize_native()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Dispose_native();
            else
                Finalize_native();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class BstrStringHolder : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe BstrStringHolder(char** _to_object, string from)
        {
            // StringToBSTR builds a length-prefixed BSTR, which must be released with FreeBSTR
            // rather than FreeHGlobal.
            _ip = Marshal.StringToBSTR(from);
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Dispose_native()
        {
            // This is the same check as in the Unicode holder: a null source string leaves _ip at
            // zero, and the free is skipped.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeBSTR(_ip);
            }
        }

        private void Finalize_native()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeBSTR(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Dispose_native();
            else
                Finalize_native();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}   // namespace msclr.interop
