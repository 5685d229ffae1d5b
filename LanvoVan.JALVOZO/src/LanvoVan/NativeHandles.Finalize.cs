using System;

namespace LanvoVan
{
    // Finalizer paths of the native handles. A finalizer runs on the finalizer thread while the
    // core may still use the native object, so it leaves the object to the core and frees nothing.

    internal partial class BkxNativeHandle
    {
        private void FinalizeNative() { }
    }

    internal partial class CvcNativeHandle
    {
        private void FinalizeNative() { }
    }

    internal partial class CvdNativeHandle
    {
        private void FinalizeNative() { }
    }

    internal partial class CveNativeHandle
    {
        private void FinalizeNative() { }
    }

    internal partial class NativeOrderRef
    {
        private void FinalizeNative() { }
    }

    internal partial class NativeOrderHandle
    {
        private void FinalizeNative() { }

        /// <summary>
        /// The native order the handle points at; throws once the handle is disposed.
        /// </summary>
        public unsafe ofh_ns.BasicOrder* GetRef()
        {
            boost.BklHandle* pPtr = m_ptr;
            if (pPtr == null)
                throw new ObjectDisposedException(string.Empty);
            return *(ofh_ns.BasicOrder**)pPtr;
        }
    }

    internal partial class NativeWsHandle
    {
        private void FinalizeNative() { }

        public unsafe OrderFeedHandling.BasicOrder* GetRef()
        {
            boost.OrderRecord* pPtr = m_ptr;
            if (pPtr == null)
                throw new ObjectDisposedException(string.Empty);
            return *(OrderFeedHandling.BasicOrder**)pPtr;
        }
    }

    internal unsafe partial class NativeFillHandle
    {
        private void FinalizeNative() { }

        /// <summary>
        /// The fill record the handle owns; throws once the handle is disposed.
        /// </summary>
        public boost.FillRecord* GetRef()
        {
            boost.FillRecord* pPtr = m_ptr;
            if (pPtr == null)
                throw new ObjectDisposedException(string.Empty);
            return pPtr;
        }
    }

    internal unsafe partial class NativeOrderHandle2
    {
        private void FinalizeNative() { }
    }

    internal unsafe partial class NativeResourceHolder
    {
        private void FinalizeNative() { }
    }
}

internal partial class NativeHandle
{
    private void FinalizeNative() { }
}
