using System;
using System.Threading;
using LanvoVan.Logging;

namespace LanvoVan.JALVOZO
{
    internal static partial class Log
    {
        /// <summary>
        /// The API writes to the process's standard log; Fine messages of every category pass
        /// until the categories are narrowed.
        /// </summary>
        static Log()
        {
            s_ttLogger = TTLogger.StandardLog;
            s_categories = LogCategory.All;
        }

        internal static void LogErrorExceptionEventHandler(Exception exception)
        {
            _LogError_114096_exception_event_handler(exception);
        }
    }

    internal partial class ExceptionManager
    {
        private const int EXCEPTION_CONTINUE_SEARCH = 0;
        private const int EXCEPTION_EXECUTE_HANDLER = 1;

        /// <summary>
        /// The filter the core calls for a native exception: the client is told through
        /// UnhandledNativeException, and a handled exception is not searched further.
        /// </summary>
        private static unsafe int NativeExceptionHandlerWrapper(_EXCEPTION_POINTERS* pExceptionInfo)
        {
            UnhandledNativeExceptionEventArgs args = new UnhandledNativeExceptionEventArgs(NativeModule.GetExceptionCode(pExceptionInfo));
            JALVOZO.RaiseUnhandledNativeException(args);
            return args.Handled ? EXCEPTION_EXECUTE_HANDLER : EXCEPTION_CONTINUE_SEARCH;
        }
    }

    public abstract partial class JALVOZO
    {
        internal static void RaiseUnhandledNativeException(UnhandledNativeExceptionEventArgs args)
        {
            EventHandler<UnhandledNativeExceptionEventArgs> handlers = UnhandledNativeException;
            if (handlers != null)
                handlers(null, args);
        }
    }

    public abstract partial class Dispatcher
    {
        private int m_threadId = -1;
        private XTConnector m_xtConnector;

        /// <summary>
        /// The managed id of the thread the dispatcher is attached to; -1 until it is attached.
        /// </summary>
        internal uint ThreadId => (uint)m_threadId;

        private void SetThread()
        {
            m_threadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// The dispatcher's link to the desktop trading program, made on first use.
        /// </summary>
        internal XTConnector XTConnector
        {
            get
            {
                if (m_xtConnector == null)
                    m_xtConnector = new XTConnector();
                return m_xtConnector;
            }
        }
    }

    /// <summary>
    /// A dispatcher thread's connection to the desktop trading program, held by the core.
    /// </summary>
    internal unsafe class XTConnector
    {
        private readonly void* m_pNativeConnector = NativeModule.CreateXTConnector();

        internal void* GetNativeXTConnector()
        {
            return m_pNativeConnector;
        }

        /// <summary>
        /// Writes a line to the program's audit trail; a negative result is a failure.
        /// </summary>
        internal int WriteAuditTrail(string severity, string message)
        {
            return NativeModule.WriteXTAuditTrail(m_pNativeConnector, severity, message);
        }
    }
}

namespace LanvoVan.JALVOZO.Internal
{
    internal partial class InternalSession
    {
        /// <summary>
        /// Releases what the session made for the core: the native copies of its strings.
        /// </summary>
        private void OnDispose()
        {
            m_marshal.Dispose();
        }
    }
}
