/*
 * Implements a recurring timer that raises Tick on a chosen dispatcher's event queue through a
 * native scheduled task. m_TaskId holds the scheduled task id, where a positive value means
 * running. It is read and written under a reader/writer lock by Start, Stop, Interval and
 * IsEnabled. The private start and stop helpers expect the caller to hold the write lock. The
 * volatile m_DeliverCallback flag lets OnTick drop a tick that was already queued when the timer
 * is stopped.
 */
using System;
using System.Threading;
using LanvoVan.Logging;

namespace LanvoVan.JALVOZO
{
    public sealed class DispatcherTimer
    {
        public event EventHandler Tick;

        private TimeSpan m_Interval;
        /// <summary>
        /// Holds the id returned by ScheduleRecurringTask. A value above 0 means scheduled; stop
        /// resets it to 0.
        /// </summary>
        private int m_TaskId;
        private volatile bool m_DeliverCallback;
        /// <summary>
        /// The parameterless constructor keeps Dispatcher.Current from this initializer. The other
        /// constructor replaces both this value and the lock.
        /// </summary>
        private Dispatcher m_Dispatcher = Dispatcher.Current;
        private ReaderWriterLockSlim m_TaskIdLock = new ReaderWriterLockSlim();

        public DispatcherTimer(Dispatcher dispatcher)
        {
            m_Dispatcher = dispatcher;
            m_TaskIdLock = new ReaderWriterLockSlim();
        }

        public DispatcherTimer()
        {
        }

        public void Start()
        {
            m_TaskIdLock.EnterWriteLock();
            try
            {
                start();
            }
            finally
            {
                m_TaskIdLock.ExitWriteLock();
            }
        }

        public void Stop()
        {
            // Cleared before waiting for the lock, so a tick that runs while Stop is blocked
            // already delivers nothing.
            m_DeliverCallback = false;
            m_TaskIdLock.EnterWriteLock();
            try
            {
                stop();
            }
            finally
            {
                m_TaskIdLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Uses the same guarded per-handler dispatch as the other Raise methods in this library.
        /// </summary>
        internal void RaiseTick(object sender, EventArgs args)
        {
            EventHandler handlers = this.Tick;
            if (handlers == null)
            {
                return;
            }
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handlers(sender, args);
                return;
            }
            foreach (EventHandler handler in handlers.GetInvocationList())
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

        public Dispatcher Dispatcher
        {
            get { return m_Dispatcher; }
        }

        public TimeSpan Interval
        {
            get { return m_Interval; }
            set
            {
                // Negative values and TimeSpan.MaxValue are rejected before anything is stored.
                if (value < TimeSpan.Zero || value >= TimeSpan.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("Interval is less than 0 or greater than MaxValue milliseconds");
                }
                m_Interval = value;
                m_TaskIdLock.EnterWriteLock();
                try
                {
                    // A running timer is rescheduled with the new interval. A stopped timer only
                    // stores the value for its next start.
                    if (m_TaskId > 0)
                    {
                        stop();
                        start();
                    }
                }
                finally
                {
                    m_TaskIdLock.ExitWriteLock();
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                m_TaskIdLock.EnterReadLock();
                try
                {
                    return m_TaskId > 0;
                }
                finally
                {
                    m_TaskIdLock.ExitReadLock();
                }
            }
            // Acts only on a state change. Setting true while running, or false while stopped,
            // does nothing.
            set
            {
                m_TaskIdLock.EnterWriteLock();
                try
                {
                    if (m_TaskId > 0)
                    {
                        if (!value)
                        {
                            stop();
                        }
                    }
                    else if (value)
                    {
                        start();
                    }
                }
                finally
                {
                    m_TaskIdLock.ExitWriteLock();
                }
            }
        }

        public object Tag { get; set; }

        /// <summary>
        /// Runs on the dispatcher's event queue for each recurrence.
        /// </summary>
        private void OnTick()
        {
            if (m_DeliverCallback)
            {
                RaiseTick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing if a task is already scheduled. The interval is truncated to whole
        /// milliseconds; for example, 30 seconds becomes 30000. OnTick is wrapped as a native
        /// runnable, and delivery is enabled only after the task id is stored.
        /// </summary>
        private unsafe void start()
        {
            if (m_TaskId <= 0)
            {
                ManagedRunnable runnable = new Runnable(new Action(OnTick));
                uint intervalMs = (uint)m_Interval.TotalMilliseconds;
                Dispatcher dispatcher = m_Dispatcher;
                m_TaskId = Module1.ScheduleRecurringTask(dispatcher.EventQueue, (NativeContracts.IRunnable*)runnable.CreateWrapper(), intervalMs, uint.MaxValue, intervalMs, true);
                m_DeliverCallback = true;
            }
        }

        /// <summary>
        /// Disables delivery, cancels the native task and marks the timer stopped.
        /// </summary>
        private void stop()
        {
            m_DeliverCallback = false;
            Module1.CancelScheduledTask(m_TaskId);
            m_TaskId = 0;
        }

        private bool isEnabled()
        {
            return m_TaskId > 0;
        }
    }
}
