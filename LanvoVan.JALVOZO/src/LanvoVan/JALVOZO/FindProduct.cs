/*
 * Reports the outcome of a product lookup to subscribers of Notify through FindProductEventArgs,
 * which carries either an error or product and gateway keys. raiseNotify delivers each event, and
 * OnProductNotFound raises one with a ProductNotFoundException and both keys null. The native
 * observer is freed through disposeNativeObserver when the object is disposed.
 */
using System;
using System.Collections.Concurrent;

namespace LanvoVan.JALVOZO
{
    public class ProductNotFoundException : Exception
    {
        public ProductNotFoundException(string errorMsg)
            : base(errorMsg)
        {
        }

        public ProductNotFoundException() : base("Product not found.") { }
    }

    internal unsafe partial class FindProduct : IDisposable
    {
        public class FindProductEventArgs : EventArgs
        {
            public FindProductEventArgs(Exception error, ProductKey? productKey, GatewayKey? gatewayKey)
            {
                Error = error;
                ProductKey = productKey;
                GatewayKey = gatewayKey;
            }

            public Exception Error { get; set; }
            public ProductKey? ProductKey { get; set; }
            public GatewayKey? GatewayKey { get; set; }
        }

        internal event EventHandler<FindProductEventArgs> Notify;
        private JALVOZO m_jalvozo;
        private object m_nativeObserverLock;
        private unsafe FindProduct_NativeObserver* m_pNativeObserver;


        public FindProduct(JALVOZO jalvozo)
        {
            m_jalvozo = jalvozo;
            m_nativeObserverLock = new object();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region onNotify_handler

        internal void raiseNotify(object sender, FindProductEventArgs args)
        {
            if (Notify != null)
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    // When callbacks should be guarded, handlers are called one at a time, so an
                    // exception from one is swallowed and the rest still run. If ExceptionManager
                    // says to rethrow, the exception is logged and rethrown, and any handlers left
                    // are skipped.
                    foreach (EventHandler<FindProductEventArgs> d in Notify.GetInvocationList())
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
                else Notify(sender, args);
        }

        private void onNotify(FindProductEventArgs e)
        {
            raiseNotify(this, e);
        }

        internal void OnProductNotFound()
        {
            var args = new FindProductEventArgs(new ProductNotFoundException(), null, null);
            raiseNotify(this, args);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Native cleanup happens only on the explicit Dispose path.
                disposeNativeObserver();
            }
            else
            {
            }
        }
    }
}
