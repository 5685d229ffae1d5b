using System;

namespace LanvoVan.Logging
{
    public unsafe partial class TTLogger
    {
        /// <summary>
        /// The standard log is the process-wide native logger, which stays owned by the native side;
        /// the custom log is created here at Info and writes nowhere until InitializeCustomLog.
        /// </summary>
        static TTLogger()
        {
            s_lock = new object();
            s_lineEnding = Environment.NewLine;
            s_standardLog = new TTLogger(new IntPtr(tt_log.GetStandardLogger()), false);
            s_customLog = new TTLogger(new IntPtr(tt_log.CreateLogger(tt_log.LogSeverity.Info)), true);
        }


        public void Initialize(string dir, string file, string processName, string mode, bool isDated, bool supportMultipleWriters)
        {
            lock (s_lock)
            {
                tt_log.InitializeLogger(this.m_pLogger, dir, file, processName, mode, isDated, supportMultipleWriters);
                s_logfileDir = dir;
            }
        }


        public static void LogToConsole()
        {
            lock (s_lock)
            {
                s_logToConsole = true;
                tt_log.SetLogToConsole(s_logToConsole);
            }
        }


        /// <summary>
        /// The message is a format when args holds any argument.
        /// </summary>
        public void WriteLog(int logId, Severity severity, string message, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                message = string.Format(message, args);
            }

            tt_log.WriteLog(this.m_pLogger, logId, (tt_log.LogSeverity)severity, message);
        }
    }
}
