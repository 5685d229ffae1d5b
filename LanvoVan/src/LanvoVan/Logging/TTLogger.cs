/*
 * Wraps a native tt_log logger pointer for managed code and exposes two process-wide instances, a
 * standard log and a custom log, through static accessors. An instance either creates and owns its
 * native logger or wraps an existing pointer, and the ownership flag decides whether disposal
 * deletes it. Severity is converted between the managed and native enums by numeric cast, so both
 * enums must share values. The static write helpers pass null args to the four-argument WriteLog
 * on the chosen shared instance.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;

namespace LanvoVan.Logging
{
    public unsafe partial class TTLogger : IDisposable
    {
        public TTLogger(string dir, string file, string processName, string mode, bool isDated, bool supportMultipleWriters)
        {
            // Ownership is claimed before Initialize runs. If Initialize throws, the just-created
            // native logger is deleted here and the exception is rethrown, so no native logger is
            // left behind. If CreateLogger itself throws, m_pLogger is still null and nothing is
            // deleted.
            try
            {
                // Create a new tt_log.Logger object.
                this.m_pLogger = tt_log.CreateLogger(tt_log.LogSeverity.Info);

                this.m_bOwnsLogger = true;
                this.Initialize(dir, file, processName, mode, isDated, supportMultipleWriters);
            }
            catch (Exception)
            {
                // delete the m_pLogger if exception is raised
                if (m_pLogger != null)
                {
                    tt_log.DeleteLogger(m_pLogger);
                }

                throw;
            }
        }


        public TTLogger(System.IntPtr pTTLog_Logger, bool ownsLogger)
        {
            // A zero IntPtr is rejected. With ownsLogger false this wrapper never deletes the
            // pointer, so the caller keeps control of its lifetime.
            void* pv = pTTLog_Logger.ToPointer();
            if (pv == null)
            {
                throw new System.ArgumentNullException("pTTLog_Logger");
            }

            m_pLogger = (tt_log.Logger*)pv;
            m_bOwnsLogger = ownsLogger;
        }


        private void Safe()
        {
            if (m_bOwnsLogger)
            {
                // Release the unmanaged resource - the tt_log.Logger*
                tt_log.Logger* pTTLogger_v = m_pLogger;
                if (pTTLogger_v != null)
                {
                    tt_log.DeleteLogger(pTTLogger_v);

                    m_pLogger = null;
                }
            }
        }


        private void ReleaseOwnedLogger()
        {

            if (m_bOwnsLogger)
            {
                // Release the unmanaged resource - the tt_log.Logger*
                tt_log.Logger* pTTLogger_v = m_pLogger;
                if (pTTLogger_v != null)
                {
                    tt_log.DeleteLogger(pTTLogger_v);

                    m_pLogger = null;
                }
            }
        }


        public static void InitializeCustomLog(string dir, string file, string processName, string mode, bool isDated, bool supportMultipleWriters)
        {
            // Reconfigures the shared custom log instance in place rather than replacing it, so
            // references already taken from CustomLog still point at the same object.
            TTLogger.s_customLog.Initialize(dir, file, processName, mode, isDated, supportMultipleWriters);
        }


        public static TTLogger StandardLog
        {
            get
            {
                return s_standardLog;
            }
        }


        public static TTLogger CustomLog
        {
            get
            {
                return s_customLog;
            }
        }


        public static string TTLogFilesDirectory
        {
            get
            {
                return s_logfileDir;
            }
        }

        public static string LineEnding
        {
            get
            {
                return s_lineEnding;
            }
        }


        public static void WriteToStandardLog(int logId, Severity severity, string message)
        {
            TTLogger.s_standardLog.WriteLog(logId, severity, message, null);
        }


        public static void WriteToCustomLog(int logId, Severity severity, string message)
        {
            TTLogger.s_customLog.WriteLog(logId, severity, message, null);
        }


        public void WriteLog(int logId, Severity severity, string message)
        {
            this.WriteLog(logId, severity, message, null);
        }


        public Severity Severity
        {
            get
            {
                return (Severity)tt_log.GetSeverity(this.m_pLogger);
            }
            set
            {
                tt_log.SetSeverityThreshold(this.m_pLogger, (tt_log.LogSeverity)value);
            }
        }


        /// <summary>
        /// Checks to see if a log statement should be logged within the log.
        /// </summary>
        /// <param name="logStatementSeverity">The severity of the log statement</param>
        public bool ShouldLog(Severity logStatementSeverity)
        {
            // A statement passes when its numeric Severity value is less than or equal to the
            // logger's current threshold, so a statement exactly at the threshold is logged.
            return (logStatementSeverity <= (Severity)tt_log.GetSeverity(this.m_pLogger));
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool isDisposing)
        {
            // Both branches delete the native logger only when it is owned, and they null the
            // pointer afterwards. A second Dispose call therefore finds null and does nothing, and
            // a wrapper built with ownsLogger false leaves the pointer alive.
            if (isDisposing)
            {
                // This branch called only when explicitly called by the client
                {
                    if (m_bOwnsLogger)
                    {
                        // Release the unmanaged resource - the tt_log.Logger*
                        tt_log.Logger* pTTLogger_v = m_pLogger;
                        if (pTTLogger_v != null)
                        {
                            tt_log.DeleteLogger(pTTLogger_v);

                            m_pLogger = null;
                        }
                    }
                }
            }
            else
            {
                // This branch called only via finalization (done by GC), when the
                // client did not call Dispose().
                // Release the unmanaged resources anyway
                this.ReleaseOwnedLogger();
            }
        }


        public void Dispose()
        {
            Dispose(true);

            // Resources are already released, so the runtime is told not to run finalization for
            // this object.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// True when this instance created the native logger or was given ownership; only then do
        /// the release paths delete it.
        /// </summary>
        private bool m_bOwnsLogger;
        /// <summary>
        /// Native logger handle, set to null once deleted, which is what makes repeated release
        /// calls harmless.
        /// </summary>
        private tt_log.Logger* m_pLogger;
        static private bool s_logToConsole;
        static private object s_lock;
        /// <summary>
        /// Shared instances and settings that the static accessors return directly; their
        /// initializers are null.
        /// </summary>
        static private TTLogger s_standardLog = null;
        static private TTLogger s_customLog = null;
        static private string s_logfileDir = null;
        static private string s_lineEnding = null;
    }
}
