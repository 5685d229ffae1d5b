/*
 * Keeps a thread-safe map from InstrumentKey to AutospreaderSharedInstrument and passes native
 * contract property callbacks on to the matching instrument. The constructor allocates and builds
 * a native observer bound to this cache and to the API's contract finder dispatcher, and that
 * observer calls OnContractProperty. TryGet and Instruments share the read lock, while Shutdown
 * takes the write lock to dispose and drop every cached instrument. Subscribers to instrument
 * updates are kept in a separate concurrent bag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanvoVan.JALVOZO
{
    internal unsafe partial class AutospreaderInstrumentCache : IDisposable
    {
        private JALVOZO m_api;
        /// <summary>
        /// Guarded by m_instrumentsLock: every read, and the clear in Shutdown, goes through that
        /// lock.
        /// </summary>
        private IDictionary<InstrumentKey, AutospreaderSharedInstrument> m_instruments;
        /// <summary>
        /// Uses the default recursion policy, so a thread that already holds this lock and tries to
        /// enter it again gets a LockRecursionException.
        /// </summary>
        private ReaderWriterLockSlim m_instrumentsLock;
        private unsafe AutospreaderInstrumentCache_NativeObserver* m_pNativeObserver;
        private ConcurrentBag<IAutospreaderInstrumentCacheObserver> m_cacheObservers;

        public AutospreaderInstrumentCache(JALVOZO api)
        {
            m_api = api;
            m_instruments = new Dictionary<InstrumentKey, AutospreaderSharedInstrument>();
            m_instrumentsLock = new ReaderWriterLockSlim();
            m_cacheObservers = new ConcurrentBag<IAutospreaderInstrumentCacheObserver>();
            unsafe
            {
                // Unmanaged memory sized for the native observer. The finally below frees it only
                // if building the observer throws; otherwise m_pNativeObserver owns the block.
                AutospreaderInstrumentCache_NativeObserver* observer =
                    (AutospreaderInstrumentCache_NativeObserver*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(AutospreaderInstrumentCache_NativeObserver));
                bool shouldRelease = false;
                try
                {
                    m_pNativeObserver = observer == null ? null :
                        autospreaderInstrumentCache_NativeObserver_ctor(observer, this, m_api.ContractFinderDispatcher);
                    // Reached only when the ctor call returned normally, so the finally keeps the
                    // memory.
                    shouldRelease = true;
                }
                finally 
                { 
                    if(!shouldRelease && observer != null)
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)observer);
                }
            }
        }

        public bool TryGet(InstrumentKey key, out AutospreaderSharedInstrument instrument)
        {
            m_instrumentsLock.EnterReadLock();
            try { return m_instruments.TryGetValue(key, out instrument); }
            finally { m_instrumentsLock.ExitReadLock(); }
        }

        public JALVOZO JALVOZO
        {
            get { return m_api; }
        }

        public List<AutospreaderSharedInstrument> Instruments
        {
            get
            {
                m_instrumentsLock.EnterReadLock();
                // Returns a copy taken under the read lock, so callers can enumerate it while the
                // cache changes.
                try { return new List<AutospreaderSharedInstrument>(m_instruments.Values); }
                finally { m_instrumentsLock.ExitReadLock(); }
            }
        }

        internal void SubscribeInstrumentUpdates(IAutospreaderInstrumentCacheObserver observer)
        {
            m_cacheObservers.Add(observer);
        }

        internal void UnSubscribeInstrumentUpdates(IAutospreaderInstrumentCacheObserver observer)
        {
            lock (m_cacheObservers)
            {
                m_cacheObservers.Remove(observer);
            }
        }

        //called from nativeObserver
        internal void OnContractProperty(NativeContracts.Contract* contract, NativeContracts.ContractPropertyType eType)
        {
            unsafe
            {
                AutospreaderSharedInstrument instr = null;
                InstrumentKey key = new InstrumentKey(contract->getKey());
                instr = null;
                // Contracts whose key is not cached are ignored. TryGet has already released the
                // read lock before the instrument's handler runs.
                if (TryGet(key, out instr))
                {
                    instr.OnContractProperty(contract, eType);
                }
            }
        }

        internal void Shutdown()
        {
            m_instrumentsLock.EnterWriteLock();
            try
            {
                foreach (var instr in m_instruments.Values)
                {
                    // The empty using block disposes each instrument at once. Holding the write
                    // lock meanwhile stops TryGet callers from getting an instrument while it is
                    // being disposed.
                    using ((IDisposable)instr) { }
                }
                m_instruments.Clear();
            }
            finally { m_instrumentsLock.ExitWriteLock(); }
        }

        internal FindASInstrumentRequest CreateFindASInstrumentRequest(NativeContracts.SyntheticContract* syntheticContract, Session session, Dispatcher dispatcher)
        {
            return new FindASInstrumentRequest(syntheticContract, session.m_api);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native resources are released only on the explicit Dispose path; when disposing is
            // false nothing is done.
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
