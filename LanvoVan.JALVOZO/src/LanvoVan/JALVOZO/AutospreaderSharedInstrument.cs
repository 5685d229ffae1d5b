/*
 * Wraps an Autospreader spread as a shared instrument and completes a pending find request exactly
 * once. Initialize starts a 30-second timer on the Autospreader API dispatcher and then builds the
 * internal Spread. Whichever comes first, the spread signalling readiness or the timer firing,
 * sets m_onSpreadReadyCalledOnce and calls FireOnCompleted. FireOnCompleted stops the timer and
 * delivers the result to m_findRequest on the contract-finder dispatcher. Most queries forward to
 * m_spread: some return false before Initialize has run, while others throw
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using LanvoVan.Logging;
using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO
{
    internal partial class AutospreaderSharedInstrument : SharedInstrument, ISpreadInterface, IDisposable
    {
        /// <summary>
        /// Both events start with an empty handler, so the invocation list still holds one target
        /// after every subscriber has been removed.
        /// </summary>
        internal event EventHandler<InternalTradableStatusChangedEventArgs> TradableStatusChanged = (s, a) => { };
        internal event EventHandler<InternalConnectionDataChangedEventArgs> ConnectionDataChanged = (s, a) => { };

        internal void RaiseTradableStatusChanged(object sender, InternalTradableStatusChangedEventArgs args)
        {
            // The delegate is copied to a local so that a concurrent subscribe or unsubscribe
            // cannot change what is checked and then invoked.
            EventHandler<InternalTradableStatusChangedEventArgs> handlers = this.TradableStatusChanged;
            if (handlers == null)
            {
                return;
            }
            // When no guarding is requested, the multicast delegate is called directly, and an
            // exception from one handler stops the handlers after it.
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handlers(sender, args);
                return;
            }
            // Each handler is invoked on its own, so a swallowed exception does not skip the
            // remaining handlers.
            foreach (EventHandler<InternalTradableStatusChangedEventArgs> handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(sender, args);
                }
                catch (Exception exception)
                {
                    // Only exceptions that ExceptionManager marks for rethrow are logged and
                    // rethrown; `throw;` keeps the original stack trace, and any others are
                    // dropped.
                    if (ExceptionManager.ShouldRethrowException(null, exception))
                    {
                        Log._LogError_114096_exception_event_handler(exception);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same guarded dispatch as RaiseTradableStatusChanged, for connection data
        /// changes.
        /// </summary>
        internal void RaiseConnectionDataChanged(object sender, InternalConnectionDataChangedEventArgs args)
        {
            EventHandler<InternalConnectionDataChangedEventArgs> handlers = this.ConnectionDataChanged;
            if (handlers == null)
            {
                return;
            }
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                handlers(sender, args);
                return;
            }
            foreach (EventHandler<InternalConnectionDataChangedEventArgs> handler in handlers.GetInvocationList())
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
        /// Throws instead of returning null when Initialize has not created the spread.
        /// </summary>
        public SpreadDetails SpreadDetails
        {
            get
            {
                if (this.m_spread != null)
                {
                    return this.m_spread.SpreadDetails;
                }
                else
                {
                    throw new InvalidOperationException("Instrument not initialized properly: Internal Spread is Null");
                }
            }
        }

        /// <summary>
        /// Unlike SpreadDetails, this reports false before initialization rather than throwing.
        /// </summary>
        public bool IsAvailableOnOrderFeed(OrderFeed orderFeed)
        {
            if (this.m_spread == null)
            {
                return false;
            }
            return this.m_spread.IsAvailableOnOrderFeed(orderFeed);
        }

        /// <summary>
        /// Only the first call completes the find request, as a success with a null exception. The
        /// isReady value is not inspected. A later call, or a call after the timeout, does nothing
        /// because both paths share the flag.
        /// </summary>
        public virtual void OnSpreadReadyStateChanged([MarshalAs(UnmanagedType.U1)] bool isReady)
        {
            if (!this.m_onSpreadReadyCalledOnce)
            {
                this.m_onSpreadReadyCalledOnce = true;
                this.FireOnCompleted(null);
            }
        }

        internal Spread Spread { get { return m_spread; } }

        private void OnDisposing()
        {
        }

        private void OnFinalizing()
        {
        }

        #region IDisposable 
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.OnDisposing();
                return;
            }
            this.OnFinalizing();
        }
        #endregion // IDisposable Members
        #region Private/Internal functions and variables
        private int m_eventCount;
        private Spread m_spread;
        private Session m_session;
        /// <summary>
        /// Receives the single OnCompleted call made through FireOnCompleted.
        /// </summary>
        private FindASInstrumentRequest m_findRequest;
        private bool m_onSpreadReadyCalledOnce;
        private bool m_launchToAnotherServer;
        private DispatcherTimer m_dispatchTimer;
        /// <summary>
        /// Subscribed to the timer's Tick in Initialize. If it is null at that point, `+=` adds
        /// nothing and no timeout completion can occur.
        /// </summary>
        private EventHandler m_requestTimeoutHandler;

        /// <summary>
        /// The timer is created before the Spread because the Spread receives `this` and may report
        /// readiness. FireOnCompleted dereferences m_dispatchTimer, so the timer must already
        /// exist.
        /// </summary>
        internal void Initialize()
        {
            this.m_dispatchTimer = new DispatcherTimer(this.m_jalvozo.AutospreaderAPIDispatcher);
            TimeSpan interval = TimeSpan.FromSeconds(30);
            this.m_dispatchTimer.Interval = interval;
            this.m_dispatchTimer.Tick += this.m_requestTimeoutHandler;
            this.m_dispatchTimer.Start();
            InstrumentKey key = base.InstrumentDetails.Key;
            JALVOZO jalvozo = this.m_jalvozo;
            this.m_spread = new Spread(this, key, jalvozo);
        }

        /// <summary>
        /// Throws rather than returning an empty list when the spread is missing.
        /// </summary>
        internal IList<FeedConnectionKey> GetFeedConnectionKeys()
        {
            if (this.m_spread != null)
            {
                return this.m_spread.GetFeedConnectionKeys();
            }
            throw new InvalidOperationException("AutospreaderInstrument not initialized properly.");
        }

        internal IList<GatewayKey> GetValidGatewayKeys()
        {
            if (this.m_spread != null)
            {
                return this.m_spread.GetValidGatewayKeys();
            }
            throw new InvalidOperationException("AutospreaderInstrument not initialized properly.");
        }

        /// <summary>
        /// The launch result comes from the spread. There is no fallback code when the instrument
        /// is uninitialized; it throws instead.
        /// </summary>
        internal LaunchReturnCode LaunchToOrderFeed(OrderFeed orderFeed)
        {
            if (this.m_spread != null)
            {
                return this.m_spread.LaunchToOrderFeed(orderFeed);
            }
            throw new InvalidOperationException("Instrument not initialized properly: Internal Spread is Null");
        }

        /// <summary>
        /// Fires on a timer tick. If the spread has not reported readiness within the interval, the
        /// request fails with InstrumentNotFoundException("Request Timedout").
        /// </summary>
        internal void onRequestTimeout(object sender, EventArgs e)
        {
            if (!this.m_onSpreadReadyCalledOnce)
            {
                this.m_onSpreadReadyCalledOnce = true;
                FireOnCompleted(new InstrumentNotFoundException("Request Timedout"));
            }
        }

        /// <summary>
        /// Stops the timer first so no further timeout ticks are delivered. When called off the
        /// contract-finder dispatcher, it re-posts itself there with the same exception, so
        /// m_findRequest.OnCompleted only runs on that dispatcher.
        /// </summary>
        internal void FireOnCompleted(Exception exception)
        {
            m_dispatchTimer.Stop();
            if (!m_jalvozo.ContractFinderDispatcher.CheckAccess())
            {
                m_jalvozo.ContractFinderDispatcher.BeginInvoke<Exception>(FireOnCompleted, exception);
            }
            else
            {
                m_findRequest.OnCompleted(exception);
            }
        }

        /// <summary>
        /// The readiness, tradability and launch queries return false before initialization instead
        /// of throwing.
        /// </summary>
        internal bool IsReady()
        {
            if (this.m_spread != null)
            {
                return this.m_spread.IsReady();
            }
            return false;
        } 

        internal bool IsTradable(OrderFeed orderFeed)
        {
            if (this.m_spread == null)
            {
                return false;
            }
            return this.m_spread.IsTradable(orderFeed);
        }

        internal bool IsLaunched(OrderFeed orderFeed)
        {
            if (this.m_spread != null)
            {
                return this.m_spread.IsLaunched(orderFeed);
            }
            return false;
        }
#endregion
    }
}
