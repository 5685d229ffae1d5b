/*
 * Runs asynchronous contract lookups on the contract-finder dispatcher and reports results through
 * the Notify event. FindByKey, FindByName and CreateAutospreaderSpread record a request
 * description for logging and post a handler, then return. Results arrive through
 * OnContractNotFound, OnCreateContractObject or findAutospreaderInstrumentCompleted. Each of these
 * funnels into onNotify, which logs and raises Notify with an error, an instrument and an
 * IsFinalCallback flag. A native observer and an Autospreader instrument request are shared state,
 * guarded by one lock and released either on completion or on Dispose.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using LanvoVan.Logging;

namespace LanvoVan.JALVOZO
{
    internal partial class FindContract : IDisposable 
    {
        /// <summary>
        /// Carries one lookup outcome. IsFinalCallback is true on success and on Autospreader
        /// completion, and false for not-found and native failures.
        /// </summary>
        public class FindContractEventArgs : EventArgs
        {
            public FindContractEventArgs(Exception error, SharedInstrument instrument, bool isFinalCallback)
            {
                this.Error = error;
                this.SharedInstrument = instrument;
                this.IsFinalCallback = isFinalCallback;
            }

            public Exception Error { get; set; }
            public SharedInstrument SharedInstrument { get; set; }
            public bool IsFinalCallback { get; set; }
        }

        /// <summary>
        /// Starts with an empty handler, so the invocation list keeps one target after all
        /// subscribers leave.
        /// </summary>
        internal event EventHandler<FindContractEventArgs> Notify = (s, a) => { };
        /// <summary>
        /// Guards the native observer and m_findASInstrumentReq, because both are released from
        /// Dispose and from completion callbacks.
        /// </summary>
        private object m_nativeObserverAndRequestLock;
        private unsafe FindContract_NativeObserver *m_pNativeObserver;
        private FindASInstrumentRequest m_findASInstrumentReq;
        // Cached from last Find call, for logging.
        private string m_lastRequestData;
        // Used in logging to distinguish instances.
        private string m_hashCode;
        private JALVOZO m_jalvozo;
        private bool m_processed;

        #region IDisposable 

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only explicit disposal releases the native observer and request. The finalizer path does
        /// nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.CleanupNativeObserverAndRequest();
            }
        }

        #endregion // IDisposable Members
        public FindContract(JALVOZO jalvozo)
        {
            m_jalvozo = jalvozo;
            m_processed = false;
            // `base.GetHashCode()` gives the object's default hash, used only to tell instances
            // apart in log lines.
            int hashCode = base.GetHashCode();
            this.m_hashCode = hashCode.ToString();
            this.m_nativeObserverAndRequestLock = new object();
        }

        // Cleanup the native observer and the instrument request.
        private void CleanupNativeObserverAndRequest()
        {
            // Releases the native observer first, then disposes and nulls the request. A second
            // call therefore finds no request to dispose.
            lock (this.m_nativeObserverAndRequestLock)
            {
                this.disposeNativeObserver();
                FindASInstrumentRequest request = this.m_findASInstrumentReq;
                if (request != null)
                {
                    request.Dispose();
                    this.m_findASInstrumentReq = null;
                }
            }
        }

        internal void RaiseNotify(object sender, FindContractEventArgs args)
        {
            EventHandler<FindContractEventArgs> handlers = this.Notify;
            if (handlers == null)
            {
                return;
            }
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handlers(sender, args);
                return;
            }
            foreach (EventHandler<FindContractEventArgs> handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(sender, args);
                }
                catch (Exception exception)
                {
                    if (ExceptionManager.ShouldRethrowException(null, exception))
                    {
                        Log._LogError_114096_exception_event_handler(exception);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Reports not-found as a non-final notification carrying a default
        /// InstrumentNotFoundException.
        /// </summary>
        internal void OnContractNotFound()
        {
            Log._LogInfo_114112_FindContract_contract_not_found(this.m_hashCode, this.m_lastRequestData);
            Exception exception = new InstrumentNotFoundException();
            this.onNotify(exception, null, false);
        }

        /// <summary>
        /// Converts the native status into an exception and reads its first int as the status
        /// value. When the status is 0, the observer is released before the instrument is built
        /// from the price-feed cache and reported as final. Any other value reports the error as
        /// non-final.
        /// </summary>
        internal unsafe void OnCreateContractObject(NativeContracts.Status *status, NativeContracts.ExchangeContract *exchangeContract)
        {
            Exception exception = Module1.CreateAsyncOperationError(status);
            int statusValue = *(int*)status;
            string text = ((exception == null) ? "<none>" : exception.Message);
            Log._LogInfo_114116_FindContract_on_create_contract_object_exch(this.m_hashCode, this.m_lastRequestData, text);
            if (statusValue == 0)
            {
                this.disposeNativeObserver();
                SharedInstrument sharedInstrument = m_jalvozo.PriceFeedInstrumentCache.GetOrCreate((NativeContracts.Contract*)exchangeContract);
                this.onNotify(null, sharedInstrument, true);
            }
            else
            {
                this.onNotify(exception, null, false);
            }
        }

        /// <summary>
        /// The instrument and error strings are built only when debug logging is enabled for the
        /// General category.
        /// </summary>
        private void onNotify(Exception error, SharedInstrument instrument, bool isFinalCallback)
        {
            if (Log.ShouldLog(Severity.Debug, Log.LogCategory.General))
            {
                string text = ((instrument == null) ? "<none>" : instrument.InstrumentDetails.Key.ToString());
                string text2 = ((error == null) ? "<none>" : error.Message);
                Log._LogDebug_114113_FindContract_onNotify(this.m_hashCode, this.m_lastRequestData, text2, text, isFinalCallback);
            }
            this.RaiseNotify(this, new FindContractEventArgs(error, instrument, isFinalCallback));
        }

        public object Tag
        {
            get; 
            set;
        }

        /// <summary>
        /// Returns immediately; the lookup runs later on the contract-finder dispatcher, and its
        /// result arrives through Notify.
        /// </summary>
        public void FindByKey(InstrumentKey instrumentKey)
        {
            m_lastRequestData = instrumentKey.ToString();
            m_jalvozo.ContractFinderDispatcher.BeginInvoke<InstrumentKey>(findByKey_handler, instrumentKey);
        }

        public void FindByName(ProductKey productKey, String contractName)
        {
            m_lastRequestData = string.Format("{0} {1}", productKey.ToString(), contractName);
            m_jalvozo.ContractFinderDispatcher.BeginInvoke<ProductKey, string>(findByName_handler, productKey, contractName);
        }

        /// <summary>
        /// The spread description is stored only for the log lines of this request.
        /// </summary>
        public void CreateAutospreaderSpread(Autospreader.SpreadDetails spreadParams)
        {
            m_lastRequestData = string.Format("{0}", spreadParams.ToString());

            m_jalvozo.ContractFinderDispatcher.BeginInvoke<Autospreader.SpreadDetails>(createAutospreaderSpread_handler, spreadParams);
        }

        private void findAutospreaderInstrumentCompleted(Object sender, FindASInstrumentRequestEventArgs e)
        {
            string error;
            if (e.Error != null)
            {
                error = e.Error.Message;
            }
            else
            {
                error = "<none>";
            }
            string value;
            if (e.Instrument != null)
            {
                value = e.Instrument.InstrumentDetails.Key.ToString();
            }
            else
            {
                value = "<none>";
            }
            Log._LogInfo_114119_FindContract_find_autospreader_instrument_completed(this.m_hashCode, this.m_lastRequestData, error, value);
            // The request is disposed and cleared under the lock, so a concurrent Dispose cannot
            // dispose it a second time.
            lock (this.m_nativeObserverAndRequestLock)
            {
                if (this.m_findASInstrumentReq != null)
                {
                    this.m_findASInstrumentReq.Dispose();
                }
                this.m_findASInstrumentReq = null;
            }
            // Notify is raised after the lock is released, so handlers never run while holding it.
            // Completion is always final, whether or not e.Error is set.
            this.onNotify(e.Error, e.Instrument, true);
        }
    }
}
