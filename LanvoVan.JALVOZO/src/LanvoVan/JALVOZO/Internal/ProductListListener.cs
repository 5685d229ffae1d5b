/*
 * Listens through a native observer for product list updates on one gateway and raises them as
 * ProductListUpdatedEventArgs through the private Update event. Start builds the native observer
 * once, bound to this listener and the API's contract finder dispatcher. It then runs
 * start_handler on that dispatcher's thread: inline if it is already there, queued otherwise.
 * Dispose releases the native observer. ProductOriginSavingProductListListener is a listener that
 * also holds an IProductOriginStore.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.InteropServices;

namespace LanvoVan.JALVOZO.Internal
{
    internal unsafe partial class ProductListListener : IDisposable
    {
        public class ProductListUpdatedEventArgs : EventArgs
        {
            private Exception m_Error;
            private GatewayKey m_GatewayKey;
            private IList<ProductKey> m_Products;

            public ProductListUpdatedEventArgs(GatewayKey gatewayKey, Exception error, IList<ProductKey> products)
            {
                m_Error = error;
                m_GatewayKey = gatewayKey;
                m_Products = products;
            }

            public GatewayKey GatewayKey { get { return m_GatewayKey; } }
            public IList<ProductKey> Products { get { return m_Products; } }
            public Exception Error { get { return m_Error; } }
        }

        /// <summary>
        /// A caller-owned value that the listener only stores.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Declared without an access modifier, so it is private and only this class can subscribe
        /// to it.
        /// </summary>
        event EventHandler<ProductListUpdatedEventArgs> Update;

        private JALVOZO m_api;
        private GatewayKey m_GatewayKey;
        private object m_nativeObserverLock;
        private unsafe ProductListListener_NativeObserver* m_pNativeObserver;

        public ProductListListener(JALVOZO jalvozo, GatewayKey gatewayKey)
        {
            m_api = jalvozo;            
            m_GatewayKey = gatewayKey;
            m_nativeObserverLock = new object();
        }

        public void Start()
        {
            // The lock makes Start idempotent: once m_pNativeObserver is set, later calls return
            // at once.
            lock (m_nativeObserverLock)
            {
                if (m_pNativeObserver != null)
                    return;
                unsafe
                {
                    // Unmanaged block for the native observer. It is freed in the finally only if
                    // the constructor call throws.
                    ProductListListener_NativeObserver* listener =
                    (ProductListListener_NativeObserver*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ProductListListener_NativeObserver));
                    bool shouldRelease = false;
                    try
                    {
                        m_pNativeObserver = listener == null ? null :
                            productListListener_NativeObserver_ctor(listener, this, m_api.ContractFinderDispatcher);
                        shouldRelease = true;
                    }
                    finally
                    {
                        if (!shouldRelease && listener != null)
                            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)listener);
                    }
                }
                // post a call to register the native observer
                if (m_api.ContractFinderDispatcher.IsDisposed)
                    return;
                // On the dispatcher thread start_handler runs synchronously; otherwise BeginInvoke
                // queues it and Start returns without waiting.
                if (m_api.ContractFinderDispatcher.CheckAccess())
                    start_handler();
                else
                    m_api.ContractFinderDispatcher.BeginInvoke(start_handler);
            }
        }

        public GatewayKey GatewayKey
        {
            get
            {
                return m_GatewayKey;
            }
        }
        public JALVOZO JALVOZO
        {
            get
            {
                return m_api;
            }
        }

        internal void raiseUpdate(object sender, ProductListUpdatedEventArgs args)
        {
            if (Update != null)
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    // Each handler is tried separately, and an exception is swallowed unless
                    // ExceptionManager asks for a rethrow. In that case it is logged and rethrown,
                    // which skips the remaining handlers.
                    foreach (EventHandler<ProductListUpdatedEventArgs> d in Update.GetInvocationList())
                    {
                        try { d(sender, args); }
                        catch (Exception e)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, e))
                            {
                                //log the user callback exception
                                Log._LogError_114096_exception_event_handler(e);
                                throw;
                            }
                        }
                    }
                }
                else Update(sender, args);
        }

        private void onUpdate(ProductListUpdatedEventArgs e)
        {
            raiseUpdate(this, e);
        }

        /// <summary>
        /// Returns the API's contract finder dispatcher, the same one the native observer is bound
        /// to.
        /// </summary>
        private Dispatcher Dispatcher
        {
            get { return m_api.ContractFinderDispatcher; }
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The native observer is released only on the explicit Dispose path.
                releaseNativeObserver();
            }
            else
            {
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // object will be cleaned up by the Dispose method.
            // therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    }//class ProductListListener

    internal class ProductOriginSavingProductListListener : ProductListListener
    {
        /// <summary>
        /// Only stored here; this class adds nothing beyond keeping the store.
        /// </summary>
        private IProductOriginStore m_originStore;

        public ProductOriginSavingProductListListener(JALVOZO jalvozo, GatewayKey gatewayKey, IProductOriginStore store) : base(jalvozo, gatewayKey)
        {
            m_originStore = store;
        }
    }
}
