/*
 * Holds the XTrader-following login mode state: XTrader availability, login result, customer and
 * order defaults, ready connections and permissioned connections, each kept behind its own
 * ReaderWriterLockSlim. Setters swap a value under a write lock, release the lock, and only then
 * raise the matching event, so handlers can read the value back through the read-locked getters.
 * Status notifications end up on DefaultDispatcher when one exists: the FireAsync methods queue
 * work on the current or default dispatcher, and the On handlers re-post themselves when not
 * already on its thread. Event raisers either call the whole delegate at once or call each
 * subscriber inside its own try/catch, as ExceptionManager decides. NativeResourceHolder releases
 * a native smart pointer when disposed.
 */
#pragma warning disable 108, 114
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Threading;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

using Microsoft.VisualC;

using LanvoVan.JALVOZO.Autospreader;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// General API settings and utility functionality.
    /// </summary>
    public sealed unsafe partial class XTraderModeJALVOZO : JALVOZO
    {
        #region Events
        /// <summary>
        /// Raised when XTraderStatus is available.  Client application is responsible for adding event
        /// handler in the relevant Dispatcher object.
        /// </summary>
        public event EventHandler<XTInteraction.XTraderStatusChangedEventArgs> XTraderStatusChanged_handlers;
        /// <summary>
        /// The same raise pattern is used by every raise_ method below. When ExceptionManager asks
        /// for callbacks inside try/catch, each subscriber is called separately, so an exception in
        /// one does not stop the rest. Only when ShouldRethrowException returns true is the
        /// exception logged and rethrown, and any later subscribers are then skipped.
        /// </summary>
        internal void raise_XTraderStatusChanged(Object sender, XTInteraction.XTraderStatusChangedEventArgs args)
        {
            // The delegate is copied to a local, so an unsubscribe on another thread between the
            // null check and the call cannot leave a null to invoke.
            EventHandler<XTInteraction.XTraderStatusChangedEventArgs> event_handler = XTraderStatusChanged_handlers;
            if (event_handler != null)
            {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    event_handler(sender, args);
                }
                else
                {
                    foreach (EventHandler<XTInteraction.XTraderStatusChangedEventArgs> current_handler in
                        event_handler.GetInvocationList())
                    {
                        try
                        {
                            current_handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            // Exceptions for which this returns false are swallowed without
                            // logging, and the loop moves on to the next subscriber.
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event fired any time the login status value of the API is changed. 
        /// </summary>
        public event EventHandler<ConnectionStatusUpdateEventArgs> ConnectionStatusUpdate_handlers;
        /// <summary>
        /// Same per-subscriber pattern as raise_XTraderStatusChanged; OnCheckLoginStatus calls it
        /// with the current m_ConnectionStatus.
        /// </summary>
        internal void raise_ConnectionStatusUpdate(Object sender, ConnectionStatusUpdateEventArgs args)
        {
            EventHandler<ConnectionStatusUpdateEventArgs> event_handler = ConnectionStatusUpdate_handlers;
            if (event_handler != null)
            {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    event_handler(sender, args);
                }
                else
                {
                    foreach (EventHandler<ConnectionStatusUpdateEventArgs> current_handler in
                        event_handler.GetInvocationList())
                    {
                        try
                        {
                            current_handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes audit trail message with specified severity to a log file.
        /// </summary>
        /// <param name="severity"> - Audit Trail Severity</param>
        /// <param name="message"> - Message to write to log</param>
        /// <returns>True if message was written successfully, false otherwise</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteAuditTrail(AuditTrailSeverity severity, string message)
        {
            string severityString = null;
            bool wrote_audit_trail = false;

            // The empty default is what gets logged when XTrader is unavailable; in that case
            // nothing is sent to XTrader and the method returns false.
            severityString = String.Empty;

            /*first check whether XTrader is running then write auditTrail*/

            if (XTraderStatus.IsAvailable)
            {
                // Any severity without its own case, including values outside the enum, is sent as
                // WARNING.
                switch (severity)
                {
                    case AuditTrailSeverity.Alert:
                        severityString = "ALERT"; ;
                        break;
                    case AuditTrailSeverity.Error:
                        severityString = "ERROR";
                        break;
                    case AuditTrailSeverity.Info:
                        severityString = "INFO";
                        break;
                    case AuditTrailSeverity.Ok:
                        severityString = "OK";
                        break;
                    case AuditTrailSeverity.Reject:
                        severityString = "REJECT";
                        break;
                    default:
                        severityString = "WARNING";
                        break;
                }
                // The result is true only when the native write returned a value of zero or more.
                wrote_audit_trail=writeAuditTrailXT(severityString, message);
            }
            // The message is logged locally on both paths, whether or not XTrader accepted it.
            Log._LogInfo_114064_XT_JALVOZO_audit_trail_message(severityString, message);
            return wrote_audit_trail;
        }

        #endregion

        #region Internal Methods

        internal FMDSConfigs FMDSConfigurations => this.m_fmdsConfigurations;

        /// <summary>
        /// These lookups go through the Session property, so the first call can create the session
        /// under its lock.
        /// </summary>
        internal sealed override CustomerDefaults.CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, string customer, Int32 exchangeId, UInt16 brokerId, Int32 gmid)
        {
            return this.Session.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId, gmid);
        }

        internal sealed override CustomerDefaults.CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, string customer, Int32 exchangeId, UInt16 brokerId)
        {
            return this.Session.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId);
        }

        internal sealed override CustomerDefaults.OrderDefaultEntry FindOrderDefaults(InstrumentKey instrumentKey, string templateName, Int32 exchangeId)
        {
            return this.Session.FindOrderDefaults(instrumentKey, templateName, exchangeId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal sealed override bool HasCustomerCriteriaData()
        {
            return this.Session.HasCustomerCriteriaData();
        }

        /// <summary>
        /// The native licence call is bracketed by begin and end log entries, so a missing end
        /// entry in the log marks a call that never returned.
        /// </summary>
        internal void SetAPILicense()
        {
            Log._LogInfo_114014_InitComponentBegin("SetAPILicense");
            Module1.NativeSetAPILicense();
            Log._LogInfo_114015_InitComponentEnd("SetAPILicense");
        }

        /// <summary>
        /// The write lock is taken even for reads because the null check and the creation must
        /// happen as one step. With a read lock, two threads could both see null and each build a
        /// session.
        /// </summary>
        public override Session Session
        {
            get
            {
                m_sessionLock.EnterWriteLock();
                try
                {
                    if (_session == null)
                    {
                        // The session is bound to m_DefaultDispatcher. createSession returns an
                        // XTraderModeSession, which makes the cast hold.
                        _session = (XTraderModeSession)this.createSession(this.m_DefaultDispatcher);
                    }
                    return _session;
                }
                finally
                {
                    m_sessionLock.ExitWriteLock();
                }
            }
        }

        internal sealed override void OnSOLMEDEXHubGatewayListChanged()
        {
            // This reads _session directly rather than through Session, so it neither takes the
            // session lock nor creates a session.
            this._session.OnGatewayLoginUpdated(new GatewayLoginUpdatedEventArgs());
        }

        /// <summary>
        /// The body is empty, so hub customer defaults are ignored in this mode. Customer defaults
        /// reach this class through OnXTCustomerDefaultsChanged instead.
        /// </summary>
        internal sealed override void OnSOLMEDEXHubCustomerDefaultsChanged(ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> cd)
        {
        }

        #endregion

        #region Internal Definitions

        internal sealed override void PreShutdown()
        {
            stopXTMonitor();
        }

        internal sealed override void PostShutdown()
        {
            // The pointer is cleared after delete so the field never keeps an address that has
            // been freed.
            Module1.delete(m_pAuditTrail);
            m_pAuditTrail = null;
        }

        internal sealed override void ShutdownApi([MarshalAs(UnmanagedType.U1)] bool waitForCompletion)
        {
            base.ShutdownApi(waitForCompletion);
        }

        /// <summary>
        /// FireShutdownCompleted is queued rather than called, so it runs on the default
        /// dispatcher's thread and this method returns without waiting for it.
        /// </summary>
        internal sealed override void NotifyClientShutdownComplete() => this.DefaultDispatcher.BeginInvoke(new Action(JALVOZO.FireShutdownCompleted));

        internal override Dispatcher DefaultDispatcher => this.m_DefaultDispatcher;

        internal Dispatcher XTMonitorDispatcher => this.m_XTMonitorDispatcher;

        /// <summary>
        /// These dispatcher and native-pointer accessors forward to m_commonInitializer and do not
        /// cache the values here.
        /// </summary>
        internal override Dispatcher OrderFillDispatcher => this.m_commonInitializer.OrderFillDispatcher;

        internal override Dispatcher ContractFinderDispatcher => this.m_commonInitializer.ContractFinderDispatcher;

        internal override Dispatcher AutospreaderAPIDispatcher => this.m_commonInitializer.AutospreaderAPIDispatcher;

        internal override RalviVoBridge* RalviVoBridge => this.m_commonInitializer.RalviVoBridge;

        internal override CustomerDefaultsProviderInterface* CustomerDefaultsProvider => this.m_commonInitializer.CustomerDefaultsProvider;

        /// <summary>
        /// The getter returns the stored reference under a read lock. The setter replaces the whole
        /// collection instead of changing it, so a caller holding an older collection keeps a
        /// consistent snapshot.
        /// </summary>
        internal ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> CustomerDefaults
        {
            get
            {
                m_customerDefaultsLock.EnterReadLock();
                try
                {
                    return m_customerDefaults;
                }
                finally
                {
                    m_customerDefaultsLock.ExitReadLock();
                }
            }
            set
            {
                m_customerDefaultsLock.EnterWriteLock();
                try
                {
                    m_customerDefaults = value;
                }
                finally
                {
                    m_customerDefaultsLock.ExitWriteLock();
                }
                // The event is raised after the write lock is released. With NoRecursion, a
                // handler reading CustomerDefaults while the write lock was still held would fail
                // to take the read lock.
                raise_CustomerDefaultsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same snapshot and raise-after-unlock rules as CustomerDefaults, using
        /// m_orderDefaultsLock and OrderDefaultsChanged.
        /// </summary>
        internal ReadOnlyCollection<CustomerDefaults.OrderDefaultEntry> OrderDefaults
        {
            get
            {
                m_orderDefaultsLock.EnterReadLock();
                try
                {
                    return m_orderDefaults;
                }
                finally
                {
                    m_orderDefaultsLock.ExitReadLock();
                }
            }
            set
            {
                m_orderDefaultsLock.EnterWriteLock();
                try
                {
                    m_orderDefaults = value;
                }
                finally
                {
                    m_orderDefaultsLock.ExitWriteLock();
                }
                raise_OrderDefaultsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Override to provide the correct type of Session from the derived JALVOZO class
        /// </summary>
        /// <param name="dispatcher"></param>
        /// <returns></returns>
        internal sealed override Session createSession(Dispatcher dispatcher) {
            return new XTraderModeSession(this, dispatcher);
        }

        internal override LoginModeType LoginMode => LoginModeType.FollowXT;

        /// <summary>
        /// The value written by CheckLoginStatus under the same lock is read here, so callers never
        /// see it half-replaced.
        /// </summary>
        internal ConnectionStatus CurrentConnectionStatus
        {
            get
            {
                m_LoginStatusLock.EnterReadLock();
                try
                {
                    return m_ConnectionStatus;
                }
                finally
                {
                    m_LoginStatusLock.ExitReadLock();
                }
            }
        }

        internal XTInteraction.XTraderStatus XTraderStatus
        {
            get
            {
                m_XTraderStatusLock.EnterReadLock();
                try
                {
                    return m_XTraderStatus;
                }
                finally
                {
                    m_XTraderStatusLock.ExitReadLock();
                }
            }
            // While API access is disabled, updates are dropped, and neither the previous status
            // nor the updated flag changes.
            private set
            {
                // Here we only update XTraderStatus if m_bApiAccessDisabled is false.
                if (m_bApiAccessDisabled == true)
                {
                    return;
                }

                m_XTraderStatusLock.EnterWriteLock();
                bool needToCallback = false;
                // Before login, the previous status is reset to a default XTraderStatus rather
                // than the last stored one. After login, the first internal update then compares
                // against defaults instead of a value from a session that has not started.
                if (!this.m_bLoggedIn)
                {
                    m_XTraderPreviousStatus = new XTInteraction.XTraderStatus();
                }
                else
                {
                    m_XTraderPreviousStatus = this.m_XTraderStatus;
                }
                try
                {
                    m_XTraderStatus = value;
                    needToCallback = true;
                }
                finally
                {
                    m_XTraderStatusLock.ExitWriteLock();
                }

                if (needToCallback)
                {
                    // The flag is set even before login, when no event fires, so it records that
                    // at least one status has arrived.
                    m_bXTraderStatusUpdated = true;
                    if (this.m_bLoggedIn)
                    {
                        // The events fire only after login. OnXTraderStatusChanged reads both
                        // status fields without the lock when it runs, possibly after a re-post,
                        // so it reports the values current at that moment.
                        OnXTraderStatusChanged();
                    }
                }
            }
        }

        internal void OnXTCustomerDefaultsChanged(ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> cd)
        {
            // Defaults arriving while API access is disabled are discarded, not queued, so no
            // CustomerDefaultsChanged event follows.
            if (this.m_bApiAccessDisabled == false)
            {
                CustomerDefaults = cd;
            }
        }

        internal void OnXTOrderDefaultsChanged(ReadOnlyCollection<CustomerDefaults.OrderDefaultEntry> od)
        {
            if (this.m_bApiAccessDisabled == false)
            {
                OrderDefaults = od;
            }
        }

        //Will return true if the provided connection is enabled and permissioned.
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsTradingEnabled(FeedConnectionKey Key)
        {
            // The local connection key is treated as enabled even when XTrader is unavailable. Any
            // other key needs XTrader available and membership in m_readyConnections; for example,
            // a ready key returns false while XTrader is down.
            if (Key == this.LocalConnectionKey) return true;
            if (!XTraderStatus.IsAvailable) return false;

            m_readyConnectionsLock.EnterReadLock();
            try
            {
                return m_readyConnections.Contains(Key);
            }
            finally
            {
                m_readyConnectionsLock.ExitReadLock();
            }
        }

        #endregion

        #region Private Fields

        /*this is the dispatcher used to fire events in callbacks from native api*/
        private Dispatcher m_XTMonitorDispatcher = null;

        private NativeResourceHolder m_bridge;

        // ReadLock is non-blocking with other ReadLock, ReadLock blocks WriteLock.
        // WriteLock blocks WriteLock and ReadLock.

        // locked for AsyncCheckXTraderStatus
        private ReaderWriterLockSlim m_XTraderStatusLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        // locked for raise_InternalLoggedin
        private ReaderWriterLockSlim m_LoggedInLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        /// <summary>
        /// The current status and the one it replaced are passed as a pair to
        /// XTraderStatusUpdatedEventArgs.
        /// </summary>
        private XTInteraction.XTraderStatus   m_XTraderStatus = new XTInteraction.XTraderStatus();
        private XTInteraction.XTraderStatus   m_XTraderPreviousStatus = new XTInteraction.XTraderStatus();

        // locked for AsyncCheckCustomerDefaults
        private ReaderWriterLockSlim m_customerDefaultsLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        /// <summary>
        /// Both defaults collections start empty instead of null, so readers can enumerate them
        /// before the first update arrives.
        /// </summary>
        private ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> m_customerDefaults = new ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry>(new CustomerDefaults.CustomerDefaultEntry[0]);
        // locked for AsyncCheckOrderDefaults
        private ReaderWriterLockSlim m_orderDefaultsLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private ReadOnlyCollection<CustomerDefaults.OrderDefaultEntry> m_orderDefaults = new ReadOnlyCollection<CustomerDefaults.OrderDefaultEntry>(new CustomerDefaults.OrderDefaultEntry[0]);
        // locked for AsyncCheckReadyConnections
        private ReaderWriterLockSlim m_readyConnectionsLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        /// <summary>
        /// m_readyConnections is read under m_readyConnectionsLock by IsTradingEnabled.
        /// </summary>
        private HashSet<FeedConnectionKey> m_readyConnections = new HashSet<FeedConnectionKey>();

        // locked for AsyncCheckPermittedConnections, raise_PermissionedConnectionsAdded
        private ReaderWriterLockSlim m_PermissionedConnectionsLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        /// <summary>
        /// Writers replace this dictionary with a modified copy and never change a published
        /// instance, so a reference returned by PermissionedConnections is not altered by later
        /// adds.
        /// </summary>
        private IDictionary<InternalFeedConnectionKey, PermissionedConnection> m_PermissionedConnections = new Dictionary<InternalFeedConnectionKey, PermissionedConnection>();

        /// <summary>
        /// The status starts as Unknown and unsuccessful until CheckLoginStatus stores a real
        /// result.
        /// </summary>
        private ConnectionStatus m_ConnectionStatus = new ConnectionStatus(ConnectionResultCode.Unknown, string.Empty, false);
        private Boolean m_bLoggedIn = false;
        private Boolean m_bXTraderStatusUpdated;

        private Boolean m_bCountryRegionCodeSet = false;
        private Boolean m_bApiAccessDisabled = false;

        /// <summary>
        /// While this is false, the next CheckLoginStatus always stores and raises, even if its
        /// result code equals the initial Unknown.
        /// </summary>
        private Boolean m_bFiredtStatusOneTime = false;
        private ReaderWriterLockSlim m_LoginStatusLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private ReaderWriterLockSlim m_ConnectionCredentialsLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        private readonly Dictionary<InternalFeedConnectionKey, Credentials> m_ConnectionCredentials = new Dictionary<InternalFeedConnectionKey, Credentials>();

        private ofh_ns.IAuditTrail* m_pAuditTrail = null;
        private void* m_XtraderStartedEvent = null;

        private FMDSConfigs m_fmdsConfigurations;

        #endregion

        #region Connection Status

        /// <summary>
        /// This attaches an internal dispatcher to the native XT monitor queue. It has to run
        /// before writeAuditTrailXT is called from a thread with no attached dispatcher, because
        /// that path posts to m_XTMonitorDispatcher.
        /// </summary>
        private void startXTMonitor_Init()
        {
            NativeContracts.EventQueue* pQueue = Module1.getXTMonitorQueue();
            m_XTMonitorDispatcher = Dispatcher.AttachInternalDispatcher(pQueue);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool writeAuditTrailXT(string severityString, string message)
        {
            // On a thread with an attached dispatcher, the XTConnector call is made directly.
            // Otherwise the method posts itself to the XT monitor dispatcher and returns that
            // call's object result, unboxed to bool.
            if (Dispatcher.IsAttached)
            {
                // A native result of zero or more counts as success; for example 0 gives true and
                // -1 gives false.
                return (Dispatcher.Current.XTConnector.WriteAuditTrail(severityString, message) >= 0);
            }
            else
            {
                return (bool)m_XTMonitorDispatcher.InvokeViaPost(
                    new Func<string, string, bool>(writeAuditTrailXT),
                    severityString, message);
            }
        }

        /// <summary>
        /// Changes are deduplicated by result code only. If Success arrives twice with different
        /// messages, the second is dropped and m_ConnectionStatus keeps the first message and
        /// IsSuccess.
        /// </summary>
        private void CheckLoginStatus(ConnectionResultCode ConnectionResultCode, string message,
            [MarshalAs(UnmanagedType.U1)] bool IsSuccess)
        {
            bool needToCallback = false;
            //processing xtApi message under write lock
            m_LoginStatusLock.EnterWriteLock();
            try
            {
                // If previous !bFiredtStatusOneTime means User is not logged in.
                // We have to callback at least once since login state is changed.
                // Otherwise the callback is duplicated.
                if (!m_bFiredtStatusOneTime || m_ConnectionStatus.ConnectionResultCode != ConnectionResultCode)
                {
                    m_bFiredtStatusOneTime = true;
                    m_ConnectionStatus = new ConnectionStatus(ConnectionResultCode, message, IsSuccess);
                    needToCallback = true;
                }
            }
            finally
            {
                m_LoginStatusLock.ExitWriteLock();
            }

            // The event is raised outside the write lock, so handlers can read
            // CurrentConnectionStatus, whose read lock cannot be taken while the write lock is
            // held under NoRecursion.
            if (needToCallback)
            {
                OnCheckLoginStatus();
            }
        }

        /// <summary>
        /// The current thread's dispatcher is preferred, then DefaultDispatcher. Only when neither
        /// exists does the check run synchronously on the caller's thread.
        /// </summary>
        private void FireAsyncCheckLoginStatus(ConnectionResultCode ConnectionResultCode, string message,
            [MarshalAs(UnmanagedType.U1)] bool IsSuccess)
        {
            if (Dispatcher.IsAttached)
            {
                Dispatcher.Current.BeginInvoke<ConnectionResultCode, string, bool>(
                    CheckLoginStatus, ConnectionResultCode, message, IsSuccess);
            }
            else if (DefaultDispatcher != null)
            {
                DefaultDispatcher.BeginInvoke<ConnectionResultCode, string, bool>(
                    CheckLoginStatus, ConnectionResultCode, message, IsSuccess);
            }
            else
            {
                CheckLoginStatus(ConnectionResultCode, message, IsSuccess);
            }
        }

        /// <summary>
        /// This overload skips deduplication and re-announces whatever m_ConnectionStatus holds
        /// when OnCheckLoginStatus finally runs.
        /// </summary>
        private void FireAsyncCheckLoginStatus()
        {
            if (Dispatcher.IsAttached)
            {
                Dispatcher.Current.BeginInvoke(new Action(OnCheckLoginStatus));
            }
            else if (DefaultDispatcher != null)
            {
                DefaultDispatcher.BeginInvoke(new Action(OnCheckLoginStatus));
            }
            else
            {
                OnCheckLoginStatus();
            }
        }

        private void OnCheckLoginStatus()
        {
            // Off the default dispatcher's thread, the method re-posts itself and returns, so
            // subscribers always run on that thread when a default dispatcher exists.
            if (DefaultDispatcher != null && !DefaultDispatcher.CheckAccess())
            {
                DefaultDispatcher.BeginInvoke(new Action(OnCheckLoginStatus));
                return;
            }

            // m_ConnectionStatus is read without the lock at run time, so after a re-post it may
            // already hold a newer status than the one that triggered the call.
            raise_ConnectionStatusUpdate(this, new ConnectionStatusUpdateEventArgs(m_ConnectionStatus));
        }

        private void OnXTraderStatusChanged()
        {
            // This uses the same thread hop as OnCheckLoginStatus.
            if (DefaultDispatcher != null && !DefaultDispatcher.CheckAccess())
            {
                DefaultDispatcher.BeginInvoke(new Action(OnXTraderStatusChanged));
                return;
            }

            // The internal event, which carries previous and current status, is raised before the
            // public one, so internal listeners react first.
            raise_InternalXTraderStatusUpdated(this, new XTraderStatusUpdatedEventArgs(m_XTraderPreviousStatus, m_XTraderStatus));
            raise_XTraderStatusChanged(this, new XTInteraction.XTraderStatusChangedEventArgs(m_XTraderStatus));
        }

        /// <summary>
        /// The dispatcher choice follows FireAsyncCheckLoginStatus: current, then default,
        /// otherwise synchronous.
        /// </summary>
        private void FireAsyncOnXTraderStatusChanged()
        {
            if (Dispatcher.IsAttached)
            {
                Dispatcher.Current.BeginInvoke(new Action(OnXTraderStatusChanged));
            }
            else if (DefaultDispatcher != null)
            {
                DefaultDispatcher.BeginInvoke(new Action(OnXTraderStatusChanged));
            }
            else
            {
                OnXTraderStatusChanged();
            }
        }

        #region Events
        /// <summary>
        /// Raised when the customer defaults have changed.
        /// </summary>
        public event EventHandler CustomerDefaultsChanged_handlers;
        /// <summary>
        /// Same per-subscriber pattern as raise_XTraderStatusChanged; the CustomerDefaults setter
        /// calls it after unlocking.
        /// </summary>
        internal void raise_CustomerDefaultsChanged(Object sender, EventArgs args)
        {
            EventHandler event_handler = CustomerDefaultsChanged_handlers;
            if (event_handler != null)
            {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    event_handler(sender, args);
                }
                else
                {
                    foreach (EventHandler current_handler in
                        event_handler.GetInvocationList())
                    {
                        try
                        {
                            current_handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        public event EventHandler OrderDefaultsChanged_handlers;
        /// <summary>
        /// Same per-subscriber pattern; the OrderDefaults setter calls it after unlocking.
        /// </summary>
        internal void raise_OrderDefaultsChanged(Object sender, EventArgs args)
        {
            EventHandler event_handler = OrderDefaultsChanged_handlers;
            if (event_handler != null)
            {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    event_handler(sender, args);
                }
                else
                {
                    foreach (EventHandler current_handler in
                        event_handler.GetInvocationList())
                    {
                        try
                        {
                            current_handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        #endregion Events

        #region Internal Events

        internal event EventHandler<XTraderStatusUpdatedEventArgs> InternalXTraderStatusUpdated_handlers;
        /// <summary>
        /// Same per-subscriber pattern, for internal listeners that need the previous and current
        /// XTrader status together.
        /// </summary>
        internal void raise_InternalXTraderStatusUpdated(
            Object sender, XTraderStatusUpdatedEventArgs args)
        {
            EventHandler<XTraderStatusUpdatedEventArgs> event_handler = InternalXTraderStatusUpdated_handlers;
            if (event_handler != null)
            {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    event_handler(sender, args);
                }
                else
                {
                    foreach (EventHandler<XTraderStatusUpdatedEventArgs> current_handler in
                        event_handler.GetInvocationList())
                    {
                        try
                        {
                            current_handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }
        #endregion Internal Events
        #endregion connection status

        /// <summary>
        /// The dictionary reference is returned under a read lock. Callers can enumerate it without
        /// the lock, because the writers in this class never mutate an instance after publishing
        /// it.
        /// </summary>
        internal IDictionary<InternalFeedConnectionKey, PermissionedConnection> PermissionedConnections
        {
            get
            {
                m_PermissionedConnectionsLock.EnterReadLock();
                try
                {
                    return m_PermissionedConnections;
                }
                finally
                {
                    m_PermissionedConnectionsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// This only adds keys that are absent, so an existing entry is never replaced. For
        /// example, a second call with the same key does nothing. No PermissionedConnectionsAdded
        /// event is raised, unlike addPermissionedConnection.
        /// </summary>
        internal void AddPermissionedConnection(InternalFeedConnectionKey feedConnectionKey)
        {
            m_PermissionedConnectionsLock.EnterWriteLock();
            try
            {
                if (this.m_PermissionedConnections.ContainsKey(feedConnectionKey) == false)
                {
                    FeedConnectionKey origConnectionKey = feedConnectionKey.FeedConnectionKey;
                    PermissionedConnection newPermissionedConnection = new PermissionedConnection(feedConnectionKey, origConnectionKey);
                    // The copy is published before the new entry is added. That is still
                    // consistent because readers are blocked until the write lock is released.
                    Dictionary<InternalFeedConnectionKey, PermissionedConnection> clone =
                        new Dictionary<InternalFeedConnectionKey, PermissionedConnection>(this.m_PermissionedConnections);
                    this.m_PermissionedConnections = clone;
                    clone[feedConnectionKey] = newPermissionedConnection;
                }
            }
            finally
            {
                m_PermissionedConnectionsLock.ExitWriteLock();
            }
        }



        internal event EventHandler<PermissionedConnectionsAddedEventArgs> PermissionedConnectionsAdded_handlers;
        /// <summary>
        /// Same per-subscriber pattern; addPermissionedConnection raises it with the connections it
        /// stored.
        /// </summary>
        internal void raise_PermissionedConnectionsAdded(
            Object sender, PermissionedConnectionsAddedEventArgs args)
        {
            EventHandler<PermissionedConnectionsAddedEventArgs> event_handler = PermissionedConnectionsAdded_handlers;
            if (event_handler != null)
            {
                if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
                {
                    event_handler(sender, args);
                }
                else
                {
                    foreach (EventHandler<PermissionedConnectionsAddedEventArgs> current_handler in
                        event_handler.GetInvocationList())
                    {
                        try
                        {
                            current_handler(sender, args);
                        }
                        catch (Exception ex)
                        {
                            if (ExceptionManager.ShouldRethrowException(null, ex))
                            {
                                Log._LogError_114096_exception_event_handler(ex);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entries are stored under their InternalFeedConnectionKey, overwriting any existing entry
        /// with the same key, and each one is still reported as added. The event fires after the
        /// lock is released and is skipped for empty input, although the dictionary is still copied
        /// in that case.
        /// </summary>
        private void addPermissionedConnection(
            IEnumerable<PermissionedConnection> connection)
        {
            List<PermissionedConnection> addedConnections = new List<PermissionedConnection>();
            m_PermissionedConnectionsLock.EnterWriteLock();
            try
            {
                m_PermissionedConnections = new Dictionary<InternalFeedConnectionKey, PermissionedConnection>(m_PermissionedConnections);

                foreach (PermissionedConnection singleConnection in connection)
                {
                    InternalFeedConnectionKey origConnection = singleConnection.InternalFeedConnectionKey;
                    m_PermissionedConnections[origConnection] = singleConnection;
                    addedConnections.Add(singleConnection);
                }
            }
            finally
            {
                m_PermissionedConnectionsLock.ExitWriteLock();
            }

            if (addedConnections.Count > 0)
            {
                raise_PermissionedConnectionsAdded(this, new PermissionedConnectionsAddedEventArgs(addedConnections));
            }
        }

        /// <summary>
        /// A single connection is wrapped in an array, so it follows the same store-and-raise path
        /// as a batch.
        /// </summary>
        private void addPermissionedConnection(
            PermissionedConnection connection)
        { this.addPermissionedConnection(new PermissionedConnection[] { connection }); }
    }
}

namespace LanvoVan
{
    internal unsafe partial class NativeResourceHolder : IDisposable
    {
        #region Unmanaged Fields
        /// <summary>
        /// A null value marks the holder as disposed, and throwIfDisposed checks for it.
        /// </summary>
        NativeSmartPointer* m_pNativeSmart;
        #endregion

        #region Plumbing

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The explicit path releases the smart pointer through baol and then delete, and
            // clears the field so a second Dispose does nothing. The finalizer path calls
            // FinalizeNative instead.
            if (disposing)
            {
                NativeSmartPointer* pNativeSmart = m_pNativeSmart;
                if (pNativeSmart != null)
                {
                    Module1.baol(pNativeSmart);
                    Module1.delete(pNativeSmart);
                }
                m_pNativeSmart = null;
            }
            else
            {
                FinalizeNative();
            }
        }

        #endregion

        #region Utility Members

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after the explicit release, so the object is not later
            // finalized with Dispose(false).
            GC.SuppressFinalize(this);
        }

        private void throwIfDisposed()
        {
            if (m_pNativeSmart == null)
            {
                // A null smart pointer means Dispose(true) already ran, so any member calling this
                // fails with ObjectDisposedException.
                throw new ObjectDisposedException(String.Empty);
            }
        }
        #endregion
    }
}
