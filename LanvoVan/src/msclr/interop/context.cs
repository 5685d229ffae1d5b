/*
 * Provides disposable helpers for passing managed data to native code. marshal_context holds
 * objects in a list and disposes every IDisposable entry when it is itself disposed.
 * StringMarshaler copies a string into unmanaged Unicode memory, hands its address to the caller
 * and frees it on Dispose. NativeBufferHandle passes its byte pointer to NativeMethods.Free on
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        // Is there a point using a context node?
        // Default behavior is Yes, yes there is.
        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        // Objects created within the context of this class are set aside
        // in this list. When the context is disposed, each of them that
        // implements IDisposable is disposed.
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void escape_objects()
        {
            // Entries that do not implement IDisposable are skipped. If one Dispose throws, later
            // entries are not disposed and the list is not cleared.
            LinkedList<object>.Enumerator row = _clean_up_list.GetEnumerator();
            while (row.MoveNext())
            {
                IDisposable obj = row.Current as IDisposable;
                if (obj != null)
                    obj.Dispose();
            }
            // Clearing makes a second Dispose a no-op instead of disposing the same objects twice.
            _clean_up_list.Clear();
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                escape_objects();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal unsafe class NativeBufferHandle : context_node_base, IDisposable
    {
        private sbyte* _ptr;

        private void cleanup()
        {
            NativeMethods.Free(_ptr);
        }

        private void finalize_cleanup()
        {
            NativeMethods.Free(_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                NativeMethods.Free(_ptr);
            }
            else
            {
                finalize_cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal unsafe class StringMarshaler : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public StringMarshaler(char** _to_object, string _from_object)
        {
            // For a null string this yields IntPtr.Zero, so the caller receives a null pointer and
            // cleanup later skips the free. The memory belongs to this object and stays valid only
            // until Dispose.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        private void cleanup()
        {
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
        }

        private void finalize_cleanup()
        {
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                    // Zeroing stops a second Dispose from freeing the same block again.
                    _ip = IntPtr.Zero;
                }
            }
            else
            {
                finalize_cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
