// A stand-in for tt_log, the native logging library that LanvoVan.Logging.TTLogger wraps; written for this project.
// Each logger has a severity threshold and writes its lines to the file it was initialized with,
// and to the console once console logging is switched on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public static unsafe class tt_log
{
    /// <summary>Lower values are more severe; a line passes when its severity is at or below the threshold.</summary>
    public enum LogSeverity { Error = 1, Warning = 2, Info = 3, Fine = 4, Debug = 5 }

    public struct Logger
    {
        public int Id;
        public LogSeverity Threshold;
    }

    private class Output
    {
        public TextWriter Writer;
        public string ProcessName;
    }

    private static readonly object s_lock = new object();
    private static readonly Dictionary<int, Output> s_outputs = new Dictionary<int, Output>();
    private static int s_lastId;
    private static bool s_toConsole;
    private static Logger* s_standardLogger;

    public static Logger* CreateLogger(LogSeverity threshold)
    {
        Logger* logger = (Logger*)Marshal.AllocHGlobal(sizeof(Logger));
        lock (s_lock)
        {
            logger->Id = ++s_lastId;
        }
        logger->Threshold = threshold;
        return logger;
    }

    public static void DeleteLogger(Logger* logger)
    {
        lock (s_lock)
        {
            Output output;
            if (s_outputs.TryGetValue(logger->Id, out output))
            {
                if (output.Writer != null)
                    output.Writer.Dispose();
                s_outputs.Remove(logger->Id);
            }
        }
        Marshal.FreeHGlobal((IntPtr)logger);
    }

    /// <summary>The process-wide logger, created on first use at Info.</summary>
    public static Logger* GetStandardLogger()
    {
        lock (s_lock)
        {
            if (s_standardLogger == null)
                s_standardLogger = CreateLogger(LogSeverity.Info);
            return s_standardLogger;
        }
    }

    public static LogSeverity GetSeverity(Logger* logger)
    {
        return logger->Threshold;
    }

    public static void SetSeverityThreshold(Logger* logger, LogSeverity threshold)
    {
        logger->Threshold = threshold;
    }

    /// <summary>
    /// Opens dir\file for the logger. A dated log gets _yyyyMMdd before the extension; mode "a" appends,
    /// any other mode starts the file anew. With several writers the file is opened shared.
    /// </summary>
    public static void InitializeLogger(Logger* logger, string dir, string file, string processName, string mode, bool isDated, bool supportMultipleWriters)
    {
        if (isDated)
            file = Path.GetFileNameWithoutExtension(file) + DateTime.Now.ToString("_yyyyMMdd") + Path.GetExtension(file);
        Directory.CreateDirectory(dir);
        FileStream stream = new FileStream(Path.Combine(dir, file), mode != null && mode.StartsWith("a") ? FileMode.Append : FileMode.Create,
            FileAccess.Write, supportMultipleWriters ? FileShare.ReadWrite : FileShare.Read);
        StreamWriter writer = new StreamWriter(stream);
        writer.AutoFlush = true;
        lock (s_lock)
        {
            Output old;
            if (s_outputs.TryGetValue(logger->Id, out old) && old.Writer != null)
                old.Writer.Dispose();
            s_outputs[logger->Id] = new Output { Writer = writer, ProcessName = processName };
        }
    }

    public static void SetLogToConsole(bool toConsole)
    {
        s_toConsole = toConsole;
    }

    /// <summary>Writes one line: time, process, severity, id and message.</summary>
    public static void WriteLog(Logger* logger, int logId, LogSeverity severity, string message)
    {
        if (severity > logger->Threshold)
            return;
        lock (s_lock)
        {
            Output output;
            s_outputs.TryGetValue(logger->Id, out output);
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} | {1} | {2} | {3} | {4}", DateTime.Now,
                output != null ? output.ProcessName : "", severity, logId, message);
            if (output != null && output.Writer != null)
                output.Writer.WriteLine(line);
            if (s_toConsole)
                Console.WriteLine(line);
        }
    }
}
