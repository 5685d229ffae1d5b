/*
 * Adapts System.Diagnostics tracing to TTLogger. Plain Write and WriteLine text goes to the shared
 * custom log with id 0 and Info severity. TraceEvent calls keep their event id, and their trace
 * event type is mapped onto a Severity before being written to TTLogger.CustomLog.
 */
using System.Diagnostics;

namespace LanvoVan.Logging
{
    public class TTLogTraceListener : TraceListener
    {
        public TTLogTraceListener()
            : base("TTLogTraceListener")
        {
        }


        public void LogToConsole()
        {
            TTLogger.LogToConsole();
        }


        /// <summary>
        /// Partial writes are not buffered, so each Write becomes its own complete log entry.
        /// </summary>
        public override void Write(string message)
        {
            this.WriteLine(message);
        }


        public override void WriteLine(string message)
        {
            TTLogger.WriteToCustomLog(0, Severity.Info, message);
        }


        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            // Reuses the formatting overload with null args, so both overloads end in the same
            // WriteLog call.
            this.TraceEvent(eventCache, source, eventType, id, message, null);
        }


        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            TTLogger.CustomLog.WriteLog(id, this.GetSeverity(eventType), format, args);
        }


        private Severity GetSeverity(TraceEventType eventType)
        {
            Severity severity = Severity.Info;

            // Critical collapses into Error and Verbose into Debug. Start, Stop, Suspend, Resume
            // and Transfer match no case and keep the Info default.
            switch (eventType)
            {
                case TraceEventType.Critical:
                case TraceEventType.Error:
                    severity = Severity.Error;
                    break;
                case TraceEventType.Warning:
                    severity = Severity.Warning;
                    break;
                case TraceEventType.Information:
                    severity = Severity.Info;
                    break;
                case TraceEventType.Verbose:
                    severity = Severity.Debug;
                    break;
            }

            return severity;
        }
    }
}
