/*
 * Brings the API up and tears it down through the contract handler monitoring event queue, so both
 * run on that queue's thread. Initialize and Shutdown each check whether the caller is already on
 * that thread; if not, they wrap the work in a DynamicRunnable and post it there. The contract
 * finder, order fill and autospreader parts each have an event queue with a Dispatcher, and each
 * one's teardown runs on its own dispatcher through Invoke. Shutdown stops these parts in a fixed
 * order and leaves the contract handler, core and timer until after the services that use them.
 */
using System;
using System.Runtime.InteropServices;
using LanvoVan.JALVOZO.Autospreader;
using System.Threading;
using LanvoVan.JALVOZO.Tradebook;
using LanvoVan.JALVOZO.LiquidityProvision;
namespace LanvoVan.JALVOZO
{
    public partial class CommonInitializer
    {
        private Guid m_applicationId;
        private JALVOZOOptions m_options;
        private Dispatcher m_ContractHandlerMonitoringDispatcher;
        private unsafe NativeContracts.EventQueue* m_pContractHandlerMonitoringEventQueue;
        private unsafe NativeContracts.EventQueue* m_pContractFinderEventQueue;
        private Dispatcher m_ContractFinderDispatcher;
        private Thread m_ContractFinderThread;
        private unsafe NativeContracts.EventQueue* m_pOrderFillEventQueue;
        private Dispatcher m_OrderFillDispatcher;
        private Thread m_OrderFillThread;
        private unsafe NativeContracts.EventQueue* m_pAutospreaderAPIEventQueue;
        private Dispatcher m_AutospreaderAPIDispatcher;
        private Thread m_AutospreaderAPIThread;
        private unsafe CustomerDefaultsProviderInterface* m_pCustomerDefaultProvider;
        private unsafe RalviVoBridge* m_pRalviVoBridge;
        private unsafe AutospreaderAPIContext* m_asAPIContext;
        private Dispatcher m_XTMonitorDispatcher;
        /// <summary>
        /// When false, Shutdown skips all subsystem teardown and only disposes the monitoring
        /// dispatcher and destroys its queue.
        /// </summary>
        private bool m_initializeDependencies;
        private bool m_weInitializedAutospreaderEngine;
        private bool m_supportStrategyEngine;
        private JALVOZO m_jalvoZo;
        private unsafe OrderFeedHandling.IAuditTrail* m_pAuditTrail;
        private unsafe strategyengine_ns.StrategyEngineFacade* m_pStrategyEngineFacade;

        #region Initialization


        /// <summary>
        /// Try to Initialize all the resources needed for the api.
        /// </summary>
        public unsafe ApiCreationException Initialize()
        {
            ApiCreationException error;
            // On the monitoring thread, init runs inline instead of being posted to the queue it
            // is already running on.
            if (NativeContracts.EventQueue.isCurrentThread(m_pContractHandlerMonitoringEventQueue))
                error = init();
            else
            {
                Log._LogInfo_114014_InitComponentBegin("TT API");

                DynamicRunnable d = new DynamicRunnable((Func<ApiCreationException>)init);
                // init runs on the monitoring thread. Its ApiCreationException, or null on
                // success, is read back from d.Result once addEvent returns.
                NativeContracts.EventQueue.addEvent(m_pContractHandlerMonitoringEventQueue, d.CreateWrapper(), 0, true);
                error = (ApiCreationException)d.Result;
            }

            // The end message is logged whether or not init failed; a null error means success.
            if (error != null)
                Log._LogError_114016_InitComponentFail("TT API", error.Message);
            Log._LogInfo_114015_InitComponentEnd("TT API");

            return error;
        }      

        /// <summary>
        /// Shut down all of the active resources.
        /// </summary>
        public unsafe void Shutdown()
        {
            // Shutdown uses the same thread check as Initialize: the teardown itself only runs on
            // the monitoring queue's thread.
            if (NativeContracts.EventQueue.isCurrentThread(m_pContractHandlerMonitoringEventQueue))
            {
                if (m_initializeDependencies)
                {
                    // Queued native events are cleared and stopped before any subsystem is taken
                    // down.
                    NativeContracts.EventQueue.clearAndStop();


                    // The autospreader, contract finder and order feed are stopped first, then the
                    // contract handler they depend on.
                    shutdownAutospreaderAPI();
                    stopContractFinder();
                    shutdownOrderFeed();
                    //We need to shutdown the Contract handler after all our other services
                    //are shutdown so we can make sure nothing is using it when its destroyed.
                    //For example: When destroying a tradebook it expects the contract handler to be usable.
                    Log._LogInfo_114017_ShutdownComponentBegin("Contract Handler");
                    shutdown();
                    Log._LogInfo_114018_ShutdownComponentEnd("Contract Handler");

                    // The XT monitor is stopped only in FollowXT login mode, and only if it is
                    // running.
                    if (m_jalvoZo.LoginMode == JALVOZO.LoginModeType.FollowXT)
                    {
                        if (isXTMonitorRunning())
                        {
                            stopXTMonitor();
                        }
                    }

                    // Core teardown follows the contract handler; shutdownCore lists its steps.
                    shutdownCore();

                    // Cleared after the contract finder is stopped; startContractFinder sets it
                    // again from the threads manager.
                    m_pContractFinderEventQueue = null;

                    Log._LogInfo_114017_ShutdownComponentBegin("Timer");
                    TimerFacade.shutdown();
                    Log._LogInfo_114018_ShutdownComponentEnd("Timer");
                }
                // Runs even when dependencies were not initialized. The monitoring queue is
                // destroyed last, from its own thread.
                if (m_ContractHandlerMonitoringDispatcher != null)
                    m_ContractHandlerMonitoringDispatcher.Dispose();
                NativeContracts.EventQueue.destroy(m_pContractHandlerMonitoringEventQueue);
                m_pContractHandlerMonitoringEventQueue = null;
                Log._LogInfo_114018_ShutdownComponentEnd("TT API");

            }
            else
            {
                Log._LogInfo_114017_ShutdownComponentBegin("TT API");
                // Off the monitoring thread, Shutdown posts itself onto that queue, and that
                // nested call writes the matching end log line.
                DynamicRunnable d = new DynamicRunnable((Action)Shutdown);
                NativeContracts.EventQueue.addEvent(m_pContractHandlerMonitoringEventQueue, d.CreateWrapper(), 0, true);
            }
        }

        public void LogOff()
        {

            Log._LogInfo_114011_ForcedLogOff();
            // Only core components are finalized; the contract handler, contract finder, order
            // feed and autospreader are not touched here.
            shutdownCore();
            
        }


        #endregion Initialization
        #region Public Properties

        private bool IsUniversalLogin
        {
            get
            {
                return m_jalvoZo.LoginMode == JALVOZO.LoginModeType.UniversalLogin;
            }
        }

        private bool IsXTLogin
        {
            get
            {
                return m_jalvoZo.LoginMode == JALVOZO.LoginModeType.FollowXT;
            }
        }


        public bool EnableImplieds
        {
            get { return m_options.EnableImplieds; }
        }

        public bool EnableInstrumentation
        {
            get
            {
                return m_options.EnableInstrumentation;
            }
        }

         /// <summary>
        /// [DO NOT USE] Get the Dispatcher associated with the contract handler monitoring thread.
        /// </summary>
        public Dispatcher ContractHandlerMonitoringDispatcher
        {
            get { return m_ContractHandlerMonitoringDispatcher; }
        }

        /// <summary>
        /// [DO NOT USE] Get the Dispatcher associated with the contract handler contract finder facade's event queue.
        /// </summary>
        public Dispatcher ContractFinderDispatcher
        {
            get { return m_ContractFinderDispatcher; }
        }
        /// <summary>
        /// [DO NOT USE] Get the Dispatcher associated with the order fill facade's event queue.
        /// </summary>
        public Dispatcher OrderFillDispatcher
        {
            get { return m_OrderFillDispatcher; }
        }
        /// <summary>
        /// [DO NOT USE] Get the Dispatcher associated with the autospreader API's event queue.
        /// </summary>
        public Dispatcher AutospreaderAPIDispatcher
        {
            get { return m_AutospreaderAPIDispatcher; }
        }

        public Dispatcher XTMonitorDispatcher
        {
            get { return m_XTMonitorDispatcher; }
        }
        /// <summary>
        /// [DO NOT USE] Get the instance id of the autospreader API
        /// </summary>
        public Guid ApplicationId
        {
            get { return m_applicationId; }
        }
        /// <summary>
        /// [DO NOT USE] Get a pointer to the Autospreader's TTServiceBridge.
        /// </summary>
        public unsafe RalviVoBridge* RalviVoBridge
        {
            get { return m_pRalviVoBridge; }
        }

        public unsafe CustomerDefaultsProviderInterface* CustomerDefaultsProvider
        {
            get { return m_pCustomerDefaultProvider; }
        }

        #endregion Public Properties
        #region Dispatchers

        protected void shutdownCore()
        {
            Log._LogInfo_114017_ShutdownComponentBegin("CoreAPI");
                // Finalization runs in this order: loggers, core, XT config, DradaTia, then login
                // base.
                finalizeLoggers();
                finalizeCore();
                finalizeXTConfig();
                finalizeDradaTia();
                finalizeLoginBase();
            Log._LogInfo_114018_ShutdownComponentEnd("CoreAPI");
        }

        protected void shutdownContractHandler()
        {
            Log._LogInfo_114017_ShutdownComponentBegin("Contract Handler");
            shutdown();
            Log._LogInfo_114018_ShutdownComponentEnd("Contract Handler");
        }

        #endregion Dispatchers
        #region ContractFinder

        protected unsafe ApiCreationException wrapContractFinderQueue()
        {
            ApiCreationException error = null;
            // Binds a Dispatcher to the contract finder event queue owned by the API threads
            // manager; on success the method returns null.
            try { m_ContractFinderDispatcher = Dispatcher.AttachInternalDispatcher(get_ContractFinderEventQueue(getApiThreadsManager())); }
            catch (ApiCreationException e)
            {
                // The failure is returned, not thrown: a new ApiCreationException is built from
                // the caught message with false as the second argument.
                error = new ApiCreationException(e.Message, false);
            }
            return error;
        }

        #endregion ContractFinder
        #region OrderFeed


        protected void shutdownOrderFeed()
        {
            Log._LogInfo_114017_ShutdownComponentBegin("Order Fill Handler");
            if (m_OrderFillDispatcher != null)
            {
                // Invoke runs orderFeed_Shutdown on the order fill dispatcher's thread. If no
                // dispatcher was created, only the log lines are written.
                m_OrderFillDispatcher.Invoke(orderFeed_Shutdown);
            }
            Log._LogInfo_114018_ShutdownComponentEnd("Order Fill Handler");
        }

        #endregion OrderFeed
        #region Autospreader

        #region ContractFinder Thread

        protected unsafe ApiCreationException startContractFinder()
        {
            Log._LogInfo_114014_InitComponentBegin("Contract Finder");
            
            // Pool threads are started before the contract finder queue is fetched and used.
            startPoolThreads();

            m_pContractFinderEventQueue = get_ContractFinderEventQueue(getApiThreadsManager());

            ApiCreationException error = null;
            DynamicRunnable d = new DynamicRunnable((Func<ApiCreationException>)startContractFinder_Init);
            // startContractFinder_Init runs on the contract finder queue, and its result comes
            // back through d.Result.
            NativeContracts.EventQueue.addEvent(m_pContractFinderEventQueue, d.CreateWrapper(), 0, true);
            error = (ApiCreationException)d.Result;

            if (error != null)
                Log._LogError_114016_InitComponentFail("Contract Finder", error.Message);
            Log._LogInfo_114015_InitComponentEnd("Contract Finder");

            return error;
        }

        protected void stopContractFinder()
        {
            Log._LogInfo_114017_ShutdownComponentBegin("Contract Finder");
            if (m_ContractFinderDispatcher != null)
                m_ContractFinderDispatcher.Invoke(stopContractFinder_Shutdown);
            Log._LogInfo_114018_ShutdownComponentEnd("Contract Finder");
        }

        protected void stopContractFinder_Shutdown()
        {
            // Runs on the contract finder dispatcher itself. It uninitializes the process
            // environment, then disposes that dispatcher and clears the field so later stops do
            // nothing.
            processenv_uninit();
            if (m_ContractFinderDispatcher != null) m_ContractFinderDispatcher.Dispose();
            m_ContractFinderDispatcher = null;            
        }

        #endregion ContractFinder Thread

        protected void shutdownAutospreaderAPI()
        {
            Log._LogInfo_114017_ShutdownComponentBegin("Autospreader");

            if (m_AutospreaderAPIDispatcher != null)
            {
                // The static flag is raised before the handler runs, and only when an autospreader
                // dispatcher exists.
                JALVOZO.IsAutospreaderEngineShutdown = true;
                m_AutospreaderAPIDispatcher.Invoke(shutdownAutospreaderAPI_handler);
            }
            Log._LogInfo_114018_ShutdownComponentEnd("Autospreader");
        }


        #endregion Autospreader

    }

		
    /// <summary>
    /// Derives from InvalidOperationException; the parameterless constructor supplies a default
    /// failure message.
    /// </summary>
    public class InitializationException : InvalidOperationException
	{
		public InitializationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public InitializationException(string message)
			: base(message)
		{
		}

		public InitializationException()
			: this("The API failed during initialization.")
		{
		}
	}
}
