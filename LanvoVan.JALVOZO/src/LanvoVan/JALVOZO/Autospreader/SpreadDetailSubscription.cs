/*
 * Turns spread detail notifications into events on a dispatcher thread, and defines two small
 * event-argument types. Starting the subscription registers it as an observer with the session's
 * autospreader manager, and stopping it unregisters it and then disposes it. Each add, change or
 * delete callback wraps the instrument key in a SpreadDetailsEventArgs. It then either raises the
 * event at once on the dispatcher thread or queues itself there with BeginInvoke. Raising goes
 * through one shared helper, which calls the handlers either as one multicast call or one at a
 * time under a try/catch, as ExceptionManager decides.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using LanvoVan.Utils.Enums;

namespace LanvoVan.JALVOZO.Autospreader
{
    /// <summary>
    /// Carries a single bool, set in the constructor and exposed read-only through State.
    /// </summary>
    public class SpreadReadyStateChangedEventArgs : EventArgs
    {
        private bool m_value;

        public SpreadReadyStateChangedEventArgs(bool value)
        {
            this.m_value = value;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public bool State
        {
            get
            {
                return this.m_value;
            }
        }
    }

    /// <summary>
    /// Holds the OrderFeed reference given to the constructor without checking it, so OrderFeed
    /// returns null if null was passed.
    /// </summary>
    public class ConnectionDataChangedEventArgs : EventArgs
    {
        private OrderFeed m_orderFeed;

        public ConnectionDataChangedEventArgs(OrderFeed orderFeed)
        {
            this.m_orderFeed = orderFeed;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public OrderFeed OrderFeed
        {
            get
            {
                return m_orderFeed;
            }
        }
    }



    /// <summary>
    /// Subscription to spread detail additions, changes and deletions
    /// </summary>		
    public class SpreadDetailSubscription : Subscription, ISpreadDetailsInterface
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">A valid <see cref="LanvoVan.JALVOZO.Session"/>.</param>
        /// <param name="dispatcher">A valid <see cref="LanvoVan.JALVOZO.Dispatcher"/>.</param>
        public SpreadDetailSubscription(Session session, Dispatcher dispatcher)
            : base(session, dispatcher)
        {

        }
        #endregion

        #region Methods inherited from Subscription class

        ////////////////////////////////////////////////////////////////
        //
        //    	Begin generic subscription type related methods
        //
        override protected void StartImpl()
        {
            // Registering this object as an observer lets the manager reach it; StopImpl removes
            // the same object.
            this.Session.m_api.AutospreaderManager.AddObserver(this);
        }

        ////////////////////////////////////////////////////////////////
        //
        override protected void StopImpl()
        {
            // The observer is removed before Dispose, so the manager no longer holds a
            // registration for a disposed subscription.
            this.Session.m_api.AutospreaderManager.RemoveObserver(this);
            Dispose();
        }
        //
        //    	End generic subscription type related methods
        //
        ////////////////////////////////////////////////////////////////

        #endregion

        #region Event defines
        /// <summary>
        /// For internal use only.
        /// </summary>		
        private EventHandler<SpreadDetailsEventArgs> SpreadDetailsAdded_handlers;

        /// <summary>
        /// For internal use only.
        /// </summary>		
        private EventHandler<SpreadDetailsEventArgs> SpreadDetailsUpdated_handlers;

        /// <summary>
        /// For internal use only.
        /// </summary>		
        private EventHandler<SpreadDetailsEventArgs> SpreadDetailsDeleted_handlers;
        #endregion

        #region Event raise methods
        /// <summary>
        /// The three raise methods differ only in which handler field they pass; a null field means
        /// no one has subscribed.
        /// </summary>
        internal void raise_SpreadDetailsAdded(object sender, SpreadDetailsEventArgs args)
        {
            InvokeHandlers(SpreadDetailsAdded_handlers, sender, args);
        }

        internal void raise_SpreadDetailsUpdated(object sender, SpreadDetailsEventArgs args)
        {
            InvokeHandlers(SpreadDetailsUpdated_handlers, sender, args);
        }

        internal void raise_SpreadDetailsDeleted(object sender, SpreadDetailsEventArgs args)
        {
            InvokeHandlers(SpreadDetailsDeleted_handlers, sender, args);
        }

        private void InvokeHandlers(EventHandler<SpreadDetailsEventArgs> handlers, object sender, SpreadDetailsEventArgs args)
        {
            // With no handlers there is nothing to call, and args is never touched.
            if (handlers == null)
            {
                return;
            }

            // Fast path: one multicast call, so an exception from any handler skips the handlers
            // after it and reaches the caller unfiltered.
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handlers(sender, args);
                return;
            }

            // call each handler separately so a failing handler can be filtered
            foreach (EventHandler<SpreadDetailsEventArgs> handler in handlers.GetInvocationList())
            {
                try
                {
                    // Each handler gets the same sender and args, in invocation-list order.
                    handler(sender, args);
                }
                catch (Exception ex)
                {
                    // An exception is swallowed unless ShouldRethrowException says otherwise, so
                    // with three handlers where the second throws and is filtered out, the third
                    // still runs; a rethrow is logged first and skips the rest.
                    if (ExceptionManager.ShouldRethrowException(this.Session, ex))
                    {
                        Log._LogError_114096_exception_event_handler(ex);
                        throw;
                    }
                }
            }
        }
        #endregion

        #region OnSpreadDetailsAdded methods
        /// <summary>
        /// The IsSubscribed check runs again when the queued call reaches the dispatcher thread, so
        /// a notification queued just before the subscription stops is dropped if IsSubscribed is
        /// false by then.
        /// </summary>
        private void OnSpreadDetailsAdded(SpreadDetailsEventArgs e)
        {
            if (this.IsSubscribed)
            {
                // if we were called on the API thread, we can raise the event directly
                if (this.Dispatcher.CheckAccess())
                {
                    // Already on the dispatcher thread, so handlers run synchronously inside this
                    // call.
                    raise_SpreadDetailsAdded(this, e);
                }
                else
                {
                    // else, we should _BeginInvoke and call this right back on the correct thread...
                    this.Dispatcher.BeginInvoke(new Action<SpreadDetailsEventArgs>(this.OnSpreadDetailsAdded), e);
                }
            }
        }
        /// <summary>
        /// Builds the arguments with null as the first constructor value and the key as the second,
        /// then follows the thread-checking path above.
        /// </summary>
        internal virtual void OnSpreadDetailsAdded(LanvoVan.JALVOZO.InstrumentKey key)
        {
            SpreadDetailsEventArgs args = new SpreadDetailsEventArgs(null, key);
            OnSpreadDetailsAdded(args);
        }

        /// <summary>
        /// The explicit interface method only forwards to the internal virtual overload, so a
        /// derived class that overrides that overload also changes what the manager's call does.
        /// </summary>
        void ISpreadDetailsInterface.OnSpreadDetailsAdded(LanvoVan.JALVOZO.InstrumentKey key)
        {
            OnSpreadDetailsAdded(key);
        }
        #endregion OnSpreadDetailsAdded methods

        #region OnSpreadDetailsChanged methods
        /// <summary>
        /// Same subscribed and thread checks as the add path; a change is raised through the
        /// Updated handlers.
        /// </summary>
        private void OnSpreadDetailsChanged(SpreadDetailsEventArgs e)
        {
            if (this.IsSubscribed)
            {
                if (this.Dispatcher.CheckAccess())
                {
                    raise_SpreadDetailsUpdated(this, e);
                }
                else
                {
                    this.Dispatcher.BeginInvoke(new Action<SpreadDetailsEventArgs>(this.OnSpreadDetailsChanged), e);
                }
            }
        }
        /// <summary>
        /// Wraps the key exactly as the add path does, with null as the first argument.
        /// </summary>
        internal virtual void OnSpreadDetailsChanged(LanvoVan.JALVOZO.InstrumentKey key)
        {
            SpreadDetailsEventArgs args = new SpreadDetailsEventArgs(null, key);
            OnSpreadDetailsChanged(args);
        }

        void ISpreadDetailsInterface.OnSpreadDetailsChanged(LanvoVan.JALVOZO.InstrumentKey key)
        {
            OnSpreadDetailsChanged(key);
        }
        #endregion OnSpreadDetailsChanged methods

        #region OnSpreadDetailsDeleted methods
        /// <summary>
        /// Same subscribed and thread checks as the add path, but raising the Deleted handlers.
        /// </summary>
        private void OnSpreadDetailsDeleted(SpreadDetailsEventArgs e)
        {
            if (this.IsSubscribed)
            {
                if (this.Dispatcher.CheckAccess())
                {
                    raise_SpreadDetailsDeleted(this, e);
                }
                else
                {
                    this.Dispatcher.BeginInvoke(new Action<SpreadDetailsEventArgs>(this.OnSpreadDetailsDeleted), e);
                }
            }
        }
        /// <summary>
        /// The deleted key is passed on as given; no lookup confirms that it was added before.
        /// </summary>
        internal virtual void OnSpreadDetailsDeleted(LanvoVan.JALVOZO.InstrumentKey key)
        {
            SpreadDetailsEventArgs args = new SpreadDetailsEventArgs(null, key);
            OnSpreadDetailsDeleted(args);
        }

        void ISpreadDetailsInterface.OnSpreadDetailsDeleted(LanvoVan.JALVOZO.InstrumentKey key)
        {
            OnSpreadDetailsDeleted(key);
        }
        #endregion OnSpreadDetailsDeleted methods

    }

}
