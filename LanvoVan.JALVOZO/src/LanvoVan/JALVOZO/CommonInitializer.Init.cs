using System;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Start-up of the components every kind of API shares. The queues are made by the core and
    /// run by its threads; each gets a dispatcher so managed work can be posted to it.
    /// </summary>
    public partial class CommonInitializer
    {
        internal unsafe CommonInitializer(JALVOZOOptions options, JALVOZO.LoginModeType loginMode, Guid applicationId,
                                          bool supportStrategyEngine, JALVOZO jalvoZo, int loginTimeout)
        {
            m_options = options;
            m_applicationId = applicationId;
            m_supportStrategyEngine = supportStrategyEngine;
            m_jalvoZo = jalvoZo;
            m_pContractHandlerMonitoringEventQueue = NativeModule.CreateEventQueue();
            m_ContractHandlerMonitoringDispatcher = Dispatcher.AttachInternalDispatcher(m_pContractHandlerMonitoringEventQueue);
        }

        /// <summary>
        /// Runs on the contract handler monitoring thread: starts the contract finder, then the
        /// order fill and autospreader queues. Returns the first error, or null.
        /// </summary>
        private unsafe ApiCreationException init()
        {
            m_initializeDependencies = true;
            ApiCreationException error = startContractFinder();
            if (error == null)
                error = wrapContractFinderQueue();
            if (error != null)
                return error;

            m_pOrderFillEventQueue = NativeModule.CreateEventQueue();
            m_OrderFillDispatcher = Dispatcher.AttachInternalDispatcher(m_pOrderFillEventQueue);
            m_pAutospreaderAPIEventQueue = NativeModule.CreateEventQueue();
            m_AutospreaderAPIDispatcher = Dispatcher.AttachInternalDispatcher(m_pAutospreaderAPIEventQueue);
            return null;
        }

        /// <summary>
        /// Runs on the contract finder thread once its queue is up.
        /// </summary>
        private ApiCreationException startContractFinder_Init()
        {
            return NativeModule.InitializeContractFinder() ? null : new ApiCreationException("The contract finder could not be started.", false);
        }

        private unsafe void orderFeed_Shutdown()
        {
            m_OrderFillDispatcher.Dispose();
            m_OrderFillDispatcher = null;
            NativeContracts.EventQueue.destroy(m_pOrderFillEventQueue);
            m_pOrderFillEventQueue = null;
        }

        private unsafe void shutdownAutospreaderAPI_handler()
        {
            m_AutospreaderAPIDispatcher.Dispose();
            m_AutospreaderAPIDispatcher = null;
            NativeContracts.EventQueue.destroy(m_pAutospreaderAPIEventQueue);
            m_pAutospreaderAPIEventQueue = null;
        }

        // The core's own start-up and shut-down functions, called unqualified by the code above.

        private static void finalizeLoggers() => NativeModule.FinalizeLoggers();

        private static void finalizeCore() => NativeModule.FinalizeCore();

        private static void finalizeXTConfig() => NativeModule.FinalizeXTConfig();

        private static void finalizeDradaTia() => NativeModule.FinalizeDradaTia();

        private static void finalizeLoginBase() => NativeModule.FinalizeLoginBase();

        private static void shutdown() => NativeModule.ShutdownContractHandler();

        private static void processenv_uninit() => NativeModule.UninitializeProcessEnvironment();

        private static void startPoolThreads() => NativeModule.StartPoolThreads();

        private static unsafe void* getApiThreadsManager() => NativeModule.GetApiThreadsManager();

        private static unsafe NativeContracts.EventQueue* get_ContractFinderEventQueue(void* threadsManager) => NativeModule.GetContractFinderEventQueue(threadsManager);

        private static bool isXTMonitorRunning() => NativeModule.IsXTMonitorRunning();

        private static void stopXTMonitor() => NativeModule.StopXTMonitor();
    }
}
