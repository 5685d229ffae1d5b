/*
 * Tracks the state of a subscription and runs its start and stop steps, while subclasses do the
 * actual work in StartImpl and StopImpl. Start moves a subscription from NotSubscribed to
 * Subscribed and registers it with its session, if it has one. Stop moves it from Subscribed to
 * NotSubscribed or Failed and unregisters it. Dispose stops a running subscription as a normal
 * stop, not a failed one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The base class for Subscription objects e.g. PriceSubscription, FullPriceSubscription, 
    /// </summary>
    /// <note>
    /// This class is abstract and cannot be instantiated directly.
    /// </note>
    public abstract class Subscription : IDisposable
    {
        internal Subscription(Session session, Dispatcher dispatcher)
        {
            m_Session = session;
            m_Dispatcher = dispatcher;
        }

        protected abstract void StartImpl();
        protected abstract void StopImpl();

        public virtual void Start()
        {
            if (CanStart())
            {
                // The status is set and the session registration done before StartImpl runs, so
                // subclass code already sees the subscription as Subscribed.
                m_status = SubscriptionStatus.Subscribed;
                if (m_Session != null)
                {
                    m_Session.AddDisposableObject(this);
                }
                StartImpl();
            }
        }

        public object Tag { get; set; }

        public SubscriptionStatus Status
        {
            get { return m_status; }
            private set { m_status = value; }
        }

        public Dispatcher Dispatcher
        {
            get
            {
                return m_Dispatcher;
            }
        }

        public Session Session
        {
            get
            {
                return m_Session;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool CanStart()
        {
            // A Failed subscription never passes this check, so it cannot be restarted unless a
            // subclass overrides the check. After a normal stop the status is NotSubscribed again,
            // so the subscription can be started again.
            return ((m_status == SubscriptionStatus.NotSubscribed));
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool CanStop()
        {
            return ((m_status == SubscriptionStatus.Subscribed));
        }

        internal virtual void Stop([MarshalAs(UnmanagedType.U1)] bool hasFailed )
        {
            if (CanStop())
            {
                if ( m_Session != null )
                {
                    m_Session.RemoveDisposableObject(this);
                }
                // A hasFailed of true gives Failed and false gives NotSubscribed. The status
                // changes before StopImpl runs.
                SubscriptionStatus tempVal = (!hasFailed ? SubscriptionStatus.NotSubscribed : SubscriptionStatus.Failed);
                m_status = tempVal ;
                StopImpl();
            }
        }

        internal bool IsSubscribed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_status == SubscriptionStatus.Subscribed;
            }
        }

        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposing a subscription that is not Subscribed does nothing here, because Stop
            // checks CanStop first.
            if (disposing)
            {
                Stop(false);
            }
        }
        
        //  Implement IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void OnDisposingDispatcher()
        {
            Stop(false);
        }

        private volatile SubscriptionStatus m_status;
        private Dispatcher m_Dispatcher;
        private Session m_Session;
    }
}
