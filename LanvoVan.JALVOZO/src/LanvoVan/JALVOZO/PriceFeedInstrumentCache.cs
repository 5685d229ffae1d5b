/*
 * Maps InstrumentKey to SharedInstrument behind a reader-writer lock and passes native contract
 * property callbacks on to the cached instrument for that key. The constructor allocates and
 * builds a native observer bound to this cache and to the contract finder dispatcher. The observer
 * calls OnContractProperty, which looks up the contract's key and ignores unknown keys. Disposing
 * calls releaseResources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanvoVan.JALVOZO
{
    internal unsafe partial class PriceFeedInstrumentCache : IDisposable
    {
        private JALVOZO m_api;
        private IDictionary<InstrumentKey, SharedInstrument> m_instruments;
        private ReaderWriterLockSlim m_instrumentsLock;
        private unsafe PriceFeedInstrumentCache_NativeObserver* m_pNativeObserver;

        public PriceFeedInstrumentCache(JALVOZO api)
        {
            m_api = api;
            m_instruments = new Dictionary<InstrumentKey, SharedInstrument>();
            // SupportsRecursion lets a thread that already holds this lock enter it again instead
            // of getting a LockRecursionException.
            m_instrumentsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            unsafe
            {
                // Freed in the finally only if the native constructor call throws; on success
                // m_pNativeObserver owns the block.
                PriceFeedInstrumentCache_NativeObserver* observer =
                    (PriceFeedInstrumentCache_NativeObserver*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(PriceFeedInstrumentCache_NativeObserver));
                bool shouldRelease = false;
                try
                {
                    m_pNativeObserver = observer == null ? null : 
                        priceFeedInstrumentCache_NativeObserver_ctor(observer, this, m_api.ContractFinderDispatcher);
                    shouldRelease = true;
                }
                finally
                {
                    if (!shouldRelease && observer != null)
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)observer);
                }
            }

        }

        public bool TryGet(InstrumentKey key, out SharedInstrument instrument)
        {
            m_instrumentsLock.EnterReadLock();
            try
            {
                return m_instruments.TryGetValue(key, out instrument);
            }
            finally
            {
                m_instrumentsLock.ExitReadLock();
            }
        }

        public JALVOZO JALVOZO
        {
            get { return m_api; }
        }

        //called from nativeObserver
        internal void OnContractProperty(NativeContracts.Contract* contract, NativeContracts.ContractPropertyType eType)
        {
            unsafe
            {
                SharedInstrument instr = null;
                InstrumentKey key = new InstrumentKey(contract->getKey());
                instr = null;
                // The read lock is released inside TryGet before the instrument's handler runs, so
                // the handler runs without holding it.
                if (TryGet(key, out instr))
                {
                    instr.OnContractProperty(contract, eType);
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Resources are released only when disposing is true; the other path does nothing.
            if (disposing) { releaseResources(); }
            else { }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
