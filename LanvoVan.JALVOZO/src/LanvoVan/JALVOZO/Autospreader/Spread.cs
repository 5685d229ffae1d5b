/*
 * Forwards spread events from native code to one managed observer and launches the spread to order
 * feeds. The observer slot is guarded by m_observerLock, and each callback runs while that lock is
 * held, so SetObserver and RemoveObserver wait for a running callback to finish. Spread details
 * are cached and refreshed from the autospreader manager on request, and leg indexes are checked
 * against that cache. A launch runs inline or through the contract finder dispatcher, depending on
 * Dispatcher.IsAttached.
 */
using ttapicpp.helpers;
using System;



using ttapicpp;

using LanvoVan.JALVOZO.Internal;
using System.Runtime.ExceptionServices;

namespace LanvoVan.JALVOZO.Autospreader
{
    partial class Spread : IDisposable
    {
        #region private members

        private unsafe SpreadObserver* m_nativeSpreadObserver;
        private readonly object m_observerLock = new object();
        private ISpreadInterface m_ISpreadInterfaceObserver;
        private InstrumentKey m_instrumentKey;
        private Boolean m_started = false;
        private FeedConnectionKey m_localConnectionKey;
        private SpreadDetails m_spreadDetails;
        private JALVOZO m_jalvozo;

        #endregion


        #region internal methods
        internal InstrumentKey InstrumentKey
        {
            get
            {
                return m_instrumentKey;
            }
        }

        internal FeedConnectionKey LocalConnectionKey
        {
            get
            {
                return m_localConnectionKey;
            }
        }

        internal SpreadDetails SpreadDetails { get { return m_spreadDetails; } }
        #endregion


        #region ISpreadDelegate methods
        /// <summary>
        /// Replaces any earlier observer, since only one observer is held at a time.
        /// </summary>
        internal void SetObserver(ISpreadInterface spreadInterfaceObserver)
        {
            lock (m_observerLock)
            {
                m_ISpreadInterfaceObserver = spreadInterfaceObserver;
            }
        }

        internal void RemoveObserver(ISpreadInterface spreadInterfaceObserver)
        {
            lock (m_observerLock)
            {
                m_ISpreadInterfaceObserver = null;
            }
        }

        /// <summary>
        /// Because the lock is held across the callback, a removed observer is not called after
        /// RemoveObserver returns. The lock is reentrant, so the observer may call SetObserver from
        /// inside the callback on the same thread.
        /// </summary>
        internal unsafe void OnSpreadTradableStatusChange(NativeContracts.IConnectionInfo* connectionInfo, Boolean tradable)
        {
            lock (m_observerLock)
            {
                ISpreadInterface cb = m_ISpreadInterfaceObserver;
                if (cb != null)
                {
                    // Order ConnectionInfo may be NULL: fall back to the autospreader engine's connection
                    if (connectionInfo != null)
                    {
                        cb.OnTradableStatusChange(connectionInfo, tradable);
                    }
                    else
                    {
                        CAutospreaderEngine* autospreader = NativeModule.AutospreaderEngine;
                        cb.OnTradableStatusChange(NativeModule.CAutospreaderEngine_GetConnectionInfo(autospreader), tradable);
                    }
                }
            }
        }

        /// <summary>
        /// Only isReady reaches the observer; the new params and the leg and tradable flags are not
        /// forwarded.
        /// </summary>
        internal unsafe void OnSpreadReady(CSpreadParams* newParams, Boolean validSeriesLegs, Boolean isReady, Boolean isTradable)
        {
            lock (m_observerLock)
            {
                ISpreadInterface cb = m_ISpreadInterfaceObserver;
                if (cb != null)
                {
                    cb.OnSpreadReadyStateChanged(isReady);
                }
            }
        }

        internal unsafe void OnSpreadConnectionDataChange(NativeContracts.IConnectionInfo* connectionInfo)
        {
            lock (m_observerLock)
            {
                ISpreadInterface cb = m_ISpreadInterfaceObserver;
                if (cb != null)
                {
                    cb.OnConnectionDataChange(connectionInfo);
                }
            }
        }
        #endregion

        /// <summary>
        /// A feed whose connection key equals the spread's local connection needs no launch and
        /// reports Success at once.
        /// </summary>
        internal LaunchReturnCode LaunchToOrderFeed(OrderFeed orderFeed)
        {
            if (orderFeed.ConnectionKey == m_localConnectionKey)
            {
                return LaunchReturnCode.Success;
            }

            // When Dispatcher.IsAttached is true, the handler runs on the current thread.
            // Otherwise it is wrapped in a runnable and run through the contract finder
            // dispatcher, and its stored result is read after invokeWithResult returns.
            if (Dispatcher.IsAttached)
            {
                return LaunchToOrderFeedHandler(orderFeed);
            }
            else
            {
                ResultRunnable1<OrderFeed, LaunchReturnCode> runnable = new ResultRunnable1<OrderFeed, LaunchReturnCode>(LaunchToOrderFeedHandler, orderFeed);
                m_jalvozo.ContractFinderDispatcher.invokeWithResult(runnable);
                return runnable.Result;
            }
        }

        internal InstrumentKey Key
        {
            get { return m_instrumentKey; }
        }

        #region IDisposable Members
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            // The finalizer path, where disposing is false, runs only the finalization code and
            // skips the managed cleanup.
            if (disposing)
            {
                // free managed resources
                DisposeManagedResources();
            }
            else
            {
                // Run the finalization code only.
                FinalizeOnly();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// No check is made while m_nativeSpreadObserver is null. Otherwise, with two legs, indexes
        /// 0 and 1 return, while 2 or -1 throws ArgumentOutOfRangeException, and missing details
        /// throw a plain Exception.
        /// </summary>
        internal unsafe void ValidateLegIndex(int legIndex)
        {
            if (m_nativeSpreadObserver != null)
            {
                // Read once into a local so a concurrent ResetSpreadParams cannot swap the details
                // between the null test and the leg count.
                SpreadDetails spreadDetails = m_spreadDetails;
                if (spreadDetails != null)
                {
                    if ((legIndex >= 0) && (legIndex < spreadDetails.Legs.Count))
                        return;
                }
                else
                    throw new Exception("SpreadDetail is null.");

                throw new ArgumentOutOfRangeException("Leg index out of range.");
            }
        }

        internal void ResetSpreadParams()
        {
            // Replaces the cached details with the manager's current entry for this instrument, so
            // later leg checks use the new leg count.
            m_spreadDetails = m_jalvozo.AutospreaderManager.GetSpreadDetails(m_instrumentKey);
        }
    }
}
