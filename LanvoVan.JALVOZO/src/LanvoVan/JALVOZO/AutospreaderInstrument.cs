/*
 * Wraps a shared autospreader instrument for one session. Queries, launch and spread details are
 * passed straight to that shared object. Its tradable-status and connection-data events are
 * re-exposed with internal feed keys resolved to order feeds through the session's market catalog.
 * Each public event is subscribed on the shared instrument only while it has at least one handler.
 * A newly added handler is also queued on the session's default dispatcher, which sends it a
 * snapshot of the current state for every valid feed key. Forwarded changes are likewise posted to
 * that dispatcher, so handlers run asynchronously.
 */
using System;
using System.Collections.Generic;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO
{
    public partial class AutospreaderInstrument : Instrument, IDisposable
    {
        private Session m_session;
        private AutospreaderSharedInstrument m_AutospreaderSharedInstrument;

        /// <summary>
        /// The handler field is copied to a local first, so a concurrent add or remove cannot
        /// change the list while it is being invoked. When ExceptionManager asks for it, each
        /// handler is called separately, and a thrown exception is swallowed so later handlers
        /// still run. The exception is rethrown only if ShouldRethrowException says so; it is
        /// logged first, and the remaining handlers are skipped. Otherwise one multicast call is
        /// made, and the first exception stops the rest.
        /// </summary>
        internal void raise_TradableStatusChanged(object sender, TradableStatusChangedEventArgs args)
        {
            EventHandler<TradableStatusChangedEventArgs> handlers = TradableStatusChanged_handlers;
            if (handlers != null)
            {
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] invocationList = handlers.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        EventHandler<TradableStatusChangedEventArgs> handler = (EventHandler<TradableStatusChangedEventArgs>)invocationList[i];
                        try
                        {
                            handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    handlers(sender, args);
                }
            }
        }

        /// <summary>
        /// Holds handlers whose snapshot is queued but not yet delivered. Because Add returns false
        /// for a delegate already present, adding the same handler twice before the dispatcher runs
        /// queues only one snapshot.
        /// </summary>
        private readonly HashSet<EventHandler<TradableStatusChangedEventArgs>> TradableStatusChanged_pending_async_handlers =
            new HashSet<EventHandler<TradableStatusChangedEventArgs>>();
        /// <summary>
        /// Runs on the dispatcher. It removes the handler from the pending set first, so a later
        /// re-add can queue a fresh snapshot. It then sends the snapshot through
        /// forwardTradableStatusSnapshot only if the handler is still subscribed. A handler removed
        /// before the dispatcher gets to it receives nothing.
        /// </summary>
        private void TradableStatusChanged_EventSnapshotHelper(EventHandler<TradableStatusChangedEventArgs> singleHandler, Action<EventHandler<TradableStatusChangedEventArgs>> forwardTradableStatusSnapshot)
        {
            lock (TradableStatusChanged_pending_async_handlers)
            {
                TradableStatusChanged_pending_async_handlers.Remove(singleHandler);
            }
            if (singleHandler != null)
            {
                var currentHandlers = TradableStatusChanged_handlers;
                // Contains compares delegates by equality, which means the same target and method.
                if (currentHandlers != null && ((System.Collections.IList)currentHandlers.GetInvocationList()).Contains(singleHandler))
                {
                    this.forwardTradableStatusSnapshot(singleHandler);
                }
            }
        }

        private EventHandler<TradableStatusChangedEventArgs> TradableStatusChanged_handlers;
        public event EventHandler<TradableStatusChangedEventArgs> TradableStatusChanged
        {
        // Synchronized locks the instance, so add and remove are serialized. The zero-handler
        // check, the Combine and the queueing of the snapshot then happen as one step.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            Delegate handler = TradableStatusChanged_handlers;
            // The shared instrument is subscribed only on the change from zero handlers to one, so
            // it always has at most one forwarding subscription however many handlers are added.
            if (handler == null || handler.GetInvocationList().Length == 0)
            {
                m_AutospreaderSharedInstrument.TradableStatusChanged += forwardTradableStatusChanged;
            }
            TradableStatusChanged_handlers = (EventHandler<TradableStatusChangedEventArgs>)Delegate.Combine(TradableStatusChanged_handlers, value);
            lock (TradableStatusChanged_pending_async_handlers)
            {
                // This lock is taken while the instance lock is held. The snapshot helper takes
                // only this inner lock, so it never waits on add or remove.
                bool newHandler = TradableStatusChanged_pending_async_handlers.Add(value);
                if (newHandler)
                {
                    this.Session.DefaultDispatcher.beginInvoke(new Runnable2<EventHandler<TradableStatusChangedEventArgs>, Action<EventHandler<TradableStatusChangedEventArgs>>>(
                    TradableStatusChanged_EventSnapshotHelper,
                    value,
                    forwardTradableStatusSnapshot), this.Session);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            // The forwarding subscription is dropped only when the last handler is removed.
            // Removing one of two handlers keeps it in place.
            TradableStatusChanged_handlers = (EventHandler<TradableStatusChangedEventArgs>)Delegate.Remove(TradableStatusChanged_handlers, value);
            Delegate handler = TradableStatusChanged_handlers;
            if (handler == null || handler.GetInvocationList().Length == 0)
            {
                m_AutospreaderSharedInstrument.TradableStatusChanged -= forwardTradableStatusChanged;
            }
        }
    } // event TradableStatusChanged

        /// <summary>
        /// Same per-handler exception policy as raise_TradableStatusChanged, applied to
        /// connection-data events.
        /// </summary>
        internal void raise_ConnectionDataChanged(object sender, ConnectionDataChangedEventArgs args)
        {
            EventHandler<ConnectionDataChangedEventArgs> handlers = ConnectionDataChanged_handlers;
            if (handlers != null)
            {
                if (ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    Delegate[] invocationList = handlers.GetInvocationList();
                    for (int i = 0; i < invocationList.Length; i++)
                    {
                        EventHandler<ConnectionDataChangedEventArgs> handler = (EventHandler<ConnectionDataChangedEventArgs>)invocationList[i];
                        try
                        {
                            handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(this.Session, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    handlers(sender, args);
                }
            }
        }

        /// <summary>
        /// Snapshot deduplication set for ConnectionDataChanged. It works the same way as the
        /// tradable-status set.
        /// </summary>
        private readonly HashSet<EventHandler<ConnectionDataChangedEventArgs>> ConnectionDataChanged_pending_async_handlers =
            new HashSet<EventHandler<ConnectionDataChangedEventArgs>>();
        /// <summary>
        /// Clears the pending entry, then delivers the connection snapshot only if the handler is
        /// still subscribed.
        /// </summary>
        private void ConnectionDataChanged_EventSnapshotHelper(EventHandler<ConnectionDataChangedEventArgs> singleHandler, Action<EventHandler<ConnectionDataChangedEventArgs>> forwardConnectionDataSnapshot)
        {
            lock (ConnectionDataChanged_pending_async_handlers)
            {
                ConnectionDataChanged_pending_async_handlers.Remove(singleHandler);
            }
            if (singleHandler != null)
            {
                var currentHandlers = ConnectionDataChanged_handlers;
                if (currentHandlers != null && ((System.Collections.IList)currentHandlers.GetInvocationList()).Contains(singleHandler))
                {
                    this.forwardConnectionDataSnapshot(singleHandler);
                }
            }
        }

        private EventHandler<ConnectionDataChangedEventArgs> ConnectionDataChanged_handlers;
        /// <summary>
        /// The same subscribe-on-first, unsubscribe-on-last and snapshot-on-add pattern as
        /// TradableStatusChanged.
        /// </summary>
        public event EventHandler<ConnectionDataChangedEventArgs> ConnectionDataChanged
        {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            Delegate handler = ConnectionDataChanged_handlers;
            if (handler == null || handler.GetInvocationList().Length == 0)
            {
                m_AutospreaderSharedInstrument.ConnectionDataChanged += forwardConnectionDataChanged;
            }
            ConnectionDataChanged_handlers = (EventHandler<ConnectionDataChangedEventArgs>)Delegate.Combine(ConnectionDataChanged_handlers, value);
            lock (ConnectionDataChanged_pending_async_handlers)
            {
                bool newHandler = ConnectionDataChanged_pending_async_handlers.Add(value);
                if (newHandler)
                {
                    this.Session.DefaultDispatcher.beginInvoke(new Runnable2<EventHandler<ConnectionDataChangedEventArgs>, Action<EventHandler<ConnectionDataChangedEventArgs>>>(
                    ConnectionDataChanged_EventSnapshotHelper,
                    value,
                    forwardConnectionDataSnapshot), this.Session);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            ConnectionDataChanged_handlers = (EventHandler<ConnectionDataChangedEventArgs>)Delegate.Remove(ConnectionDataChanged_handlers, value);
            Delegate handler = ConnectionDataChanged_handlers;
            if (handler == null || handler.GetInvocationList().Length == 0)
            {
                m_AutospreaderSharedInstrument.ConnectionDataChanged -= forwardConnectionDataChanged;
            }
        }
    } // event ConnectionDataChanged

        /// <summary>
        /// Translates the internal feed key into a public order feed. Changes for keys the market
        /// catalog does not know are dropped. The sender passed to handlers is this wrapper, and
        /// raising is posted to the default dispatcher rather than done on the caller's thread.
        /// </summary>
        private void forwardTradableStatusChanged(object sender, InternalTradableStatusChangedEventArgs e)
        {
            FeedConnectionKey innerOrderFeed_feedConnectionKey = e.FeedConnectionKey;
            var orderfeed = Session.MarketCatalog.GetOrderFeed(innerOrderFeed_feedConnectionKey);
            if (orderfeed != null)
            {
                var args = new TradableStatusChangedEventArgs(orderfeed, e.Value);
                DynamicRunnable runnable = new DynamicRunnable(
                    new EventHandler<TradableStatusChangedEventArgs>(this.raise_TradableStatusChanged), new object[] { this, args });
                Session.DefaultDispatcher.beginInvoke(runnable);
            }
        }

        /// <summary>
        /// Same key resolution and dispatching as forwardTradableStatusChanged. Here the args carry
        /// only the order feed.
        /// </summary>
        private void forwardConnectionDataChanged(object sender, InternalConnectionDataChangedEventArgs e)
        {
            FeedConnectionKey innerOrderFeed_feedConnectionKey = e.FeedConnectionKey;
            var orderfeed = Session.MarketCatalog.GetOrderFeed(innerOrderFeed_feedConnectionKey);
            if (orderfeed != null)
            {
                var args = new ConnectionDataChangedEventArgs(orderfeed);
                DynamicRunnable runnable = new DynamicRunnable(
                    new EventHandler<ConnectionDataChangedEventArgs>(this.raise_ConnectionDataChanged), new object[] { this, args });
                Session.DefaultDispatcher.beginInvoke(runnable);
            }
        }

        /// <summary>
        /// Sends one handler the current tradability for each valid feed key whose order feed
        /// exists. Keys with no feed are skipped, so with no valid keys the handler receives no
        /// calls.
        /// </summary>
        private void forwardTradableStatusSnapshot(EventHandler<TradableStatusChangedEventArgs> handler)
        {
            foreach (FeedConnectionKey key in this.SharedInstrument.ValidFeedConnectionKeys)
            {
                var orderFeed = Session.MarketCatalog.GetOrderFeed(key);
                if (orderFeed != null)
                {
                    bool tradable = m_AutospreaderSharedInstrument.IsTradable(orderFeed);
                    var args = new TradableStatusChangedEventArgs(orderFeed, tradable);
                    handler(this, args);
                }
            }
        }

        /// <summary>
        /// Sends one connection-data event per valid feed key that resolves to an order feed, and
        /// none otherwise.
        /// </summary>
        private void forwardConnectionDataSnapshot(EventHandler<ConnectionDataChangedEventArgs> handler)
        {
            foreach (FeedConnectionKey key in this.SharedInstrument.ValidFeedConnectionKeys)
            {
                var orderFeed = Session.MarketCatalog.GetOrderFeed(key);
                if (orderFeed != null)
                {
                    var args = new ConnectionDataChangedEventArgs(orderFeed);
                    handler(this, args);
                }
            }
        }

        public SpreadDetails SpreadDetails
        {
            get
            {
                return m_AutospreaderSharedInstrument.SpreadDetails;
            }
        }

        /// <summary>
        /// The launch, tradability and availability members pass straight to the shared instrument.
        /// This wrapper keeps no state of its own for them.
        /// </summary>
        public LaunchReturnCode LaunchToOrderFeed(OrderFeed orderFeed)
        {
            return m_AutospreaderSharedInstrument.LaunchToOrderFeed(orderFeed);
        }

        public bool IsTradable(OrderFeed orderFeed)
        {
            return m_AutospreaderSharedInstrument.IsTradable(orderFeed);
        }

        public bool IsLaunched(OrderFeed orderFeed)
        {
            return m_AutospreaderSharedInstrument.IsLaunched(orderFeed);
        }

        internal Spread Spread
        {
            get
            {
                return m_AutospreaderSharedInstrument.Spread;
            }
        }

        private void ReleaseManagedResources()
        {
        }

        private void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// Resolved through the session's market catalog, not the shared instrument, so the result
        /// does not depend on this spread.
        /// </summary>
        internal OrderFeed GetAnyOrderFeedForGatewayKey(GatewayKey gatewayKey)
        {
            return Session.MarketCatalog.GetAnyOrderFeedForGatewayKey(gatewayKey);
        }

        internal IList<GatewayKey> GetValidGatewayKeys()
        {
            return m_AutospreaderSharedInstrument.GetValidGatewayKeys();
        }

        internal AutospreaderSharedInstrument AutospreaderSharedInstrument
        {
            get
            {
                return m_AutospreaderSharedInstrument;
            }
        }

        internal override bool IsAvailableOnOrderFeed(OrderFeed orderFeed)
        {
            return m_AutospreaderSharedInstrument.IsAvailableOnOrderFeed(orderFeed);
        }

        /// <summary>
        /// Managed release runs only on the disposing path, and unmanaged release only on the other
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
            else
            {
                ReleaseUnmanagedResources();
            }
        }

        public void Dispose()
        {
            // Calling overridable virtuals
            this.Dispose(true);
            // Suppressing finalization means the false path of Dispose is not reached for an
            // object already disposed through this method.
            GC.SuppressFinalize(this);
        }
    }

    namespace Autospreader
    {
        /// <summary>
        /// Completion payload for CreateAutospreaderInstrumentRequest. It adds the created
        /// instrument to the error held by the base class. The request always builds it with either
        /// a non-null error or a non-null instrument.
        /// </summary>
        public class CreateAutospreaderInstrumentRequestEventArgs : RequestCompletedEventArgs
        {
            private AutospreaderInstrument m_Instrument;

            public CreateAutospreaderInstrumentRequestEventArgs(Exception error, AutospreaderInstrument instrument) : base(error)
            {
                m_Instrument = instrument;
            }

            public AutospreaderInstrument Instrument
            {
                get
                {
                    return m_Instrument;
                }
            }
        }
    }
}
