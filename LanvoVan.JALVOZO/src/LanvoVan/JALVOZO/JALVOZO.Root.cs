using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// The root of the API: XTraderModeJALVOZO, UniversalLoginJALVOZO and InternalTTAPI derive from
    /// it. It holds the options, the common initializer, the default dispatcher and the session.
    /// </summary>
    public abstract unsafe partial class JALVOZO : IDisposable
    {
        /// <summary>
        /// How the API logs in: following the running desktop trading program or by its own universal login.
        /// </summary>
        internal enum LoginModeType
        {
            None,
            FollowXT,
            UniversalLogin,
        }

        private readonly JALVOZOOptions m_options;
        private readonly ApiInitializeHandler m_initializeCallback;
        internal CommonInitializer m_commonInitializer;
        internal Dispatcher m_DefaultDispatcher;
        internal readonly ReaderWriterLockSlim m_sessionLock = new ReaderWriterLockSlim();
        private bool m_isShutdown;

        /// <summary>
        /// Raised on the default dispatcher once the API has shut down.
        /// </summary>
        public static event EventHandler ShutdownCompleted;

        internal JALVOZO(JALVOZOOptions options, ApiInitializeHandler callback)
        {
            m_options = options;
            m_initializeCallback = callback;
        }

        internal JALVOZOOptions Options => m_options;

        internal Guid ApplicationId => m_options.ApplicationIdValue;

        internal abstract LoginModeType LoginMode { get; }

        internal abstract Session createSession(Dispatcher dispatcher);

        public virtual Session Session => null;

        internal virtual string UserName { get; set; }

        internal virtual Dispatcher DefaultDispatcher => m_DefaultDispatcher;

        internal abstract Dispatcher OrderFillDispatcher { get; }

        internal abstract Dispatcher ContractFinderDispatcher { get; }

        internal abstract Dispatcher AutospreaderAPIDispatcher { get; }

        internal abstract Autospreader.RalviVoBridge* RalviVoBridge { get; }

        internal abstract Autospreader.CustomerDefaultsProviderInterface* CustomerDefaultsProvider { get; }

        internal virtual CustomerDefaults.CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, string customer, int exchangeId, ushort brokerId, int gmid)
        {
            return this.Session.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId, gmid);
        }

        internal virtual CustomerDefaults.CustomerDefaultEntry FindCustomerDefaults(InstrumentKey instrumentKey, string customer, int exchangeId, ushort brokerId)
        {
            return this.Session.FindCustomerDefaults(instrumentKey, customer, exchangeId, brokerId);
        }

        internal virtual CustomerDefaults.OrderDefaultEntry FindOrderDefaults(InstrumentKey instrumentKey, string templateName, int exchangeId)
        {
            return this.Session.FindOrderDefaults(instrumentKey, templateName, exchangeId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal virtual bool HasCustomerCriteriaData()
        {
            return this.Session.HasCustomerCriteriaData();
        }

        internal virtual void OnSOLMEDEXHubGatewayListChanged()
        {
        }

        internal virtual void OnSOLMEDEXHubCustomerDefaultsChanged(ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> cd)
        {
        }

        /// <summary>
        /// Initializes what every kind of API shares once its own components are up; returns the
        /// error, or null on success.
        /// </summary>
        internal virtual ApiCreationException initialize()
        {
            if (m_commonInitializer == null)
            {
                m_commonInitializer = new CommonInitializer(m_options, LoginMode, ApplicationId, false, this, 0);
                return m_commonInitializer.Initialize();
            }
            return null;
        }

        internal virtual void PreShutdown()
        {
        }

        internal virtual void PostShutdown()
        {
        }

        internal virtual void NotifyClientShutdownComplete()
        {
            FireShutdownCompleted();
        }

        /// <summary>
        /// Shuts the session and the common components down, then reports completion to the client.
        /// </summary>
        internal virtual void ShutdownApi([MarshalAs(UnmanagedType.U1)] bool waitForCompletion)
        {
            if (m_isShutdown)
                return;
            m_isShutdown = true;
            PreShutdown();
            Session session = this.Session;
            if (session != null)
                session.Dispose();
            if (m_commonInitializer != null)
                m_commonInitializer.Shutdown();
            PostShutdown();
            NotifyClientShutdownComplete();
        }

        /// <summary>
        /// Shuts the API down; ShutdownCompleted follows on the default dispatcher.
        /// </summary>
        public void Shutdown()
        {
            ShutdownApi(false);
        }

        internal static void FireShutdownCompleted()
        {
            EventHandler handlers = ShutdownCompleted;
            if (handlers != null)
                handlers(null, EventArgs.Empty);
        }

        public void Dispose()
        {
            ShutdownApi(true);
            GC.SuppressFinalize(this);
        }

        #region Exceptions raised to the client

        /// <summary>
        /// Raised for an exception a client callback threw; a handler that sets Handled keeps the API running.
        /// </summary>
        public static event EventHandler<UnhandledManagedExceptionEventArgs> UnhandledManagedException;

        public static event EventHandler<UnhandledNativeExceptionEventArgs> UnhandledNativeException;

        /// <summary>
        /// An exception is rethrown unless a handler of UnhandledManagedException marks it handled.
        /// </summary>
        internal static bool ShouldRethrowException(Session session, Exception exception)
        {
            EventHandler<UnhandledManagedExceptionEventArgs> handlers = UnhandledManagedException;
            if (handlers == null)
                return true;
            UnhandledManagedExceptionEventArgs args = new UnhandledManagedExceptionEventArgs(session, exception);
            handlers(null, args);
            return !args.Handled;
        }

        #endregion

        #region Shared components

        internal static bool IsAutospreaderEngineShutdown;

        private GatewayStatusTracker m_gatewayStatusTracker;
        private AutospreaderInstrumentCache m_autospreaderInstrumentCache;
        private PriceFeedInstrumentCache m_priceFeedInstrumentCache;
        internal SolmeDexHub m_SOLMEDEXHubAPI;
        internal unsafe void* m_pGatewayUserConfig;

        /// <summary>
        /// Initializes the API; returns the error, or null on success.
        /// </summary>
        internal ApiCreationException Initialize()
        {
            return initialize();
        }

        internal GatewayStatusTracker GatewayStatusTracker
        {
            get
            {
                if (m_gatewayStatusTracker == null)
                    m_gatewayStatusTracker = new GatewayStatusTracker(this);
                return m_gatewayStatusTracker;
            }
        }

        internal AutospreaderInstrumentCache AutospreaderInstrumentCache => m_autospreaderInstrumentCache;

        internal PriceFeedInstrumentCache PriceFeedInstrumentCache => m_priceFeedInstrumentCache ?? (m_priceFeedInstrumentCache = new PriceFeedInstrumentCache(this));

        /// <summary>
        /// The hub of the universal login; null when the API does not log in through it.
        /// </summary>
        internal SolmeDexHub SOLMEDEXHubAPI => m_SOLMEDEXHubAPI;

        internal unsafe OrderFeedHandling.IOrderFeed* OrderFeed => NativeModule.GetOrderFeed();

        /// <summary>
        /// Starts the local autospreader engine's instrument cache on the autospreader dispatcher.
        /// </summary>
        internal void StartAutospreaderManager()
        {
            if (m_autospreaderInstrumentCache == null)
                m_autospreaderInstrumentCache = new AutospreaderInstrumentCache(this);
        }

        /// <summary>
        /// Shuts down what every kind of API shares: the gateway tracker and the instrument caches.
        /// </summary>
        internal void ShutdownCommon()
        {
            if (m_gatewayStatusTracker != null)
            {
                m_gatewayStatusTracker.Dispose();
                m_gatewayStatusTracker = null;
            }
            if (m_autospreaderInstrumentCache != null)
            {
                m_autospreaderInstrumentCache.Dispose();
                m_autospreaderInstrumentCache = null;
            }
            if (m_priceFeedInstrumentCache != null)
            {
                m_priceFeedInstrumentCache.Dispose();
                m_priceFeedInstrumentCache = null;
            }
        }

        #endregion

        #region Trading permissions and connection keys of the logged-in user

        private readonly object m_avoidCrossingLock = new object();
        private AvoidCrossing m_avoidCrossing;

        /// <summary>
        /// The core here keeps no per-broker avoid crossing: the user is never multi-broker.
        /// </summary>
        internal bool IsMultiBroker => false;

        internal AvoidCrossing AvoidCrossing
        {
            get { lock (m_avoidCrossingLock) return m_avoidCrossing; }
            set { lock (m_avoidCrossingLock) m_avoidCrossing = value; }
        }

        internal System.Collections.Generic.Dictionary<BrokerKey, AvoidCrossing> GetAvoidCrossing()
        {
            return new System.Collections.Generic.Dictionary<BrokerKey, AvoidCrossing>();
        }

        internal bool GetAvoidCrossingByBroker(int brokerId, ref AvoidCrossing avoidCrossing)
        {
            return false;
        }

        /// <summary>
        /// A broker may be used unless the hub says the user may not use the API through it.
        /// </summary>
        internal bool IsBrokerAllowedToUseTTAPI(int brokerId)
        {
            SolmeDexHub hub = m_SOLMEDEXHubAPI;
            return hub == null || hub.IsBrokerAllowed(brokerId);
        }

        internal bool IsUserAllowedToTrade(string userName)
        {
            SolmeDexHub hub = m_SOLMEDEXHubAPI;
            return hub == null || !hub.IsUserForceLogOff();
        }

        internal bool IsUserAllowedToPublishSOD(string riskAccount, out string errorMessage)
        {
            return IsUserAllowed(riskAccount, out errorMessage);
        }

        internal bool IsUserAllowedToManualFill(string riskAccount, out string errorMessage)
        {
            return IsUserAllowed(riskAccount, out errorMessage);
        }

        private bool IsUserAllowed(string riskAccount, out string errorMessage)
        {
            errorMessage = null;
            SolmeDexHub hub = m_SOLMEDEXHubAPI;
            if (hub != null && hub.IsUserForceLogOff())
            {
                errorMessage = "User is not allowed to trade.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// The gateway of the machine the API runs on, and the keys of its local feeds.
        /// </summary>
        internal GatewayKey HostGatewayKey => new GatewayKey(NativeModule.GetHostGatewayId());

        internal FeedConnectionKey LocalConnectionKey => new FeedConnectionKey(HostGatewayKey);

        internal InternalFeedConnectionKey LocalInternalPriceFeedConnectionKey => new InternalFeedConnectionKey(LocalConnectionKey, GatewayFeed.Price);

        internal InternalFeedConnectionKey LocalInternalOrderFeedConnectionKey => new InternalFeedConnectionKey(LocalConnectionKey, GatewayFeed.Order);

        #endregion
    }

    public partial class JALVOZOOptions
    {
        internal Guid ApplicationIdValue => m_applicationId;
    }
}
