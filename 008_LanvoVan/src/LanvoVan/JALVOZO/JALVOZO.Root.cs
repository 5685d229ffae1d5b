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

        internal virtual Session Session => null;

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
    }

    public partial class JALVOZOOptions
    {
        internal Guid ApplicationIdValue => m_applicationId;
    }
}
