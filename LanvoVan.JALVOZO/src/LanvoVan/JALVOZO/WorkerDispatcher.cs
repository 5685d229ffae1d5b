using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Allows you to process events through the associated event queue and provide 
    /// services for managing the queue, such as methods for accessing and shutting down the thread.
    /// </summary>
    /// <product>
    /// ---Product Info Start---
    /// Products: XTAPI
    /// ---Product Info End---
    /// </product>
    public class WorkerDispatcher : Dispatcher
    {
        #region Member Variables

        /// <summary>
        /// Typed view of the same native queue the base class holds in m_pEventQueue; both are set
        /// together in the constructor.
        /// </summary>
        private unsafe NativeContracts.StartableWorkerEventQueue* m_pQ;

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates the WorkerDispatcher along with initializing the member variables
        /// </summary>
        internal unsafe WorkerDispatcher( )
            : base( 0 )
        {
            // Stays false until every native step succeeds, so the finally block can tell a
            // partial construction from a complete one.
            bool initialized = false;
            try
            {
                NativeContracts.StartableWorkerEventQueue* pq;
                // Allocation and construction are separate steps, so a throwing constructor leaves
                // raw memory that only this method can free.
                NativeContracts.StartableWorkerEventQueue* p = NativeModule.OperatorNew( 32 );
                try
                {
                    // A null allocation leaves pq null rather than throwing, and null is then
                    // stored as the queue.
                    pq = ( null != p ) ? NativeModule.ConstructStartableWorkerEventQueue( p ) : null;
                }
                catch{
                    // Frees only the raw block; the object was never constructed, so no destructor
                    // is run on it.
                    if(null!=p) NativeModule.OperatorDelete((void*)p);
                    throw;
                }
                m_pQ = pq;
                m_pEventQueue = ( NativeContracts.EventQueue* )pq;
                initialized = true;
            }
            finally
            {
                // On any failure the base disposal runs before the exception leaves the
                // constructor, since the caller never receives the object.
                if(!initialized) base.Dispose(true);
            }
        }
        #endregion

        #region Destructors/Cleanup

        private unsafe void privatePublicDispose()
        {
            // Skipped once disposed, so repeated disposal does not stop the native queue a second
            // time.
            if ( !IsDisposed )
            {
                // Shutdown runs before the native queue is stopped; stopProcessingEvents keeps the
                // same order.
                Shutdown( );
                NativeContracts.StartableWorkerEventQueue* pWorkerQueue = m_pQ;
                if ( null != pWorkerQueue )
                    NativeModule.StopStartableWorkerEventQueue( pWorkerQueue );
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the indicator if this is a Worker Dispatcher or UI Dispatcher.
        /// </summary>
        internal override DispatcherType DispatcherType => DispatcherType.Worker;
        #endregion
        #region Methods
        /// <summary>
        /// Runs the Worker Dispatcher. Use <see cref="LanvoVan.JALVOZO.WorkerDispatcher.InvokeShutdown" /> or 
        /// <see cref="LanvoVan.JALVOZO.WorkerDispatcher.BeginInvokeShutdown" /> to shut down the dispatcher
        /// </summary>
        public unsafe void Run( )
        {
            // Blocks in the native run loop until the queue is stopped, and only after that is the
            // dispatcher marked not ready.
            NativeModule.StartStartableWorkerEventQueue( m_pQ );
            NativeModule.RunStartableWorkerEventQueue( m_pQ );
            m_isReady = false;
        }

        /// <summary>
        /// Schedules an asynchronous shutdown of the dispatcher
        /// </summary>
        public void BeginInvokeShutdown()
        {
            // Queued on this dispatcher, so shutdown starts only after the callbacks already
            // queued ahead of it.
            Action shutdownStart = stopProcessingEvents;
            BeginInvoke(shutdownStart);
        }

        /// <summary>
        /// Synchronously shut down the dispatcher
        /// </summary>
        public void InvokeShutdown()
        {
            // Invoke runs the shutdown through the dispatcher and does not return until it has
            // run.
            Action doit = stopProcessingEvents;
            Invoke(doit);
        }
        #endregion
        #region Local Methods

        /// <summary>
        /// Releases all resources used by the dispatcher. 
        /// </summary>
        private unsafe void stopProcessingEvents()
        {
            Shutdown( );
            NativeContracts.StartableWorkerEventQueue* pWorkerQueue = m_pQ;
            if ( null != pWorkerQueue )
                NativeModule.StopStartableWorkerEventQueue( pWorkerQueue );
        }

        /// <summary>
        /// Releases all references held to the unmanaged EventQueue object
        /// </summary>
        /// <param name="disposing">True if the object is being disposed explicitly, false if it is being finalized.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Managed and native cleanup happens only on explicit disposal; finalization goes
            // straight to the base.
            if (disposing)
            {
                try
                {
                    privatePublicDispose();
                }
                finally
                {
                    // Runs even when stopping the queue throws, so the base always releases its
                    // references.
                    base.Dispose( true );
                }
            }
            else
                base.Dispose( false );
        }
        #endregion
    }
}
