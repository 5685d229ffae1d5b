/*
 * Keeps a list of objects that are released together: Dispose walks _clean_up_list, calls Dispose
 * on each entry that implements IDisposable, then empties the list, so entries that are not
 * disposable are simply dropped.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// ---------------------- node structures -------------------- //

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base() {}

        public static bool _Needs_Context = true;
    }



    // ------------------- marshal_context ------------------- //
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public class CleanupMarkerA
        {
        }

        public class CleanupMarkerB
        {
        }

        public class CleanupMarkerC
        {
        }

        private void DisposeCleanUpList()
        {
            foreach (object item in _clean_up_list)
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            // Clearing after the loop means a later Dispose call finds an empty list and disposes
            // nothing a second time.
            _clean_up_list.Clear();
        }

        //
        // Destructor/Finalizer
        //
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                DisposeCleanUpList();
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize tells the runtime not to run a finalizer for this object once it
            // has been disposed explicitly.
            GC.SuppressFinalize(this);
        }
    }
}
