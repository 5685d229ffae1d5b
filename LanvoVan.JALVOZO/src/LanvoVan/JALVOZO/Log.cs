/*
 * Writes numbered diagnostic messages through one shared logger, with a pair of public methods for
 * each message id. Every pair carries a fixed id, severity, category and format string. The plain
 * "Do" method goes through TraceEvent or TraceEventExpandString. Those ask s_ttLogger whether the
 * severity is enabled and, for Fine messages only, also test the category against the s_categories
 * bit mask. The underscore method writes without any check, so callers are expected to have asked
 * ShouldLog first. The ExpandString variants also return the formatted text, and s_ttLogger must
 * hold a logger before any call or the call throws NullReferenceException.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using LanvoVan.Utils.Enums;
using LanvoVan.Utils;
using LanvoVan.Logging;

namespace LanvoVan.JALVOZO
{
    internal static partial class Log
    {
        /// <summary>
        /// Every write in this class goes to this logger, and every severity check asks it too. A
        /// null value makes every method except the two properties throw NullReferenceException.
        /// </summary>
        private static TTLogger s_ttLogger;
        /// <summary>
        /// Backing value returned unchanged by LogFileNameIdentifier.
        /// </summary>
        private static string s_logFileNameIdentifier;
        /// <summary>
        /// Bit mask of LogCategory flags that is tested only for Fine-severity messages. Info,
        /// Warning and Error messages ignore it. A value of None silences every Fine message, and
        /// All lets through any Fine message whose category is non-zero.
        /// </summary>
        private static LogCategory s_categories;
        private static BooleanSwitch s_GeneralSwitch;
        private static BooleanSwitch s_OrdersSwitch;
        private static BooleanSwitch s_FillsSwitch;
        private static BooleanSwitch s_PricesSwitch;

        #region Public interface

        /// <summary>
        /// Reads the logger type's static TTLogFilesDirectory on every access, so it reflects that
        /// value at the time of the call rather than caching it.
        /// </summary>
        public static string LogFilesDirectory { get { return TTLogger.TTLogFilesDirectory; } }
        /// <summary>
        /// Returns s_logFileNameIdentifier as it stands. It is null until something assigns the
        /// field.
        /// </summary>
        public static string LogFileNameIdentifier { get { return s_logFileNameIdentifier; } }

        /// <summary>
        /// Single-bit values let s_categories enable several categories at once. For example,
        /// Orders | Fills is 2 | 4 = 6. All is ~0, which is -1 with every bit set, so it overlaps
        /// every member. None is 0 and overlaps nothing.
        /// </summary>
        [Flags]
        public enum LogCategory { None = 0, All = ~0, General = 1, Orders = 2, Fills = 4, Prices = 8, }

        /// <summary>
        /// U1 marshals the returned bool as a one-byte value for native callers instead of the
        /// default four-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ShouldLog(Severity severity, LogCategory category)
        {
            // The severity threshold is decided by s_ttLogger. If it says no, the category is
            // never consulted.
            bool retVal = s_ttLogger.ShouldLog(severity);
            // Only Fine severity is filtered by category. Example: with s_categories = Orders |
            // Fills (6), a Fine Orders (2) message gives 6 & 2 = 2, which is non-zero, so it logs.
            // A Fine General (1) message gives 6 & 1 = 0, so it is dropped.
            if (retVal && (severity == Severity.Fine))
                retVal = ((s_categories & category) != 0);
            // This returns the same decision TraceEvent makes, so a caller that tests this first
            // can then use an underscore method without checking twice.
            return retVal;
        }

        /// <summary>
        /// Formats and writes only when the message passes the same two-step test as ShouldLog.
        /// When it fails, FormatLogMessage is never called, so a disabled message costs no
        /// formatting.
        /// </summary>
        private static void TraceEvent(int id, Severity severity, LogCategory category, string format, params object[] args)
        {
            // Asking the severity first means a disabled severity returns before the category mask
            // or the formatter is touched.
            bool doLog = s_ttLogger.ShouldLog(severity);
            if (doLog)
            {
                // Same rule as ShouldLog: Fine messages additionally need a category bit that is
                // set in s_categories, while other severities pass on the logger's answer alone.
                if (severity == Severity.Fine)
                    doLog = ((s_categories & category) != 0);

                if (doLog)
                {
                    // The category is handed to the formatter along with the format and arguments,
                    // so the formatter can include it in the text it builds.
                    string arg = Module1.FormatLogMessage(category, format, args);
                    // The text is already formatted here, so WriteLog receives it together with an
                    // empty argument array rather than the original args.
                    s_ttLogger.WriteLog(id, severity, arg, new object[0]);
                }
            }
        }

        /// <summary>
        /// Skips both checks and always formats and writes. Its output matches TraceEvent only if
        /// the caller has already had ShouldLog return true for the same severity and category.
        /// </summary>
        private static void TraceEvent_no_check(int id, Severity severity, LogCategory category, string format, params object[] args)
        {
            // Always formats, even when the logger would have discarded the message.
            string formatted = Module1.FormatLogMessage(category, format, args);
            s_ttLogger.WriteLog(id, severity, formatted, new object[0]);
        }

        /// <summary>
        /// Formats before checking because the formatted text is returned whether or not it is
        /// written.
        /// </summary>
        private static string TraceEventExpandString(int id, Severity severity, LogCategory category, string format, params object[] args)
        {
            // Computed first so retVal is available on every return path, including when both
            // checks fail.
            string retVal = Module1.FormatLogMessage(category, format, args);

            // The decision from here on mirrors TraceEvent, but it only controls the write, not
            // the returned value.
            bool doLog = s_ttLogger.ShouldLog(severity);
            if (doLog)
            {
                if (severity == Severity.Fine)
                    doLog = ((s_categories & category) != 0);

                if (doLog)
                {
                    s_ttLogger.WriteLog(id, severity, retVal, new object[0]);
                }
            }

            // The caller gets the same text whether the message was logged or filtered out.
            return retVal;
        }

        /// <summary>
        /// Always formats, writes and returns the text with no severity or category test. Callers
        /// that need filtering check ShouldLog first.
        /// </summary>
        private static string TraceEventExpandString_no_check(int id, Severity severity, LogCategory category, string format, params object[] args)
        {
            string retVal = Module1.FormatLogMessage(category, format, args);
            s_ttLogger.WriteLog(id, severity, retVal, new object[0]);
            return retVal;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Passes the raw format and arguments to the given logger without formatting them here and
        /// without any severity or category test. This differs from the other helpers, which
        /// pre-format through FormatLogMessage and always use s_ttLogger.
        /// </summary>
        private static void traceEventToLogger(TTLogger logger, int id, Severity severity, string format, params object[] args)
        {
            // Unlike the other helpers, the args array is forwarded as received rather than
            // replaced by an empty array.
            logger.WriteLog(id, severity, format, args);
        }

        // pass-throughs

        public static void _LogInfo_114000_LogSystemInitialized()
        {
            // Id 114000 at Info with no arguments: the format has no placeholders, so a fixed line
            // of '=' characters is written as a separator.
            TraceEvent_no_check(114000, Severity.Info, LogCategory.General, "=====================================================================");
        }
        /// <summary>
        /// Writes the same separator, but only if s_ttLogger accepts Info. Being Info, it never
        /// depends on s_categories.
        /// </summary>
        public static void DoLogInfo_114000_LogSystemInitialized()
        {
            TraceEvent(114000, Severity.Info, LogCategory.General, "=====================================================================");
        }

        /// <summary>
        /// Id 114001 at Info: version fills {0} and fileVersion fills {1}, in that order.
        /// </summary>
        public static void _LogInfo_114001_ApiVersion(string version, string fileVersion)
        {
            TraceEvent_no_check(114001, Severity.Info, LogCategory.General, "TT API version {0} (file version: {1})", version, fileVersion);
        }
        /// <summary>
        /// Info severity, so the General category plays no part in whether this is written.
        /// </summary>
        public static void DoLogInfo_114001_ApiVersion(string version, string fileVersion)
        {
            TraceEvent(114001, Severity.Info, LogCategory.General, "TT API version {0} (file version: {1})", version, fileVersion);
        }

        /// <summary>
        /// Id 114002 at Info: the int processId is boxed into the params array before it reaches
        /// the formatter.
        /// </summary>
        public static void _LogInfo_114002_ProcessInfo(string processName, int processId)
        {
            TraceEvent_no_check(114002, Severity.Info, LogCategory.General, "Process name: {0}, id: {1}", processName, processId);
        }
        public static void DoLogInfo_114002_ProcessInfo(string processName, int processId)
        {
            TraceEvent(114002, Severity.Info, LogCategory.General, "Process name: {0}, id: {1}", processName, processId);
        }

        /// <summary>
        /// Id 114003 at Info with the single placeholder {0} for pwd.
        /// </summary>
        public static void _LogInfo_114003_WorkingDir(string pwd)
        {
            TraceEvent_no_check(114003, Severity.Info, LogCategory.General, "Working directory: {0}", pwd);
        }
        public static void DoLogInfo_114003_WorkingDir(string pwd)
        {
            TraceEvent(114003, Severity.Info, LogCategory.General, "Working directory: {0}", pwd);
        }

        /// <summary>
        /// Id 114004 at Info. The managed id fills "m:" and the native id fills "n:", so swapping
        /// the arguments would mislabel them in the log.
        /// </summary>
        public static void _LogInfo_114004_WorkerDispatcherAttached(int managedThreadId, int nativeThreadId)
        {
            TraceEvent_no_check(114004, Severity.Info, LogCategory.General, "WorkerDispatcher attached. ThreadId(m: {0}, n: {1})", managedThreadId, nativeThreadId);
        }
        public static void DoLogInfo_114004_WorkerDispatcherAttached(int managedThreadId, int nativeThreadId)
        {
            TraceEvent(114004, Severity.Info, LogCategory.General, "WorkerDispatcher attached. ThreadId(m: {0}, n: {1})", managedThreadId, nativeThreadId);
        }

        /// <summary>
        /// Id 114005 uses the same two thread-id placeholders as 114004 at Info, so only the id and
        /// the leading word tell the two dispatcher kinds apart.
        /// </summary>
        public static void _LogInfo_114005_UIDispatcherAttached(int managedThreadId, int nativeThreadId)
        {
            TraceEvent_no_check(114005, Severity.Info, LogCategory.General, "UIDispatcher attached. ThreadId(m: {0}, n: {1})", managedThreadId, nativeThreadId);
        }
        public static void DoLogInfo_114005_UIDispatcherAttached(int managedThreadId, int nativeThreadId)
        {
            TraceEvent(114005, Severity.Info, LogCategory.General, "UIDispatcher attached. ThreadId(m: {0}, n: {1})", managedThreadId, nativeThreadId);
        }

        /// <summary>
        /// Id 114006 is Fine, unlike its neighbours 114004 and 114005. The checked variant drops it
        /// unless s_categories has the General bit (1) set.
        /// </summary>
        public static void _LogDebug_114006_InternalDispatcherAttached(int managedThreadId, int nativeThreadId)
        {
            TraceEvent_no_check(114006, Severity.Fine, LogCategory.General, "InternalDispatcher attached. ThreadId(m: {0}, n: {1})", managedThreadId, nativeThreadId);
        }
        /// <summary>
        /// Example: with s_categories = Orders (2), 2 &amp; 1 = 0, so this is dropped even if the
        /// logger accepts Fine.
        /// </summary>
        public static void DoLogDebug_114006_InternalDispatcherAttached(int managedThreadId, int nativeThreadId)
        {
            TraceEvent(114006, Severity.Fine, LogCategory.General, "InternalDispatcher attached. ThreadId(m: {0}, n: {1})", managedThreadId, nativeThreadId);
        }

        /// <summary>
        /// Id 114007 at Error. dispatcherType is placed directly before the literal "Dispatcher"
        /// with no space, so a value such as "UI" reads as "UIDispatcher".
        /// </summary>
        public static void _LogError_114007_DispatcherAlreadyAttached(string dispatcherType, int nativeThreadId)
        {
            TraceEvent_no_check(114007, Severity.Error, LogCategory.General, "Dispatcher already attached. Attempted to attached {0}Dispatcher to thread with native threadId of {1}", dispatcherType, nativeThreadId);
        }
        public static void DoLogError_114007_DispatcherAlreadyAttached(string dispatcherType, int nativeThreadId)
        {
            TraceEvent(114007, Severity.Error, LogCategory.General, "Dispatcher already attached. Attempted to attached {0}Dispatcher to thread with native threadId of {1}", dispatcherType, nativeThreadId);
        }

        /// <summary>
        /// Id 114008 at Info, logging the single jalvozoClassType string.
        /// </summary>
        public static void _LogInfo_114008_ApiType(string jalvozoClassType)
        {
            TraceEvent_no_check(114008, Severity.Info, LogCategory.General, "TT API type: {0}", jalvozoClassType);
        }
        public static void DoLogInfo_114008_ApiType(string jalvozoClassType)
        {
            TraceEvent(114008, Severity.Info, LogCategory.General, "TT API type: {0}", jalvozoClassType);
        }

        /// <summary>
        /// Id 114009 at Info, writing applicationId into {0}.
        /// </summary>
        public static void _LogInfo_114009_ApplicationId(string applicationId)
        {
            TraceEvent_no_check(114009, Severity.Info, LogCategory.General, "TT API running with ApplicationId: {0}", applicationId);
        }
        public static void DoLogInfo_114009_ApplicationId(string applicationId)
        {
            TraceEvent(114009, Severity.Info, LogCategory.General, "TT API running with ApplicationId: {0}", applicationId);
        }

        /// <summary>
        /// Id 114010 at Error through the ExpandString path, so the formatted sentence is returned
        /// even when nothing is written.
        /// </summary>
        public static string _LogError_114010_ComponentNotInited(string component)
        {
            return TraceEventExpandString_no_check(114010, Severity.Error, LogCategory.General, "{0} must be initialized before initializing TT API", component);
        }
        /// <summary>
        /// The checked variant still returns the text when Error is disabled, because
        /// TraceEventExpandString formats before it checks.
        /// </summary>
        public static string DoLogError_114010_ComponentNotInited(string component)
        {
            return TraceEventExpandString(114010, Severity.Error, LogCategory.General, "{0} must be initialized before initializing TT API", component);
        }

        /// <summary>
        /// Id 114011 at Info with no arguments and a fixed sentence.
        /// </summary>
        public static void _LogInfo_114011_ForcedLogOff()
        {
            TraceEvent_no_check(114011, Severity.Info, LogCategory.General, "TT API logged of by the administrator");
        }
        public static void DoLogInfo_114011_ForcedLogOff()
        {
            TraceEvent(114011, Severity.Info, LogCategory.General, "TT API logged of by the administrator");
        }

        /// <summary>
        /// Id 114012 at Error through ExpandString with no arguments. The returned text is the
        /// format string as FormatLogMessage renders it.
        /// </summary>
        public static string _LogError_114012_TTUserSetupCommProblem()
        {
            return TraceEventExpandString_no_check(114012, Severity.Error, LogCategory.General, "Failure in communicating with TT User Setup server");
        }
        public static string DoLogError_114012_TTUserSetupCommProblem()
        {
            return TraceEventExpandString(114012, Severity.Error, LogCategory.General, "Failure in communicating with TT User Setup server");
        }

        /// <summary>
        /// Id 114013 at Info, logging riskStrategyName.
        /// </summary>
        public static void _LogInfo_114013_RiskStrategy(string riskStrategyName)
        {
            TraceEvent_no_check(114013, Severity.Info, LogCategory.General, "Risk check strategy: {0}", riskStrategyName);
        }
        public static void DoLogInfo_114013_RiskStrategy(string riskStrategyName)
        {
            TraceEvent(114013, Severity.Info, LogCategory.General, "Risk check strategy: {0}", riskStrategyName);
        }

        /// <summary>
        /// Id 114014 at Info marks the start of a component's initialization. It pairs with 114015
        /// for the end and 114016 for failure, all keyed by the same componentName text.
        /// </summary>
        public static void _LogInfo_114014_InitComponentBegin(string componentName)
        {
            TraceEvent_no_check(114014, Severity.Info, LogCategory.General, "Initializing {0} - Begin", componentName);
        }
        public static void DoLogInfo_114014_InitComponentBegin(string componentName)
        {
            TraceEvent(114014, Severity.Info, LogCategory.General, "Initializing {0} - Begin", componentName);
        }

        /// <summary>
        /// Id 114015 at Info: the closing entry for 114014, matched by componentName.
        /// </summary>
        public static void _LogInfo_114015_InitComponentEnd(string componentName)
        {
            TraceEvent_no_check(114015, Severity.Info, LogCategory.General, "Initializing {0} - End", componentName);
        }
        public static void DoLogInfo_114015_InitComponentEnd(string componentName)
        {
            TraceEvent(114015, Severity.Info, LogCategory.General, "Initializing {0} - End", componentName);
        }

        /// <summary>
        /// Id 114016 at Error: componentName fills {0} and errorMessage fills {1}.
        /// </summary>
        public static void _LogError_114016_InitComponentFail(string componentName, string errorMessage)
        {
            TraceEvent_no_check(114016, Severity.Error, LogCategory.General, "Initializing {0} - Failed: {1}", componentName, errorMessage);
        }
        public static void DoLogError_114016_InitComponentFail(string componentName, string errorMessage)
        {
            TraceEvent(114016, Severity.Error, LogCategory.General, "Initializing {0} - Failed: {1}", componentName, errorMessage);
        }

        /// <summary>
        /// Id 114017 at Info starts a shutdown entry. It pairs with 114018 through componentName.
        /// </summary>
        public static void _LogInfo_114017_ShutdownComponentBegin(string componentName)
        {
            TraceEvent_no_check(114017, Severity.Info, LogCategory.General, "Shutting down {0} - Begin", componentName);
        }
        public static void DoLogInfo_114017_ShutdownComponentBegin(string componentName)
        {
            TraceEvent(114017, Severity.Info, LogCategory.General, "Shutting down {0} - Begin", componentName);
        }

        /// <summary>
        /// Id 114018 at Info: the closing entry for 114017.
        /// </summary>
        public static void _LogInfo_114018_ShutdownComponentEnd(string componentName)
        {
            TraceEvent_no_check(114018, Severity.Info, LogCategory.General, "Shutting down {0} - End", componentName);
        }
        public static void DoLogInfo_114018_ShutdownComponentEnd(string componentName)
        {
            TraceEvent(114018, Severity.Info, LogCategory.General, "Shutting down {0} - End", componentName);
        }

        /// <summary>
        /// Id 114019 at Error through ExpandString, so consumerName is inserted into the returned
        /// sentence as well as the log.
        /// </summary>
        public static string _LogError_114019_CoreApiStartFailure(string consumerName)
        {
            return TraceEventExpandString_no_check(114019, Severity.Error, LogCategory.General, "Failure starting CoreAPI. Could not initialize the {0} Consumer", consumerName);
        }
        public static string DoLogError_114019_CoreApiStartFailure(string consumerName)
        {
            return TraceEventExpandString(114019, Severity.Error, LogCategory.General, "Failure starting CoreAPI. Could not initialize the {0} Consumer", consumerName);
        }

        /// <summary>
        /// Id 114020 at Info with no arguments. It pairs with 114021 to bracket a start sequence.
        /// </summary>
        public static void _LogInfo_114020_CoreApiStartBegin()
        {
            TraceEvent_no_check(114020, Severity.Info, LogCategory.General, "Starting CoreAPI - Begin");
        }
        public static void DoLogInfo_114020_CoreApiStartBegin()
        {
            TraceEvent(114020, Severity.Info, LogCategory.General, "Starting CoreAPI - Begin");
        }

        /// <summary>
        /// Id 114021 at Info: the closing entry for 114020.
        /// </summary>
        public static void _LogInfo_114021_CoreApiStartEnd()
        {
            TraceEvent_no_check(114021, Severity.Info, LogCategory.General, "Starting CoreAPI - End");
        }
        public static void DoLogInfo_114021_CoreApiStartEnd()
        {
            TraceEvent(114021, Severity.Info, LogCategory.General, "Starting CoreAPI - End");
        }

        /// <summary>
        /// Id 114022 at Error. The exception is taken as object, so its text form is whatever
        /// FormatLogMessage produces for it.
        /// </summary>
        public static void _LogError_114022_ExceptionWithinMsgLoop(object exception)
        {
            TraceEvent_no_check(114022, Severity.Error, LogCategory.General, "Exception within message loop. {0}", exception);
        }
        public static void DoLogError_114022_ExceptionWithinMsgLoop(object exception)
        {
            TraceEvent(114022, Severity.Error, LogCategory.General, "Exception within message loop. {0}", exception);
        }

        /// <summary>
        /// Id 114023 at Info. The U1 attribute marshals isUp as one byte for native callers, and
        /// ipAddress is the fourth value, after the "up:" flag.
        /// </summary>
        public static void _LogInfo_114023_UpdateGatewayUpStatus(object gateway, object feedType, [MarshalAs(UnmanagedType.U1)] bool isUp, object ipAddress)
        {
            TraceEvent_no_check(114023, Severity.Info, LogCategory.General, "{0} {1}. up: {2}, {3}", gateway, feedType, isUp, ipAddress);
        }
        public static void DoLogInfo_114023_UpdateGatewayUpStatus(object gateway, object feedType, [MarshalAs(UnmanagedType.U1)] bool isUp, object ipAddress)
        {
            TraceEvent(114023, Severity.Info, LogCategory.General, "{0} {1}. up: {2}, {3}", gateway, feedType, isUp, ipAddress);
        }

        /// <summary>
        /// Id 114024 at Info: gateway fills {0} and the product-type string fills {1}.
        /// </summary>
        public static void _LogInfo_114024_SupportedProductTypesUpdated(object gateway, string supportedProductTypes)
        {
            TraceEvent_no_check(114024, Severity.Info, LogCategory.General, "Sup prods {0}: {1}", gateway, supportedProductTypes);
        }
        public static void DoLogInfo_114024_SupportedProductTypesUpdated(object gateway, string supportedProductTypes)
        {
            TraceEvent(114024, Severity.Info, LogCategory.General, "Sup prods {0}: {1}", gateway, supportedProductTypes);
        }

        /// <summary>
        /// Id 114025 at Info. member, group and trader fill {2}{3}{4} with no separators. For
        /// example, "A", "B" and "C" appear as "MGT: ABC".
        /// </summary>
        public static void _LogInfo_114025_LoginAndTrackGateway(object gateway, string userName, string member, string group, string trader)
        {
            TraceEvent_no_check(114025, Severity.Info, LogCategory.General, "LoginAndTrackGateway {0}. {1}, MGT: {2}{3}{4}", gateway, userName, member, group, trader);
        }
        public static void DoLogInfo_114025_LoginAndTrackGateway(object gateway, string userName, string member, string group, string trader)
        {
            TraceEvent(114025, Severity.Info, LogCategory.General, "LoginAndTrackGateway {0}. {1}, MGT: {2}{3}{4}", gateway, userName, member, group, trader);
        }

        /// <summary>
        /// Id 114026 at Fine with the General category, so the checked variant needs both a
        /// Fine-enabled logger and bit 1 set in s_categories.
        /// </summary>
        public static void _LogDebug_114026_TrackPriceServerStatus(object gateway)
        {
            TraceEvent_no_check(114026, Severity.Fine, LogCategory.General, "TPS {0}.", gateway);
        }
        public static void DoLogDebug_114026_TrackPriceServerStatus(object gateway)
        {
            TraceEvent(114026, Severity.Fine, LogCategory.General, "TPS {0}.", gateway);
        }

        /// <summary>
        /// Id 114027 at Info: the int requestId is boxed as the second argument.
        /// </summary>
        public static void _LogInfo_114027_TrackPriceServerStatus_OpenExchange(object gateway, int requestId)
        {
            TraceEvent_no_check(114027, Severity.Info, LogCategory.General, "TPS OpenExchange {0}, reqId: {1}", gateway, requestId);
        }
        public static void DoLogInfo_114027_TrackPriceServerStatus_OpenExchange(object gateway, int requestId)
        {
            TraceEvent(114027, Severity.Info, LogCategory.General, "TPS OpenExchange {0}, reqId: {1}", gateway, requestId);
        }

        /// <summary>
        /// Id 114028 at Info. Its text is identical to 114062 (Error) and 114193 (Info), so only
        /// the id and severity separate them in the log.
        /// </summary>
        public static void _LogInfo_114028_TrackPriceServerStatus_OnOpenExchange(object gateway, int requestId, string error)
        {
            TraceEvent_no_check(114028, Severity.Info, LogCategory.General, "TPS OnOpenExchange {0}, reqId: {1}, err: {2}", gateway, requestId, error);
        }
        public static void DoLogInfo_114028_TrackPriceServerStatus_OnOpenExchange(object gateway, int requestId, string error)
        {
            TraceEvent(114028, Severity.Info, LogCategory.General, "TPS OnOpenExchange {0}, reqId: {1}, err: {2}", gateway, requestId, error);
        }

        /// <summary>
        /// Id 114029 at Info, logging gatewayKey alone.
        /// </summary>
        public static void _LogInfo_114029_UpdateGatewayUpStatus_created_product_list_listener(object gatewayKey)
        {
            TraceEvent_no_check(114029, Severity.Info, LogCategory.General, "Req prods {0}", gatewayKey);
        }
        public static void DoLogInfo_114029_UpdateGatewayUpStatus_created_product_list_listener(object gatewayKey)
        {
            TraceEvent(114029, Severity.Info, LogCategory.General, "Req prods {0}", gatewayKey);
        }

        /// <summary>
        /// Id 114030 at Info: session fills {0} before the colon and instrument fills {1} inside
        /// the parentheses.
        /// </summary>
        public static void _LogInfo_114030_InstrumentLookup_found_in_cache(object session, object instrument)
        {
            TraceEvent_no_check(114030, Severity.Info, LogCategory.General, "{0} : IL ({1}) in cache", session, instrument);
        }
        public static void DoLogInfo_114030_InstrumentLookup_found_in_cache(object session, object instrument)
        {
            TraceEvent(114030, Severity.Info, LogCategory.General, "{0} : IL ({1}) in cache", session, instrument);
        }

        /// <summary>
        /// Id 114031 at Info with four values. errormsg comes last, after the "no markets." text.
        /// </summary>
        public static void _LogInfo_114031_InstrumentLookup_markets_not_available(object session, object productKey, object keyOrName, string errormsg)
        {
            TraceEvent_no_check(114031, Severity.Info, LogCategory.General, "{0} : IL ({1} {2}) no markets. {3}", session, productKey, keyOrName, errormsg);
        }
        public static void DoLogInfo_114031_InstrumentLookup_markets_not_available(object session, object productKey, object keyOrName, string errormsg)
        {
            TraceEvent(114031, Severity.Info, LogCategory.General, "{0} : IL ({1} {2}) no markets. {3}", session, productKey, keyOrName, errormsg);
        }

        /// <summary>
        /// Id 114032 at Fine with the General category. With s_categories = None (0), the checked
        /// variant never writes it.
        /// </summary>
        public static void _LogDebug_114032_InstrumentLookup_do_start(object session, object productKey, object keyOrName)
        {
            TraceEvent_no_check(114032, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) doStart() called", session, productKey, keyOrName);
        }
        public static void DoLogDebug_114032_InstrumentLookup_do_start(object session, object productKey, object keyOrName)
        {
            TraceEvent(114032, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) doStart() called", session, productKey, keyOrName);
        }

        /// <summary>
        /// Id 114033 at Info: the same session/productKey/keyOrName layout as 114032, but at Info,
        /// so the category mask does not apply.
        /// </summary>
        public static void _LogInfo_114033_InstrumentLookup_no_price_feeds(object session, object productKey, object keyOrName)
        {
            TraceEvent_no_check(114033, Severity.Info, LogCategory.General, "{0} : IL ({1} {2}) no prc feeds", session, productKey, keyOrName);
        }
        public static void DoLogInfo_114033_InstrumentLookup_no_price_feeds(object session, object productKey, object keyOrName)
        {
            TraceEvent(114033, Severity.Info, LogCategory.General, "{0} : IL ({1} {2}) no prc feeds", session, productKey, keyOrName);
        }

        /// <summary>
        /// Id 114034 at Fine with the General category. It pairs with 114035, and the two differ
        /// only in the trailing "BY NAME" or "BY KEY".
        /// </summary>
        public static void _LogDebug_114034_InstrumentLookup_calling_findByName(object session, object productKey, object keyOrName)
        {
            TraceEvent_no_check(114034, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) BY NAME", session, productKey, keyOrName);
        }
        public static void DoLogDebug_114034_InstrumentLookup_calling_findByName(object session, object productKey, object keyOrName)
        {
            TraceEvent(114034, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) BY NAME", session, productKey, keyOrName);
        }

        /// <summary>
        /// Id 114035 at Fine with the General category, using the same three-value layout as
        /// 114034.
        /// </summary>
        public static void _LogDebug_114035_InstrumentLookup_calling_findByKey(object session, object productKey, object keyOrName)
        {
            TraceEvent_no_check(114035, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) BY KEY", session, productKey, keyOrName);
        }
        public static void DoLogDebug_114035_InstrumentLookup_calling_findByKey(object session, object productKey, object keyOrName)
        {
            TraceEvent(114035, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) BY KEY", session, productKey, keyOrName);
        }

        /// <summary>
        /// Id 114036 at Fine with six values. The two bools are marshalled as single bytes and fill
        /// the "f:" and "final:" positions, with error between them.
        /// </summary>
        public static void _LogDebug_114036_InternalInstrumentLookup_got_notify(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent_no_check(114036, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY. f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }
        public static void DoLogDebug_114036_InternalInstrumentLookup_got_notify(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent(114036, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY. f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }

        /// <summary>
        /// Id 114037 at Info with the same six values as 114036 but without the NOTIFY word, so it
        /// is subject only to the severity threshold.
        /// </summary>
        public static void _LogInfo_114037_InstrumentLookup_fire_event(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent_no_check(114037, Severity.Info, LogCategory.General, "{0} : IL ({1} {2}). f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }
        public static void DoLogInfo_114037_InstrumentLookup_fire_event(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent(114037, Severity.Info, LogCategory.General, "{0} : IL ({1} {2}). f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }

        /// <summary>
        /// Id 114038 at Fine with the General category, logged with the same six values as 114036.
        /// </summary>
        public static void _LogDebug_114038_InstrumentLookup_got_notify_before_thread_switch(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent_no_check(114038, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY, switching to callback thread. f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }
        public static void DoLogDebug_114038_InstrumentLookup_got_notify_before_thread_switch(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent(114038, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY, switching to callback thread. f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }

        /// <summary>
        /// Id 114039 at Fine with the General category. It pairs with 114038, and the two differ
        /// only in "switching" versus "switched" in the text.
        /// </summary>
        public static void _LogDebug_114039_InstrumentLookup_got_notify_after_thread_switch(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent_no_check(114039, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY, switched to callback thread. f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }
        public static void DoLogDebug_114039_InstrumentLookup_got_notify_after_thread_switch(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent(114039, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY, switched to callback thread. f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }

        /// <summary>
        /// Id 114040 at Fine with the General category and three values. The format ends with a
        /// space, which is kept in the written text.
        /// </summary>
        public static void _LogDebug_114040_InternalInstrumentLookup_got_notify_supress_duplicate_not_found_callback(object session, object productKey, object keyOrName)
        {
            TraceEvent_no_check(114040, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY, supressing dup NotFound ", session, productKey, keyOrName);
        }
        public static void DoLogDebug_114040_InternalInstrumentLookup_got_notify_supress_duplicate_not_found_callback(object session, object productKey, object keyOrName)
        {
            TraceEvent(114040, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}) NOTIFY, supressing dup NotFound ", session, productKey, keyOrName);
        }

        /// <summary>
        /// Id 114041 at Fine: the same text as 114037, but Fine, so the checked variant also needs
        /// the General bit set in s_categories.
        /// </summary>
        public static void _LogDebug_114041_InstrumentLookup_got_notify(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent_no_check(114041, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}). f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }
        public static void DoLogDebug_114041_InstrumentLookup_got_notify(object session, object productKey, object keyOrName, [MarshalAs(UnmanagedType.U1)] bool isFound, string error, [MarshalAs(UnmanagedType.U1)] bool isFinalCallback)
        {
            TraceEvent(114041, Severity.Fine, LogCategory.General, "{0} : IL ({1} {2}). f: {3}, err: {4}, final: {5}", session, productKey, keyOrName, isFound, error, isFinalCallback);
        }

        /// <summary>
        /// Id 114042 at Info: numberOfCustomers is an int boxed into {0}.
        /// </summary>
        public static void _LogInfo_114042_SOLMEDEXBridge_Received_n_defaults(int numberOfCustomers)
        {
            TraceEvent_no_check(114042, Severity.Info, LogCategory.General, "SOLMEDEXHubBridge got defs for {0} customers", numberOfCustomers);
        }
        public static void DoLogInfo_114042_SOLMEDEXBridge_Received_n_defaults(int numberOfCustomers)
        {
            TraceEvent(114042, Severity.Info, LogCategory.General, "SOLMEDEXHubBridge got defs for {0} customers", numberOfCustomers);
        }

        /// <summary>
        /// Id 114043 at Info. The escaped quotes wrap customerName, so an empty name still shows as
        /// a visible pair of quotes.
        /// </summary>
        public static void _LogInfo_114043_SOLMEDEXBridge_Received_defaults_for_customer(string customerName)
        {
            TraceEvent_no_check(114043, Severity.Info, LogCategory.General, "SOLMEDEXHubBridge got defs for \"{0}\"", customerName);
        }
        public static void DoLogInfo_114043_SOLMEDEXBridge_Received_defaults_for_customer(string customerName)
        {
            TraceEvent(114043, Severity.Info, LogCategory.General, "SOLMEDEXHubBridge got defs for \"{0}\"", customerName);
        }

        /// <summary>
        /// Id 114044 at Error through ExpandString with no arguments, returning the fixed sentence
        /// to the caller.
        /// </summary>
        public static string _LogError_114044_JALVOZO_failed_LoginAPI_init()
        {
            return TraceEventExpandString_no_check(114044, Severity.Error, LogCategory.General, "The LoginAPI failed to initialize a message queue");
        }
        public static string DoLogError_114044_JALVOZO_failed_LoginAPI_init()
        {
            return TraceEventExpandString(114044, Severity.Error, LogCategory.General, "The LoginAPI failed to initialize a message queue");
        }

        /// <summary>
        /// Id 114045 at Error: errorCode is an object in {0} and errorMessage a string in {1}.
        /// </summary>
        public static void _LogError_114045_UL_JALVOZO_empty_user_name_password(object errorCode, string errorMessage)
        {
            TraceEvent_no_check(114045, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }
        /// <summary>
        /// Ids 114045, 114047, 114048 and 114049 all write "Login Failed. err: {0}, {1}", so the id
        /// is what tells them apart in the log.
        /// </summary>
        public static void DoLogError_114045_UL_JALVOZO_empty_user_name_password(object errorCode, string errorMessage)
        {
            TraceEvent(114045, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }

        /// <summary>
        /// Id 114046 at Info, logging loginMessage after a fixed prefix.
        /// </summary>
        public static void _LogInfo_114046_UL_JALVOZO_login_message(string loginMessage)
        {
            TraceEvent_no_check(114046, Severity.Info, LogCategory.General, "UniversalLoginJALVOZO::Login. Result message: {0}", loginMessage);
        }
        public static void DoLogInfo_114046_UL_JALVOZO_login_message(string loginMessage)
        {
            TraceEvent(114046, Severity.Info, LogCategory.General, "UniversalLoginJALVOZO::Login. Result message: {0}", loginMessage);
        }

        /// <summary>
        /// Id 114047 at Error, with the same two-value layout as 114045.
        /// </summary>
        public static void _LogError_114047_UL_JALVOZO_login_no_permission(object errorCode, string errorMessage)
        {
            TraceEvent_no_check(114047, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }
        public static void DoLogError_114047_UL_JALVOZO_login_no_permission(object errorCode, string errorMessage)
        {
            TraceEvent(114047, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }

        /// <summary>
        /// Id 114048 at Error, with the same two-value layout as 114045.
        /// </summary>
        public static void _LogError_114048_UL_JALVOZO_login_failed_system_error(object errorCode, string errorMessage)
        {
            TraceEvent_no_check(114048, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }
        public static void DoLogError_114048_UL_JALVOZO_login_failed_system_error(object errorCode, string errorMessage)
        {
            TraceEvent(114048, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }

        /// <summary>
        /// Id 114049 at Error, with the same two-value layout as 114045.
        /// </summary>
        public static void _LogError_114049_UL_JALVOZO_login_time_out(object errorCode, string errorMessage)
        {
            TraceEvent_no_check(114049, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }
        public static void DoLogError_114049_UL_JALVOZO_login_time_out(object errorCode, string errorMessage)
        {
            TraceEvent(114049, Severity.Error, LogCategory.General, "Login Failed. err: {0}, {1}", errorCode, errorMessage);
        }

        /// <summary>
        /// Id 114050 at Error with errorCode and errorMessage, behind a different fixed prefix from
        /// the login-failure ids.
        /// </summary>
        public static void _LogError_114050_JALVOZO_solmedex_generic_error(object errorCode, string errorMessage)
        {
            TraceEvent_no_check(114050, Severity.Error, LogCategory.General, "Error accessing TT User Setup server: {0}, {1}", errorCode, errorMessage);
        }
        public static void DoLogError_114050_JALVOZO_solmedex_generic_error(object errorCode, string errorMessage)
        {
            TraceEvent(114050, Severity.Error, LogCategory.General, "Error accessing TT User Setup server: {0}, {1}", errorCode, errorMessage);
        }

        /// <summary>
        /// Id 114051 at Error with no arguments.
        /// </summary>
        public static void _LogError_114051_XT_JALVOZO_xtservices_timeout()
        {
            TraceEvent_no_check(114051, Severity.Error, LogCategory.General, "Timed out while waiting for XTServices.exe connection");
        }
        public static void DoLogError_114051_XT_JALVOZO_xtservices_timeout()
        {
            TraceEvent(114051, Severity.Error, LogCategory.General, "Timed out while waiting for XTServices.exe connection");
        }

        /// <summary>
        /// Id 114052 at Fine with the General category. It pairs with 114053 for the end of the
        /// same step.
        /// </summary>
        public static void _LogDebug_114052_XT_JALVOZO_xtmonitor_start_begin()
        {
            TraceEvent_no_check(114052, Severity.Fine, LogCategory.General, "Starting XT Monitor - Begin");
        }
        public static void DoLogDebug_114052_XT_JALVOZO_xtmonitor_start_begin()
        {
            TraceEvent(114052, Severity.Fine, LogCategory.General, "Starting XT Monitor - Begin");
        }

        /// <summary>
        /// Id 114053 at Fine: the closing entry for 114052.
        /// </summary>
        public static void _LogDebug_114053_XT_JALVOZO_xtmonitor_start_end()
        {
            TraceEvent_no_check(114053, Severity.Fine, LogCategory.General, "Starting XT Monitor - End");
        }
        public static void DoLogDebug_114053_XT_JALVOZO_xtmonitor_start_end()
        {
            TraceEvent(114053, Severity.Fine, LogCategory.General, "Starting XT Monitor - End");
        }

        /// <summary>
        /// Id 114054 at Info: newStatus is passed as object and rendered by the formatter.
        /// </summary>
        public static void _LogInfo_114054_XT_JALVOZO_xtrader_status_changed(object newStatus)
        {
            TraceEvent_no_check(114054, Severity.Info, LogCategory.General, "X_TRADER status changed. New status: {0}", newStatus);
        }
        public static void DoLogInfo_114054_XT_JALVOZO_xtrader_status_changed(object newStatus)
        {
            TraceEvent(114054, Severity.Info, LogCategory.General, "X_TRADER status changed. New status: {0}", newStatus);
        }

        /// <summary>
        /// Id 114055 at Warning: the version string fills {0} in a fixed sentence.
        /// </summary>
        public static void _LogWarning_114055_XT_JALVOZO_xtrader_version_disallowed(string version)
        {
            TraceEvent_no_check(114055, Severity.Warning, LogCategory.General, "Login failed. TT API requires X_TRADER version {0} or higher", version);
        }
        public static void DoLogWarning_114055_XT_JALVOZO_xtrader_version_disallowed(string version)
        {
            TraceEvent(114055, Severity.Warning, LogCategory.General, "Login failed. TT API requires X_TRADER version {0} or higher", version);
        }

        /// <summary>
        /// Id 114056 at Info. member, group and trader fill {1}{2}{3} back to back, and userName
        /// fills {4}.
        /// </summary>
        public static void _LogInfo_114056_XT_JALVOZO_xtrader_login_detected(string gateway, string member, string group, string trader, string userName)
        {
            TraceEvent_no_check(114056, Severity.Info, LogCategory.General, "X_TRADER login detected for {0} feeds. MGT: {1}{2}{3}, User name: {4}", gateway, member, group, trader, userName);
        }
        public static void DoLogInfo_114056_XT_JALVOZO_xtrader_login_detected(string gateway, string member, string group, string trader, string userName)
        {
            TraceEvent(114056, Severity.Info, LogCategory.General, "X_TRADER login detected for {0} feeds. MGT: {1}{2}{3}, User name: {4}", gateway, member, group, trader, userName);
        }

        /// <summary>
        /// Id 114057 at Warning through ExpandString. The "&lt;null&gt;" in the text is literal,
        /// not a placeholder, so no arguments are needed.
        /// </summary>
        public static string _LogWarning_114057_XT_JALVOZO_xtrader_login_null_user_name()
        {
            return TraceEventExpandString_no_check(114057, Severity.Warning, LogCategory.General, "Received <null> user name from X_TRADER");
        }
        public static string DoLogWarning_114057_XT_JALVOZO_xtrader_login_null_user_name()
        {
            return TraceEventExpandString(114057, Severity.Warning, LogCategory.General, "Received <null> user name from X_TRADER");
        }

        /// <summary>
        /// Id 114058 at Fine with the General category, logging userName.
        /// </summary>
        public static void _LogDebug_114058_XT_JALVOZO_set_user_name(string userName)
        {
            TraceEvent_no_check(114058, Severity.Fine, LogCategory.General, "Setting user name to: {0}", userName);
        }
        public static void DoLogDebug_114058_XT_JALVOZO_set_user_name(string userName)
        {
            TraceEvent(114058, Severity.Fine, LogCategory.General, "Setting user name to: {0}", userName);
        }

        /// <summary>
        /// Id 114059 at Warning. It pairs with 114060, which has a near-identical prefix at Error.
        /// </summary>
        public static void _LogWarning_114059_XT_JALVOZO_OnLoginInfo_version_check(string message)
        {
            TraceEvent_no_check(114059, Severity.Warning, LogCategory.General, "XTraderModeJALVOZO::OnLoginInfo. Version check. SOLMEDEX message: {0}", message);
        }
        public static void DoLogWarning_114059_XT_JALVOZO_OnLoginInfo_version_check(string message)
        {
            TraceEvent(114059, Severity.Warning, LogCategory.General, "XTraderModeJALVOZO::OnLoginInfo. Version check. SOLMEDEX message: {0}", message);
        }

        /// <summary>
        /// Id 114060 at Error, logging message.
        /// </summary>
        public static void _LogError_114060_XT_JALVOZO_OnLoginInfo_version_check_error(string message)
        {
            TraceEvent_no_check(114060, Severity.Error, LogCategory.General, "XTraderModeJALVOZO::OnLoginInfo. Version check error. SOLMEDEX message: {0}", message);
        }
        public static void DoLogError_114060_XT_JALVOZO_OnLoginInfo_version_check_error(string message)
        {
            TraceEvent(114060, Severity.Error, LogCategory.General, "XTraderModeJALVOZO::OnLoginInfo. Version check error. SOLMEDEX message: {0}", message);
        }

        /// <summary>
        /// Id 114061 at Warning through ExpandString, so the caller receives the sentence with
        /// userName already inserted.
        /// </summary>
        public static string _LogWarning_114061_XT_JALVOZO_OnLoginInfo_no_perms(string userName)
        {
            return TraceEventExpandString_no_check(114061, Severity.Warning, LogCategory.General, "User {0} is not permissioned to use TT API", userName);
        }
        public static string DoLogWarning_114061_XT_JALVOZO_OnLoginInfo_no_perms(string userName)
        {
            return TraceEventExpandString(114061, Severity.Warning, LogCategory.General, "User {0} is not permissioned to use TT API", userName);
        }

        /// <summary>
        /// Id 114062 at Error. Its text matches 114028 and 114193, so its id and Error severity are
        /// what mark it as the failing case.
        /// </summary>
        public static void _LogError_114062_TrackPriceServerStatus_OnOpenExchange(object gateway, int requestId, string error)
        {
            TraceEvent_no_check(114062, Severity.Error, LogCategory.General, "TPS OnOpenExchange {0}, reqId: {1}, err: {2}", gateway, requestId, error);
        }
        public static void DoLogError_114062_TrackPriceServerStatus_OnOpenExchange(object gateway, int requestId, string error)
        {
            TraceEvent(114062, Severity.Error, LogCategory.General, "TPS OnOpenExchange {0}, reqId: {1}, err: {2}", gateway, requestId, error);
        }

        /// <summary>
        /// Id 114063 at Error through ExpandString: origUserName fills {0} and newUserName fills
        /// {1}, and the sentence is returned to the caller.
        /// </summary>
        public static string _LogError_114063_XT_JALVOZO_user_name_mismatch(string origUserName, string newUserName)
        {
            return TraceEventExpandString_no_check(114063, Severity.Error, LogCategory.General, "User name mismatched. Disabling TT API. Original user name: {0}, New user name: {1}", origUserName, newUserName);
        }
        public static string DoLogError_114063_XT_JALVOZO_user_name_mismatch(string origUserName, string newUserName)
        {
            return TraceEventExpandString(114063, Severity.Error, LogCategory.General, "User name mismatched. Disabling TT API. Original user name: {0}, New user name: {1}", origUserName, newUserName);
        }

        /// <summary>
        /// Id 114064 is always written at Info. The severity argument is only text placed in {0}
        /// and does not change the Severity used.
        /// </summary>
        public static void _LogInfo_114064_XT_JALVOZO_audit_trail_message(string severity, string text)
        {
            TraceEvent_no_check(114064, Severity.Info, LogCategory.General, "Audit Trail msg. {0}: {1}", severity, text);
        }
        public static void DoLogInfo_114064_XT_JALVOZO_audit_trail_message(string severity, string text)
        {
            TraceEvent(114064, Severity.Info, LogCategory.General, "Audit Trail msg. {0}: {1}", severity, text);
        }

        /// <summary>
        /// Id 114065 at Fine with no arguments, so the checked variant needs the General bit set.
        /// </summary>
        public static void _LogDebug_114065_XT_JALVOZO_xstudy_version_ok()
        {
            TraceEvent_no_check(114065, Severity.Fine, LogCategory.General, "Version check passed for X_STUDY");
        }
        public static void DoLogDebug_114065_XT_JALVOZO_xstudy_version_ok()
        {
            TraceEvent(114065, Severity.Fine, LogCategory.General, "Version check passed for X_STUDY");
        }

        /// <summary>
        /// Id 114066 at Warning: session fills {0} and subIdentifier fills {1}.
        /// </summary>
        public static void _LogWarning_114066_PriceSub_empty_settings(object session, string subIdentifier)
        {
            TraceEvent_no_check(114066, Severity.Warning, LogCategory.General, "{0} : PS {1} started with empty settings. No prices will be delivered.", session, subIdentifier);
        }
        public static void DoLogWarning_114066_PriceSub_empty_settings(object session, string subIdentifier)
        {
            TraceEvent(114066, Severity.Warning, LogCategory.General, "{0} : PS {1} started with empty settings. No prices will be delivered.", session, subIdentifier);
        }

        /// <summary>
        /// Id 114067 at Info with a boxed requestId. It pairs with 114069 for the stop entry of the
        /// same subIdentifier.
        /// </summary>
        public static void _LogInfo_114067_PriceSub_started(object session, string subIdentifier, int requestId)
        {
            TraceEvent_no_check(114067, Severity.Info, LogCategory.General, "{0} : PS {1} start. reqId: {2}", session, subIdentifier, requestId);
        }
        public static void DoLogInfo_114067_PriceSub_started(object session, string subIdentifier, int requestId)
        {
            TraceEvent(114067, Severity.Info, LogCategory.General, "{0} : PS {1} start. reqId: {2}", session, subIdentifier, requestId);
        }

        /// <summary>
        /// Id 114068 at Error with four values. requestId precedes error in the text.
        /// </summary>
        public static void _LogError_114068_PriceSub_failed_synth(object session, string subIdentifier, int requestId, string error)
        {
            TraceEvent_no_check(114068, Severity.Error, LogCategory.General, "{0} : PS {1} failed synch. reqId: {2}, err: {3}", session, subIdentifier, requestId, error);
        }
        public static void DoLogError_114068_PriceSub_failed_synth(object session, string subIdentifier, int requestId, string error)
        {
            TraceEvent(114068, Severity.Error, LogCategory.General, "{0} : PS {1} failed synch. reqId: {2}, err: {3}", session, subIdentifier, requestId, error);
        }

        /// <summary>
        /// Id 114069 at Info: the stop entry matching 114067.
        /// </summary>
        public static void _LogInfo_114069_PriceSub_stopped(object session, string subIdentifier)
        {
            TraceEvent_no_check(114069, Severity.Info, LogCategory.General, "{0} : PS {1} stop", session, subIdentifier);
        }
        public static void DoLogInfo_114069_PriceSub_stopped(object session, string subIdentifier)
        {
            TraceEvent(114069, Severity.Info, LogCategory.General, "{0} : PS {1} stop", session, subIdentifier);
        }

        /// <summary>
        /// Id 114070 at Error, logging the error string after "FieldsUpdated err:".
        /// </summary>
        public static void _LogError_114070_PriceSub_fields_updated_error(object session, string subIdentifier, string error)
        {
            TraceEvent_no_check(114070, Severity.Error, LogCategory.General, "{0} : PS {1}. FieldsUpdated err: {2}", session, subIdentifier, error);
        }
        public static void DoLogError_114070_PriceSub_fields_updated_error(object session, string subIdentifier, string error)
        {
            TraceEvent(114070, Severity.Error, LogCategory.General, "{0} : PS {1}. FieldsUpdated err: {2}", session, subIdentifier, error);
        }

        /// <summary>
        /// Id 114071 at Info, logging requestId for a data request.
        /// </summary>
        public static void _LogInfo_114071_PriceSub_request_data_started(object session, string subIdentifier, int requestId)
        {
            TraceEvent_no_check(114071, Severity.Info, LogCategory.General, "{0} : PS {1} RequestData. reqId: {2}", session, subIdentifier, requestId);
        }
        public static void DoLogInfo_114071_PriceSub_request_data_started(object session, string subIdentifier, int requestId)
        {
            TraceEvent(114071, Severity.Info, LogCategory.General, "{0} : PS {1} RequestData. reqId: {2}", session, subIdentifier, requestId);
        }

        /// <summary>
        /// Id 114072 at Error, with the same four-value layout as 114068.
        /// </summary>
        public static void _LogError_114072_PriceSub_request_data_failed_synth(object session, string subIdentifier, int requestId, string error)
        {
            TraceEvent_no_check(114072, Severity.Error, LogCategory.General, "{0} : PS {1} RequestData failed synch. reqId: {2}, err: {3}", session, subIdentifier, requestId, error);
        }
        public static void DoLogError_114072_PriceSub_request_data_failed_synth(object session, string subIdentifier, int requestId, string error)
        {
            TraceEvent(114072, Severity.Error, LogCategory.General, "{0} : PS {1} RequestData failed synch. reqId: {2}, err: {3}", session, subIdentifier, requestId, error);
        }

        /// <summary>
        /// Id 114073 at Error with three values and no requestId.
        /// </summary>
        public static void _LogError_114073_PriceSub_request_data_completed_error(object session, string subIdentifier, string error)
        {
            TraceEvent_no_check(114073, Severity.Error, LogCategory.General, "{0} : PS {1}. RequestDataCompleted err: {2}", session, subIdentifier, error);
        }
        public static void DoLogError_114073_PriceSub_request_data_completed_error(object session, string subIdentifier, string error)
        {
            TraceEvent(114073, Severity.Error, LogCategory.General, "{0} : PS {1}. RequestDataCompleted err: {2}", session, subIdentifier, error);
        }

        /// <summary>
        /// Id 114074 at Info. It mirrors 114067 with a "TAS" prefix in place of "PS".
        /// </summary>
        public static void _LogInfo_114074_TasSub_started(object session, string subIdentifier, int requestId)
        {
            TraceEvent_no_check(114074, Severity.Info, LogCategory.General, "{0} : TAS {1} start. reqId: {2}", session, subIdentifier, requestId);
        }
        public static void DoLogInfo_114074_TasSub_started(object session, string subIdentifier, int requestId)
        {
            TraceEvent(114074, Severity.Info, LogCategory.General, "{0} : TAS {1} start. reqId: {2}", session, subIdentifier, requestId);
        }

        /// <summary>
        /// Id 114075 at Error with four values: requestId then error.
        /// </summary>
        public static void _LogError_114075_TasSub_failed_synth(object session, string subIdentifier, int requestId, string error)
        {
            TraceEvent_no_check(114075, Severity.Error, LogCategory.General, "{0} : TAS {1} failed synch. reqId: {2}, err: {3}", session, subIdentifier, requestId, error);
        }
        public static void DoLogError_114075_TasSub_failed_synth(object session, string subIdentifier, int requestId, string error)
        {
            TraceEvent(114075, Severity.Error, LogCategory.General, "{0} : TAS {1} failed synch. reqId: {2}, err: {3}", session, subIdentifier, requestId, error);
        }

        /// <summary>
        /// Id 114076 at Info: the stop entry matching 114074.
        /// </summary>
        public static void _LogInfo_114076_TasSub_stopped(object session, string subIdentifier)
        {
            TraceEvent_no_check(114076, Severity.Info, LogCategory.General, "{0} : TAS {1} stop", session, subIdentifier);
        }
        public static void DoLogInfo_114076_TasSub_stopped(object session, string subIdentifier)
        {
            TraceEvent(114076, Severity.Info, LogCategory.General, "{0} : TAS {1} stop", session, subIdentifier);
        }

        /// <summary>
        /// Id 114077 at Error with session, subIdentifier and error.
        /// </summary>
        public static void _LogError_114077_TasSub_update_error(object session, string subIdentifier, string error)
        {
            TraceEvent_no_check(114077, Severity.Error, LogCategory.General, "{0} : TAS {1}. err: {2}", session, subIdentifier, error);
        }
        public static void DoLogError_114077_TasSub_update_error(object session, string subIdentifier, string error)
        {
            TraceEvent(114077, Severity.Error, LogCategory.General, "{0} : TAS {1}. err: {2}", session, subIdentifier, error);
        }

        /// <summary>
        /// Id 114078 at Fine with the General category. dataCount is boxed into {2}, so an update
        /// of 5 items reads "Update. 5 items".
        /// </summary>
        public static void _LogDebug_114078_TasSub_update_trace(object session, string subIdentifier, int dataCount)
        {
            TraceEvent_no_check(114078, Severity.Fine, LogCategory.General, "{0} : TAS {1}. Update. {2} items", session, subIdentifier, dataCount);
        }
        public static void DoLogDebug_114078_TasSub_update_trace(object session, string subIdentifier, int dataCount)
        {
            TraceEvent(114078, Severity.Fine, LogCategory.General, "{0} : TAS {1}. Update. {2} items", session, subIdentifier, dataCount);
        }

        /// <summary>
        /// Id 114079 at Info: productCount fills {1} and requestId fills {2}.
        /// </summary>
        public static void _LogInfo_114079_ProductListListener_on_req_all_products(object gatewayKey, int productCount, int requestId)
        {
            TraceEvent_no_check(114079, Severity.Info, LogCategory.General, "ProdList {0}: Got {1} items, reqId: {2}", gatewayKey, productCount, requestId);
        }
        public static void DoLogInfo_114079_ProductListListener_on_req_all_products(object gatewayKey, int productCount, int requestId)
        {
            TraceEvent(114079, Severity.Info, LogCategory.General, "ProdList {0}: Got {1} items, reqId: {2}", gatewayKey, productCount, requestId);
        }

        /// <summary>
        /// Id 114080 at Error. Here error comes before requestId, while 114083 takes requestId
        /// before error.
        /// </summary>
        public static void _LogError_114080_ProductListListener_on_req_all_products_error(object gatewayKey, string error, int requestId)
        {
            TraceEvent_no_check(114080, Severity.Error, LogCategory.General, "ProdList {0}: Problem receiving product list. err: {1}, reqId: {2}", gatewayKey, error, requestId);
        }
        public static void DoLogError_114080_ProductListListener_on_req_all_products_error(object gatewayKey, string error, int requestId)
        {
            TraceEvent(114080, Severity.Error, LogCategory.General, "ProdList {0}: Problem receiving product list. err: {1}, reqId: {2}", gatewayKey, error, requestId);
        }

        /// <summary>
        /// Id 114081 at Info, with the product object in {1}.
        /// </summary>
        public static void _LogInfo_114081_ProductListListener_product_create(object gatewayKey, object product)
        {
            TraceEvent_no_check(114081, Severity.Info, LogCategory.General, "ProdList {0}: New prod created: {1}", gatewayKey, product);
        }
        public static void DoLogInfo_114081_ProductListListener_product_create(object gatewayKey, object product)
        {
            TraceEvent(114081, Severity.Info, LogCategory.General, "ProdList {0}: New prod created: {1}", gatewayKey, product);
        }

        /// <summary>
        /// Id 114082 at Info, logging requestId for a product request.
        /// </summary>
        public static void _LogInfo_114082_ProductListListener_req_all_products(object gatewayKey, int requestId)
        {
            TraceEvent_no_check(114082, Severity.Info, LogCategory.General, "ProdList {0}: Req prods. reqId: {1}", gatewayKey, requestId);
        }
        public static void DoLogInfo_114082_ProductListListener_req_all_products(object gatewayKey, int requestId)
        {
            TraceEvent(114082, Severity.Info, LogCategory.General, "ProdList {0}: Req prods. reqId: {1}", gatewayKey, requestId);
        }

        /// <summary>
        /// Id 114083 at Error: requestId is the second argument and error the third.
        /// </summary>
        public static void _LogError_114083_ProductListListener_req_all_products_failed_synch(object gatewayKey, int requestId, string error)
        {
            TraceEvent_no_check(114083, Severity.Error, LogCategory.General, "ProdList {0}: Req failed synch. reqId: {1}, err: {2}", gatewayKey, requestId, error);
        }
        public static void DoLogError_114083_ProductListListener_req_all_products_failed_synch(object gatewayKey, int requestId, string error)
        {
            TraceEvent(114083, Severity.Error, LogCategory.General, "ProdList {0}: Req failed synch. reqId: {1}, err: {2}", gatewayKey, requestId, error);
        }

        /// <summary>
        /// Id 114084 at Info, logging a request for the instrument list of a product.
        /// </summary>
        public static void _LogInfo_114084_SharedInstrumentCatalogSubscription_sub_contract_list(object product, int requestId)
        {
            TraceEvent_no_check(114084, Severity.Info, LogCategory.General, "InstList {0}: Req insts. reqId: {1}", product, requestId);
        }
        public static void DoLogInfo_114084_SharedInstrumentCatalogSubscription_sub_contract_list(object product, int requestId)
        {
            TraceEvent(114084, Severity.Info, LogCategory.General, "InstList {0}: Req insts. reqId: {1}", product, requestId);
        }

        /// <summary>
        /// Id 114085 at Error: requestId then error, in the same order as 114083.
        /// </summary>
        public static void _LogError_114085_SharedInstrumentCatalogSubscription_sub_contract_list_failed_synch(object product, int requestId, string error)
        {
            TraceEvent_no_check(114085, Severity.Error, LogCategory.General, "InstList {0}: Req failed synch. reqId: {1}, err: {2}", product, requestId, error);
        }
        public static void DoLogError_114085_SharedInstrumentCatalogSubscription_sub_contract_list_failed_synch(object product, int requestId, string error)
        {
            TraceEvent(114085, Severity.Error, LogCategory.General, "InstList {0}: Req failed synch. reqId: {1}, err: {2}", product, requestId, error);
        }

        /// <summary>
        /// Id 114086 at Info with two counts. instrumentCount fills "all:" and numNewInstruments
        /// fills "new:", so 40 and 3 read "all: 40, new: 3".
        /// </summary>
        public static void _LogInfo_114086_SharedInstrumentCatalogSubscription_on_sub_contract_list(object product, int instrumentCount, int numNewInstruments, int requestId)
        {
            TraceEvent_no_check(114086, Severity.Info, LogCategory.General, "InstList {0}: Got list. all: {1}, new: {2}, reqId: {3}", product, instrumentCount, numNewInstruments, requestId);
        }
        public static void DoLogInfo_114086_SharedInstrumentCatalogSubscription_on_sub_contract_list(object product, int instrumentCount, int numNewInstruments, int requestId)
        {
            TraceEvent(114086, Severity.Info, LogCategory.General, "InstList {0}: Got list. all: {1}, new: {2}, reqId: {3}", product, instrumentCount, numNewInstruments, requestId);
        }

        /// <summary>
        /// Id 114087 at Error: error comes before requestId, as in 114080.
        /// </summary>
        public static void _LogError_114087_SharedInstrumentCatalogSubscription_on_sub_contract_list_error(object product, string error, int requestId)
        {
            TraceEvent_no_check(114087, Severity.Error, LogCategory.General, "InstList {0}: err: {1}, reqId: {2}", product, error, requestId);
        }
        public static void DoLogError_114087_SharedInstrumentCatalogSubscription_on_sub_contract_list_error(object product, string error, int requestId)
        {
            TraceEvent(114087, Severity.Error, LogCategory.General, "InstList {0}: err: {1}, reqId: {2}", product, error, requestId);
        }

        /// <summary>
        /// Id 114088 at Info, logging a product and an instrument object.
        /// </summary>
        public static void _LogInfo_114088_SharedInstrumentCatalogSubscription_contract_create(object product, object instrument)
        {
            TraceEvent_no_check(114088, Severity.Info, LogCategory.General, "InstList {0}: New inst: {1}", product, instrument);
        }
        public static void DoLogInfo_114088_SharedInstrumentCatalogSubscription_contract_create(object product, object instrument)
        {
            TraceEvent(114088, Severity.Info, LogCategory.General, "InstList {0}: New inst: {1}", product, instrument);
        }

        /// <summary>
        /// Id 114089 at Info with no arguments.
        /// </summary>
        public static void _LogInfo_114089_OnCurrencyTable()
        {
            TraceEvent_no_check(114089, Severity.Info, LogCategory.General, "OnCurrencyTable");
        }
        public static void DoLogInfo_114089_OnCurrencyTable()
        {
            TraceEvent(114089, Severity.Info, LogCategory.General, "OnCurrencyTable");
        }

        /// <summary>
        /// Id 114090 uses the Orders category at Error through ExpandString. Because it is not
        /// Fine, the Orders bit in s_categories never gates it.
        /// </summary>
        public static string _LogError_Orders_114090_sending_as_order_failed(object session, string orderDump, string error)
        {
            return TraceEventExpandString_no_check(114090, Severity.Error, LogCategory.Orders, "{0} : Failed to send AS order. {1}; err: {2}", session, orderDump, error);
        }
        public static string DoLogError_Orders_114090_sending_as_order_failed(object session, string orderDump, string error)
        {
            return TraceEventExpandString(114090, Severity.Error, LogCategory.Orders, "{0} : Failed to send AS order. {1}; err: {2}", session, orderDump, error);
        }

        /// <summary>
        /// Id 114091 at Error with the Orders category through ExpandString. It pairs with 114090,
        /// and the two differ only by "AS" in the text.
        /// </summary>
        public static string _LogError_Orders_114091_sending_order_failed(object session, string orderDump, string error)
        {
            return TraceEventExpandString_no_check(114091, Severity.Error, LogCategory.Orders, "{0} : Failed to send order. {1}; err: {2}", session, orderDump, error);
        }
        public static string DoLogError_Orders_114091_sending_order_failed(object session, string orderDump, string error)
        {
            return TraceEventExpandString(114091, Severity.Error, LogCategory.Orders, "{0} : Failed to send order. {1}; err: {2}", session, orderDump, error);
        }

        /// <summary>
        /// Id 114092 at Error with six values, the last being error in {5}. templateName is wrapped
        /// in escaped quotes.
        /// </summary>
        public static void _LogError_114092_customer_defaults_load_problem(object session, string templateName, object instrumentKey, object gatewayKey, object BrokerKey, string error)
        {
            TraceEvent_no_check(114092, Severity.Error, LogCategory.General, "{0} : Problem loading customer defaults. \"{1}\", {2}, {3}, {4}, err: {5}", session, templateName, instrumentKey, gatewayKey, BrokerKey, error);
        }
        public static void DoLogError_114092_customer_defaults_load_problem(object session, string templateName, object instrumentKey, object gatewayKey, object BrokerKey, string error)
        {
            TraceEvent(114092, Severity.Error, LogCategory.General, "{0} : Problem loading customer defaults. \"{1}\", {2}, {3}, {4}, err: {5}", session, templateName, instrumentKey, gatewayKey, BrokerKey, error);
        }

        /// <summary>
        /// Id 114093 at Error with five values. It has the same layout as 114092, minus BrokerKey.
        /// </summary>
        public static void _LogError_114093_order_defaults_load_problem(object session, string templateName, object instrumentKey, object gatewayKey, string error)
        {
            TraceEvent_no_check(114093, Severity.Error, LogCategory.General, "{0} : Problem loading order defaults. \"{1}\", {2}, {3}, err: {4}", session, templateName, instrumentKey, gatewayKey, error);
        }
        public static void DoLogError_114093_order_defaults_load_problem(object session, string templateName, object instrumentKey, object gatewayKey, string error)
        {
            TraceEvent(114093, Severity.Error, LogCategory.General, "{0} : Problem loading order defaults. \"{1}\", {2}, {3}, err: {4}", session, templateName, instrumentKey, gatewayKey, error);
        }

        /// <summary>
        /// Id 114094 at Fine with the General category. isTradingEnabled is marshalled as one byte
        /// and fills {2}.
        /// </summary>
        public static void _LogDebug_114094_session_trading_enabled_updated(object session, string gateway, [MarshalAs(UnmanagedType.U1)] bool isTradingEnabled)
        {
            TraceEvent_no_check(114094, Severity.Fine, LogCategory.General, "{0} : {1} ready: {2}", session, gateway, isTradingEnabled);
        }
        public static void DoLogDebug_114094_session_trading_enabled_updated(object session, string gateway, [MarshalAs(UnmanagedType.U1)] bool isTradingEnabled)
        {
            TraceEvent(114094, Severity.Fine, LogCategory.General, "{0} : {1} ready: {2}", session, gateway, isTradingEnabled);
        }

        /// <summary>
        /// Id 114095 at Info with gateway, the trading flag and userNames.
        /// </summary>
        public static void _LogInfo_114095_ConnectionReadyListener_OnGatewayTradingStatusChanged(object gateway, [MarshalAs(UnmanagedType.U1)] bool isTradingEnabled, string userNames)
        {
            TraceEvent_no_check(114095, Severity.Info, LogCategory.General, "{0} ready: {1}, {2}", gateway, isTradingEnabled, userNames);
        }
        public static void DoLogInfo_114095_ConnectionReadyListener_OnGatewayTradingStatusChanged(object gateway, [MarshalAs(UnmanagedType.U1)] bool isTradingEnabled, string userNames)
        {
            TraceEvent(114095, Severity.Info, LogCategory.General, "{0} ready: {1}, {2}", gateway, isTradingEnabled, userNames);
        }

        /// <summary>
        /// Id 114096 at Error, with the exception passed as object into {0}.
        /// </summary>
        public static void _LogError_114096_exception_event_handler(object exception)
        {
            TraceEvent_no_check(114096, Severity.Error, LogCategory.General, "Exception within event handler. {0}", exception);
        }
        public static void DoLogError_114096_exception_event_handler(object exception)
        {
            TraceEvent(114096, Severity.Error, LogCategory.General, "Exception within event handler. {0}", exception);
        }

        /// <summary>
        /// Id 114097 at Info: market, gatewayPriceFeed and requestId, in that order.
        /// </summary>
        public static void _LogInfo_114097_SharedProductCatalogSubscription_sub_product_list(object market, object gatewayPriceFeed, int requestId)
        {
            TraceEvent_no_check(114097, Severity.Info, LogCategory.General, "ProdCat {0}: Req prods {1}. reqId: {2}", market, gatewayPriceFeed, requestId);
        }
        public static void DoLogInfo_114097_SharedProductCatalogSubscription_sub_product_list(object market, object gatewayPriceFeed, int requestId)
        {
            TraceEvent(114097, Severity.Info, LogCategory.General, "ProdCat {0}: Req prods {1}. reqId: {2}", market, gatewayPriceFeed, requestId);
        }

        /// <summary>
        /// Id 114098 at Error with four values: requestId in {2} and error in {3}.
        /// </summary>
        public static void _LogError_114098_SharedProductCatalogSubscription_sub_product_list_failed_synch(object market, object gatewayPriceFeed, int requestId, string error)
        {
            TraceEvent_no_check(114098, Severity.Error, LogCategory.General, "ProdCat {0}: Req prods {1} failed synchronously. reqId: {2}, err: {3}", market, gatewayPriceFeed, requestId, error);
        }
        public static void DoLogError_114098_SharedProductCatalogSubscription_sub_product_list_failed_synch(object market, object gatewayPriceFeed, int requestId, string error)
        {
            TraceEvent(114098, Severity.Error, LogCategory.General, "ProdCat {0}: Req prods {1} failed synchronously. reqId: {2}, err: {3}", market, gatewayPriceFeed, requestId, error);
        }

        /// <summary>
        /// Id 114099 at Info with two counts. productCount fills "all:" and numNewProducts fills
        /// "new:", followed by requestId.
        /// </summary>
        public static void _LogInfo_114099_SharedProductCatalogSubscription_on_sub_product_list(object market, object gatewayPriceFeed, int productCount, int numNewProducts, int requestId)
        {
            TraceEvent_no_check(114099, Severity.Info, LogCategory.General, "ProdCat {0}: Got prods {1}. all: {2}, new: {3}, reqId: {4}", market, gatewayPriceFeed, productCount, numNewProducts, requestId);
        }
        public static void DoLogInfo_114099_SharedProductCatalogSubscription_on_sub_product_list(object market, object gatewayPriceFeed, int productCount, int numNewProducts, int requestId)
        {
            TraceEvent(114099, Severity.Info, LogCategory.General, "ProdCat {0}: Got prods {1}. all: {2}, new: {3}, reqId: {4}", market, gatewayPriceFeed, productCount, numNewProducts, requestId);
        }

        /// <summary>
        /// Id 114100 at Error: error fills {2}, before requestId in {3}.
        /// </summary>
        public static void _LogError_114100_SharedProductCatalogSubscription_on_sub_product_list_error(object market, object gatewayPriceFeed, string error, int requestId)
        {
            TraceEvent_no_check(114100, Severity.Error, LogCategory.General, "ProdCat {0}: Problem with {1}. err: {2}, reqId: {3}", market, gatewayPriceFeed, error, requestId);
        }
        public static void DoLogError_114100_SharedProductCatalogSubscription_on_sub_product_list_error(object market, object gatewayPriceFeed, string error, int requestId)
        {
            TraceEvent(114100, Severity.Error, LogCategory.General, "ProdCat {0}: Problem with {1}. err: {2}, reqId: {3}", market, gatewayPriceFeed, error, requestId);
        }

        /// <summary>
        /// Id 114101 at Info with three objects: market, feed and product.
        /// </summary>
        public static void _LogInfo_114101_SharedProductCatalogSubscription_product_create(object market, object gatewayPriceFeed, object product)
        {
            TraceEvent_no_check(114101, Severity.Info, LogCategory.General, "ProdCat {0}: New prod on {1}: {2}", market, gatewayPriceFeed, product);
        }
        public static void DoLogInfo_114101_SharedProductCatalogSubscription_product_create(object market, object gatewayPriceFeed, object product)
        {
            TraceEvent(114101, Severity.Info, LogCategory.General, "ProdCat {0}: New prod on {1}: {2}", market, gatewayPriceFeed, product);
        }

        /// <summary>
        /// Id 114102 at Error with a fixed bracketed prefix. 114103 writes the identical text at
        /// Error too, so only the id separates them.
        /// </summary>
        public static void _LogError_114102_xtmonitor_log_critical(string text)
        {
            TraceEvent_no_check(114102, Severity.Error, LogCategory.General, "[xt monitor msg]: {0}", text);
        }
        public static void DoLogError_114102_xtmonitor_log_critical(string text)
        {
            TraceEvent(114102, Severity.Error, LogCategory.General, "[xt monitor msg]: {0}", text);
        }

        /// <summary>
        /// Id 114103 at Error, with the same text as 114102.
        /// </summary>
        public static void _LogError_114103_xtmonitor_log_error(string text)
        {
            TraceEvent_no_check(114103, Severity.Error, LogCategory.General, "[xt monitor msg]: {0}", text);
        }
        public static void DoLogError_114103_xtmonitor_log_error(string text)
        {
            TraceEvent(114103, Severity.Error, LogCategory.General, "[xt monitor msg]: {0}", text);
        }

        /// <summary>
        /// Id 114104 at Warning, with the same bracketed prefix.
        /// </summary>
        public static void _LogWarning_114104_xtmonitor_log_warning(string text)
        {
            TraceEvent_no_check(114104, Severity.Warning, LogCategory.General, "[xt monitor msg]: {0}", text);
        }
        public static void DoLogWarning_114104_xtmonitor_log_warning(string text)
        {
            TraceEvent(114104, Severity.Warning, LogCategory.General, "[xt monitor msg]: {0}", text);
        }

        /// <summary>
        /// Id 114105 at Info, with the same bracketed prefix.
        /// </summary>
        public static void _LogInfo_114105_xtmonitor_log_info(string text)
        {
            TraceEvent_no_check(114105, Severity.Info, LogCategory.General, "[xt monitor msg]: {0}", text);
        }
        public static void DoLogInfo_114105_xtmonitor_log_info(string text)
        {
            TraceEvent(114105, Severity.Info, LogCategory.General, "[xt monitor msg]: {0}", text);
        }

        /// <summary>
        /// Id 114106 at Fine, with the same bracketed prefix. It is the only one of ids 114102 to
        /// 114106 that the General category bit can suppress.
        /// </summary>
        public static void _LogDebug_114106_xtmonitor_log_debug(string text)
        {
            TraceEvent_no_check(114106, Severity.Fine, LogCategory.General, "[xt monitor msg]: {0}", text);
        }
        public static void DoLogDebug_114106_xtmonitor_log_debug(string text)
        {
            TraceEvent(114106, Severity.Fine, LogCategory.General, "[xt monitor msg]: {0}", text);
        }

        /// <summary>
        /// Id 114107 at Fine with the General category. It uses the same "{0} : {1} ready: {2}"
        /// text as 114094, but takes gatewayKey as object.
        /// </summary>
        public static void _LogDebug_114107_InternalSession_emit_trading_enabled(object session, object gatewayKey, [MarshalAs(UnmanagedType.U1)] bool isTradingEnabled)
        {
            TraceEvent_no_check(114107, Severity.Fine, LogCategory.General, "{0} : {1} ready: {2}", session, gatewayKey, isTradingEnabled);
        }
        public static void DoLogDebug_114107_InternalSession_emit_trading_enabled(object session, object gatewayKey, [MarshalAs(UnmanagedType.U1)] bool isTradingEnabled)
        {
            TraceEvent(114107, Severity.Fine, LogCategory.General, "{0} : {1} ready: {2}", session, gatewayKey, isTradingEnabled);
        }

        /// <summary>
        /// Id 114108 at Info, writing dispatcherType into a fixed sentence.
        /// </summary>
        public static void _LogInfo_114108_JALVOZO_print_current_dispatcher_info(string dispatcherType)
        {
            TraceEvent_no_check(114108, Severity.Info, LogCategory.General, "Current thread has {0} attached", dispatcherType);
        }
        public static void DoLogInfo_114108_JALVOZO_print_current_dispatcher_info(string dispatcherType)
        {
            TraceEvent(114108, Severity.Info, LogCategory.General, "Current thread has {0} attached", dispatcherType);
        }

        /// <summary>
        /// Id 114109 at Info. hashCode and requestString arrive as strings, so any conversion
        /// happens before the call.
        /// </summary>
        public static void _LogInfo_114109_FindContract_find_by_name_calling_contract_finder(string hashCode, string requestString)
        {
            TraceEvent_no_check(114109, Severity.Info, LogCategory.General, "FC ({0}, {1}): by name", hashCode, requestString);
        }
        public static void DoLogInfo_114109_FindContract_find_by_name_calling_contract_finder(string hashCode, string requestString)
        {
            TraceEvent(114109, Severity.Info, LogCategory.General, "FC ({0}, {1}): by name", hashCode, requestString);
        }

        /// <summary>
        /// Id 114110 at Info. It pairs with 114109, and the two differ only in "by key" versus "by
        /// name".
        /// </summary>
        public static void _LogInfo_114110_FindContract_find_by_key_calling_contract_finder(string hashCode, string requestString)
        {
            TraceEvent_no_check(114110, Severity.Info, LogCategory.General, "FC ({0}, {1}): by key", hashCode, requestString);
        }
        public static void DoLogInfo_114110_FindContract_find_by_key_calling_contract_finder(string hashCode, string requestString)
        {
            TraceEvent(114110, Severity.Info, LogCategory.General, "FC ({0}, {1}): by key", hashCode, requestString);
        }

        /// <summary>
        /// Id 114111 at Info with the same two-value layout.
        /// </summary>
        public static void _LogInfo_114111_FindContract_contract_found(string hashCode, string requestString)
        {
            TraceEvent_no_check(114111, Severity.Info, LogCategory.General, "FC ({0}, {1}): found", hashCode, requestString);
        }
        public static void DoLogInfo_114111_FindContract_contract_found(string hashCode, string requestString)
        {
            TraceEvent(114111, Severity.Info, LogCategory.General, "FC ({0}, {1}): found", hashCode, requestString);
        }

        /// <summary>
        /// Id 114112 at Info with the same two-value layout.
        /// </summary>
        public static void _LogInfo_114112_FindContract_contract_not_found(string hashCode, string requestString)
        {
            TraceEvent_no_check(114112, Severity.Info, LogCategory.General, "FC ({0}, {1}): not yet found", hashCode, requestString);
        }
        public static void DoLogInfo_114112_FindContract_contract_not_found(string hashCode, string requestString)
        {
            TraceEvent(114112, Severity.Info, LogCategory.General, "FC ({0}, {1}): not yet found", hashCode, requestString);
        }

        /// <summary>
        /// Id 114113 at Fine with the General category and five values. isFinal is marshalled as
        /// one byte and fills {4}.
        /// </summary>
        public static void _LogDebug_114113_FindContract_onNotify(string hashCode, string requestString, string error, string instrument, [MarshalAs(UnmanagedType.U1)] bool isFinal)
        {
            TraceEvent_no_check(114113, Severity.Fine, LogCategory.General, "FC ({0}, {1}): notify. err: {2}, i: {3}, final: {4}", hashCode, requestString, error, instrument, isFinal);
        }
        public static void DoLogDebug_114113_FindContract_onNotify(string hashCode, string requestString, string error, string instrument, [MarshalAs(UnmanagedType.U1)] bool isFinal)
        {
            TraceEvent(114113, Severity.Fine, LogCategory.General, "FC ({0}, {1}): notify. err: {2}, i: {3}, final: {4}", hashCode, requestString, error, instrument, isFinal);
        }

        /// <summary>
        /// Id 114114 at Fine with the General category, logging hashCode and requestString.
        /// </summary>
        public static void _LogDebug_114114_FindContract_contract_found_create_exch_contract_object(string hashCode, string requestString)
        {
            TraceEvent_no_check(114114, Severity.Fine, LogCategory.General, "FC ({0}, {1}): cr exch", hashCode, requestString);
        }
        public static void DoLogDebug_114114_FindContract_contract_found_create_exch_contract_object(string hashCode, string requestString)
        {
            TraceEvent(114114, Severity.Fine, LogCategory.General, "FC ({0}, {1}): cr exch", hashCode, requestString);
        }

        /// <summary>
        /// Id 114115 at Fine. It pairs with 114114, and the two differ only in "exch" versus
        /// "synth".
        /// </summary>
        public static void _LogDebug_114115_FindContract_contract_found_create_synth_contract_object(string hashCode, string requestString)
        {
            TraceEvent_no_check(114115, Severity.Fine, LogCategory.General, "FC ({0}, {1}): cr synth", hashCode, requestString);
        }
        public static void DoLogDebug_114115_FindContract_contract_found_create_synth_contract_object(string hashCode, string requestString)
        {
            TraceEvent(114115, Severity.Fine, LogCategory.General, "FC ({0}, {1}): cr synth", hashCode, requestString);
        }

        /// <summary>
        /// Id 114116 at Info. error fills {2}, and the format ends with a period after it.
        /// </summary>
        public static void _LogInfo_114116_FindContract_on_create_contract_object_exch(string hashCode, string requestString, string error)
        {
            TraceEvent_no_check(114116, Severity.Info, LogCategory.General, "FC ({0}, {1}): on_cr_co(exch), err: {2}.", hashCode, requestString, error);
        }
        public static void DoLogInfo_114116_FindContract_on_create_contract_object_exch(string hashCode, string requestString, string error)
        {
            TraceEvent(114116, Severity.Info, LogCategory.General, "FC ({0}, {1}): on_cr_co(exch), err: {2}.", hashCode, requestString, error);
        }

        /// <summary>
        /// Id 114117 at Info. It mirrors 114116 with "synth" in the text.
        /// </summary>
        public static void _LogInfo_114117_FindContract_on_create_contract_object_synth(string hashCode, string requestString, string error)
        {
            TraceEvent_no_check(114117, Severity.Info, LogCategory.General, "FC ({0}, {1}): on_cr_co(synth), err: {2}.", hashCode, requestString, error);
        }
        public static void DoLogInfo_114117_FindContract_on_create_contract_object_synth(string hashCode, string requestString, string error)
        {
            TraceEvent(114117, Severity.Info, LogCategory.General, "FC ({0}, {1}): on_cr_co(synth), err: {2}.", hashCode, requestString, error);
        }

        /// <summary>
        /// Id 114118 at Info with two values and fixed text after the colon.
        /// </summary>
        public static void _LogInfo_114118_FindContract_autospreaderContractReady_launching_find_autospreader_instrument(string hashCode, string requestString)
        {
            TraceEvent_no_check(114118, Severity.Info, LogCategory.General, "FC ({0}, {1}): ASContractReady. Do FindASInstrReq.", hashCode, requestString);
        }
        public static void DoLogInfo_114118_FindContract_autospreaderContractReady_launching_find_autospreader_instrument(string hashCode, string requestString)
        {
            TraceEvent(114118, Severity.Info, LogCategory.General, "FC ({0}, {1}): ASContractReady. Do FindASInstrReq.", hashCode, requestString);
        }

        /// <summary>
        /// Id 114119 at Info: error fills {2} and the instrument object fills {3}.
        /// </summary>
        public static void _LogInfo_114119_FindContract_find_autospreader_instrument_completed(string hashCode, string requestString, string error, object instrument)
        {
            TraceEvent_no_check(114119, Severity.Info, LogCategory.General, "FC ({0}, {1}): findASInstrCompleted. err: {2}, i: {3}", hashCode, requestString, error, instrument);
        }
        public static void DoLogInfo_114119_FindContract_find_autospreader_instrument_completed(string hashCode, string requestString, string error, object instrument)
        {
            TraceEvent(114119, Severity.Info, LogCategory.General, "FC ({0}, {1}): findASInstrCompleted. err: {2}, i: {3}", hashCode, requestString, error, instrument);
        }

        /// <summary>
        /// Id 114120 at Info. The EnablePNL bool is marshalled as one byte and is the only value.
        /// </summary>
        public static void _LogInfo_114120_InflightOrderTracker_started([MarshalAs(UnmanagedType.U1)] bool EnablePNL)
        {
            TraceEvent_no_check(114120, Severity.Info, LogCategory.General, "EnablePNL Property is {0}", EnablePNL);
        }
        public static void DoLogInfo_114120_InflightOrderTracker_started([MarshalAs(UnmanagedType.U1)] bool EnablePNL)
        {
            TraceEvent(114120, Severity.Info, LogCategory.General, "EnablePNL Property is {0}", EnablePNL);
        }

        /// <summary>
        /// Id 114121 at Info, again logging only the EnablePNL bool.
        /// </summary>
        public static void _LogInfo_114121_InflightOrderTracker_enablePNL_changed([MarshalAs(UnmanagedType.U1)] bool EnablePNL)
        {
            TraceEvent_no_check(114121, Severity.Info, LogCategory.General, "InflightOrderTracker EnablePNL Property changed {0}", EnablePNL);
        }
        public static void DoLogInfo_114121_InflightOrderTracker_enablePNL_changed([MarshalAs(UnmanagedType.U1)] bool EnablePNL)
        {
            TraceEvent(114121, Severity.Info, LogCategory.General, "InflightOrderTracker EnablePNL Property changed {0}", EnablePNL);
        }

        /// <summary>
        /// Id 114122 uses the Fills category at Info, so the Fills bit (4) in s_categories does not
        /// affect it.
        /// </summary>
        public static void _LogInfo_Fills_114122_FillSubscription_RequestFillBookSnapshot(string subId)
        {
            TraceEvent_no_check(114122, Severity.Info, LogCategory.Fills, "{0} : RequestFillBookSnapshot", subId);
        }
        public static void DoLogInfo_Fills_114122_FillSubscription_RequestFillBookSnapshot(string subId)
        {
            TraceEvent(114122, Severity.Info, LogCategory.Fills, "{0} : RequestFillBookSnapshot", subId);
        }

        /// <summary>
        /// Id 114123 uses the Orders category at Info, so it is not gated by the Orders bit.
        /// </summary>
        public static void _LogInfo_Orders_114123_OrderSubscription_RequestOrderBookSnapshot(string subId)
        {
            TraceEvent_no_check(114123, Severity.Info, LogCategory.Orders, "{0} : RequestOrderBookSnapshot", subId);
        }
        public static void DoLogInfo_Orders_114123_OrderSubscription_RequestOrderBookSnapshot(string subId)
        {
            TraceEvent(114123, Severity.Info, LogCategory.Orders, "{0} : RequestOrderBookSnapshot", subId);
        }

        /// <summary>
        /// Id 114124 at Info with the Orders category: subId and an int count.
        /// </summary>
        public static void _LogInfo_Orders_114124_OrderSubscription_OnOrderBookCurrentSnapshot(string subId, int count)
        {
            TraceEvent_no_check(114124, Severity.Info, LogCategory.Orders, "{0} : snapshot, count: {1}", subId, count);
        }
        public static void DoLogInfo_Orders_114124_OrderSubscription_OnOrderBookCurrentSnapshot(string subId, int count)
        {
            TraceEvent(114124, Severity.Info, LogCategory.Orders, "{0} : snapshot, count: {1}", subId, count);
        }

        /// <summary>
        /// Id 114125 at Info with the Fills category: subId, the gateway object and count.
        /// </summary>
        public static void _LogInfo_Fills_114125_FillSubscription_OnFillCurrentSnapshot(string subId, object gw, int count)
        {
            TraceEvent_no_check(114125, Severity.Info, LogCategory.Fills, "{0} : snapshot for {1}, count: {2}", subId, gw, count);
        }
        public static void DoLogInfo_Fills_114125_FillSubscription_OnFillCurrentSnapshot(string subId, object gw, int count)
        {
            TraceEvent(114125, Severity.Info, LogCategory.Fills, "{0} : snapshot for {1}, count: {2}", subId, gw, count);
        }

        /// <summary>
        /// Id 114126 at Info with the Fills category. It has the same three-value layout as 114125
        /// with "bulk fill" text.
        /// </summary>
        public static void _LogInfo_Fills_114126_FillSubscription_OnBulkFill(string subId, object gw, int count)
        {
            TraceEvent_no_check(114126, Severity.Info, LogCategory.Fills, "{0} : bulk fill for {1}, count: {2}", subId, gw, count);
        }
        public static void DoLogInfo_Fills_114126_FillSubscription_OnBulkFill(string subId, object gw, int count)
        {
            TraceEvent(114126, Severity.Info, LogCategory.Fills, "{0} : bulk fill for {1}, count: {2}", subId, gw, count);
        }

        /// <summary>
        /// Id 114127 at Warning: gateway, feedType and message.
        /// </summary>
        public static void _LogWarning_114127_LicenseExpiring(object gateway, object feedType, string message)
        {
            TraceEvent_no_check(114127, Severity.Warning, LogCategory.General, "License is about to expire. Reporting gateway: {0} ({1} feed). Message: {2}", gateway, feedType, message);
        }
        public static void DoLogWarning_114127_LicenseExpiring(object gateway, object feedType, string message)
        {
            TraceEvent(114127, Severity.Warning, LogCategory.General, "License is about to expire. Reporting gateway: {0} ({1} feed). Message: {2}", gateway, feedType, message);
        }

        /// <summary>
        /// Id 114128 at Warning. It adds ipAddress as {2}, so message moves to {3}.
        /// </summary>
        public static void _LogWarning_114128_GatewayLicenseExpiring(object gateway, object feedType, object ipAddress, string message)
        {
            TraceEvent_no_check(114128, Severity.Warning, LogCategory.General, "Gateway license is about to expire. Reporting gateway: {0} ({1} feed, ip: {2}). Message: {3}", gateway, feedType, ipAddress, message);
        }
        public static void DoLogWarning_114128_GatewayLicenseExpiring(object gateway, object feedType, object ipAddress, string message)
        {
            TraceEvent(114128, Severity.Warning, LogCategory.General, "Gateway license is about to expire. Reporting gateway: {0} ({1} feed, ip: {2}). Message: {3}", gateway, feedType, ipAddress, message);
        }

        /// <summary>
        /// Id 114129 at Error, with the same three-value layout as 114127.
        /// </summary>
        public static void _LogError_114129_NoLicense(object gateway, object feedType, string message)
        {
            TraceEvent_no_check(114129, Severity.Error, LogCategory.General, "No license available. Reporting gateway: {0} ({1} feed). Message: {2}", gateway, feedType, message);
        }
        public static void DoLogError_114129_NoLicense(object gateway, object feedType, string message)
        {
            TraceEvent(114129, Severity.Error, LogCategory.General, "No license available. Reporting gateway: {0} ({1} feed). Message: {2}", gateway, feedType, message);
        }

        /// <summary>
        /// Id 114130 at Error, with the same three-value layout as 114127.
        /// </summary>
        public static void _LogError_114130_InvalidLicense(object gateway, object feedType, string message)
        {
            TraceEvent_no_check(114130, Severity.Error, LogCategory.General, "License is invalid. Reporting gateway: {0} ({1} feed). Message: {2}", gateway, feedType, message);
        }
        public static void DoLogError_114130_InvalidLicense(object gateway, object feedType, string message)
        {
            TraceEvent(114130, Severity.Error, LogCategory.General, "License is invalid. Reporting gateway: {0} ({1} feed). Message: {2}", gateway, feedType, message);
        }

        /// <summary>
        /// Id 114131 at Info with no arguments.
        /// </summary>
        public static void _LogInfo_114131_UL_JALVOZO_UserMgtAutoGenerated()
        {
            TraceEvent_no_check(114131, Severity.Info, LogCategory.General, "User's MGT are auto generated");
        }
        public static void DoLogInfo_114131_UL_JALVOZO_UserMgtAutoGenerated()
        {
            TraceEvent(114131, Severity.Info, LogCategory.General, "User's MGT are auto generated");
        }

        /// <summary>
        /// Id 114132 at Warning with no arguments.
        /// </summary>
        public static void _LogWarning_114132_SOLMEDEX_HUB()
        {
            TraceEvent_no_check(114132, Severity.Warning, LogCategory.General, "User with Auto Generated MGT has invalid Generated Method MGT");
        }
        public static void DoLogWarning_114132_SOLMEDEX_HUB()
        {
            TraceEvent(114132, Severity.Warning, LogCategory.General, "User with Auto Generated MGT has invalid Generated Method MGT");
        }

        /// <summary>
        /// Id 114133 at Info with no arguments.
        /// </summary>
        public static void _LogInfo_114133_GatewayStatusTracker_Constructor()
        {
            TraceEvent_no_check(114133, Severity.Info, LogCategory.General, "Login to Order Feeds is delayed");
        }
        public static void DoLogInfo_114133_GatewayStatusTracker_Constructor()
        {
            TraceEvent(114133, Severity.Info, LogCategory.General, "Login to Order Feeds is delayed");
        }

        /// <summary>
        /// Id 114134 at Info with no arguments. It pairs with 114135 for the fill side.
        /// </summary>
        public static void _LogInfo_114134_GatewayStatusTracker_StartOrderFeed()
        {
            TraceEvent_no_check(114134, Severity.Info, LogCategory.General, "Starting Order Feed login");
        }
        public static void DoLogInfo_114134_GatewayStatusTracker_StartOrderFeed()
        {
            TraceEvent(114134, Severity.Info, LogCategory.General, "Starting Order Feed login");
        }

        /// <summary>
        /// Id 114135 at Info with no arguments.
        /// </summary>
        public static void _LogInfo_114135_GatewayStatusTracker_StartFillFeed()
        {
            TraceEvent_no_check(114135, Severity.Info, LogCategory.General, "Starting Fill Feed login");
        }
        public static void DoLogInfo_114135_GatewayStatusTracker_StartFillFeed()
        {
            TraceEvent(114135, Severity.Info, LogCategory.General, "Starting Fill Feed login");
        }

        /// <summary>
        /// Id 114136 at Fine with the Orders category. The checked variant needs bit 2 set. For
        /// example, s_categories = Fills (4) gives 4 &amp; 2 = 0, so it is dropped.
        /// </summary>
        public static void _LogDebug_Orders_114136_OrderSub_order_added(string subId, string orderDump, string msg, [MarshalAs(UnmanagedType.U1)] bool inCancelReplace)
        {
            TraceEvent_no_check(114136, Severity.Fine, LogCategory.Orders, "{0} : Order added. {1}; Msg: {2}; CR: {3}", subId, orderDump, msg, inCancelReplace);
        }
        public static void DoLogDebug_Orders_114136_OrderSub_order_added(string subId, string orderDump, string msg, [MarshalAs(UnmanagedType.U1)] bool inCancelReplace)
        {
            TraceEvent(114136, Severity.Fine, LogCategory.Orders, "{0} : Order added. {1}; Msg: {2}; CR: {3}", subId, orderDump, msg, inCancelReplace);
        }

        /// <summary>
        /// Id 114137 at Fine with the Orders category: subId, orderDump and message.
        /// </summary>
        public static void _LogDebug_Orders_114137_OrderSub_order_rejected(string subId, string orderDump, string message)
        {
            TraceEvent_no_check(114137, Severity.Fine, LogCategory.Orders, "{0} : Order rejected. {1}; Msg: {2}", subId, orderDump, message);
        }
        public static void DoLogDebug_Orders_114137_OrderSub_order_rejected(string subId, string orderDump, string message)
        {
            TraceEvent(114137, Severity.Fine, LogCategory.Orders, "{0} : Order rejected. {1}; Msg: {2}", subId, orderDump, message);
        }

        /// <summary>
        /// Id 114138 at Fine with the Orders category and five values. The cancel/replace flag is
        /// marshalled as one byte and fills {4}.
        /// </summary>
        public static void _LogDebug_Orders_114138_OrderSub_order_deleted(string subId, string deletedUpdateDump, string oldOrderDump, string msg, [MarshalAs(UnmanagedType.U1)] bool isCancelReplace)
        {
            TraceEvent_no_check(114138, Severity.Fine, LogCategory.Orders, "{0} : Order deleted. DelUp: {1}; Old: {2}; Msg: {3}; CR: {4}", subId, deletedUpdateDump, oldOrderDump, msg, isCancelReplace);
        }
        public static void DoLogDebug_Orders_114138_OrderSub_order_deleted(string subId, string deletedUpdateDump, string oldOrderDump, string msg, [MarshalAs(UnmanagedType.U1)] bool isCancelReplace)
        {
            TraceEvent(114138, Severity.Fine, LogCategory.Orders, "{0} : Order deleted. DelUp: {1}; Old: {2}; Msg: {3}; CR: {4}", subId, deletedUpdateDump, oldOrderDump, msg, isCancelReplace);
        }

        /// <summary>
        /// Id 114139 at Fine with the Orders category. The new order dump comes before the old one.
        /// </summary>
        public static void _LogDebug_Orders_114139_OrderSub_order_updated(string subId, string newOrderDump, string oldOrderDump, string msg)
        {
            TraceEvent_no_check(114139, Severity.Fine, LogCategory.Orders, "{0} : Order updated. New: {1}; Old: {2}; Msg: {3}", subId, newOrderDump, oldOrderDump, msg);
        }
        public static void DoLogDebug_Orders_114139_OrderSub_order_updated(string subId, string newOrderDump, string oldOrderDump, string msg)
        {
            TraceEvent(114139, Severity.Fine, LogCategory.Orders, "{0} : Order updated. New: {1}; Old: {2}; Msg: {3}", subId, newOrderDump, oldOrderDump, msg);
        }

        /// <summary>
        /// Id 114140 at Fine with the Orders category and six string values, ending with fillType
        /// and msg.
        /// </summary>
        public static void _LogDebug_Orders_114140_OrderSub_order_filled(string subId, string newOrderDump, string oldOrderDump, string fillDump, string fillType, string msg)
        {
            TraceEvent_no_check(114140, Severity.Fine, LogCategory.Orders, "{0} : Order filled. New: {1}; Old: {2}; Fill: {3}; T: {4}; Msg: {5}", subId, newOrderDump, oldOrderDump, fillDump, fillType, msg);
        }
        public static void DoLogDebug_Orders_114140_OrderSub_order_filled(string subId, string newOrderDump, string oldOrderDump, string fillDump, string fillType, string msg)
        {
            TraceEvent(114140, Severity.Fine, LogCategory.Orders, "{0} : Order filled. New: {1}; Old: {2}; Fill: {3}; T: {4}; Msg: {5}", subId, newOrderDump, oldOrderDump, fillDump, fillType, msg);
        }

        /// <summary>
        /// Id 114141 uses the Orders category at Warning, so it is written whenever Warning is
        /// enabled, whatever s_categories holds.
        /// </summary>
        public static void _LogWarning_Orders_114141_OrderSub_order_status_unknown(string subId, string orderDump, string msg)
        {
            TraceEvent_no_check(114141, Severity.Warning, LogCategory.Orders, "{0} : Order status unknown. {1}, Msg: {2}", subId, orderDump, msg);
        }
        public static void DoLogWarning_Orders_114141_OrderSub_order_status_unknown(string subId, string orderDump, string msg)
        {
            TraceEvent(114141, Severity.Warning, LogCategory.Orders, "{0} : Order status unknown. {1}, Msg: {2}", subId, orderDump, msg);
        }

        /// <summary>
        /// Id 114142 at Fine with the Orders category, logging subId and fillDump.
        /// </summary>
        public static void _LogDebug_Orders_114142_OrderSub_unmatched_fill(string subId, string fillDump)
        {
            TraceEvent_no_check(114142, Severity.Fine, LogCategory.Orders, "{0} : Unmatched fill. {1}", subId, fillDump);
        }
        public static void DoLogDebug_Orders_114142_OrderSub_unmatched_fill(string subId, string fillDump)
        {
            TraceEvent(114142, Severity.Fine, LogCategory.Orders, "{0} : Unmatched fill. {1}", subId, fillDump);
        }

        /// <summary>
        /// Id 114143 at Fine with the Orders category, with orderCount boxed into {1}.
        /// </summary>
        public static void _LogDebug_Orders_114143_OrderSub_orderbook_snapshot(string subId, int orderCount)
        {
            TraceEvent_no_check(114143, Severity.Fine, LogCategory.Orders, "{0} : Order book snapshot received. Orders: {1}", subId, orderCount);
        }
        public static void DoLogDebug_Orders_114143_OrderSub_orderbook_snapshot(string subId, int orderCount)
        {
            TraceEvent(114143, Severity.Fine, LogCategory.Orders, "{0} : Order book snapshot received. Orders: {1}", subId, orderCount);
        }

        /// <summary>
        /// Id 114144 at Error with the Orders category. The Sok parameter fills the "SOK:"
        /// position.
        /// </summary>
        public static void _LogError_Orders_114144_OrderSub_order_timeout(string subId, string Sok)
        {
            TraceEvent_no_check(114144, Severity.Error, LogCategory.Orders, "{0} : Order timeout. SOK: {1}", subId, Sok);
        }
        public static void DoLogError_Orders_114144_OrderSub_order_timeout(string subId, string Sok)
        {
            TraceEvent(114144, Severity.Error, LogCategory.Orders, "{0} : Order timeout. SOK: {1}", subId, Sok);
        }

        /// <summary>
        /// Id 114145 at Fine with the Orders category. isOwner is marshalled as one byte and fills
        /// {2}.
        /// </summary>
        public static void _LogDebug_Orders_114145_OrderSub_workup_owner_updated(string subId, string sok, [MarshalAs(UnmanagedType.U1)] bool isOwner)
        {
            TraceEvent_no_check(114145, Severity.Fine, LogCategory.Orders, "{0} : workup owner updated. SOK {1}, owner: {2}", subId, sok, isOwner);
        }
        public static void DoLogDebug_Orders_114145_OrderSub_workup_owner_updated(string subId, string sok, [MarshalAs(UnmanagedType.U1)] bool isOwner)
        {
            TraceEvent(114145, Severity.Fine, LogCategory.Orders, "{0} : workup owner updated. SOK {1}, owner: {2}", subId, sok, isOwner);
        }

        /// <summary>
        /// Id 114146 at Fine with the Orders category. It pairs with 114147 for removal of the same
        /// sok.
        /// </summary>
        public static void _LogDebug_Orders_114146_OrderSub_sok_filter_added(string subId, string sok)
        {
            TraceEvent_no_check(114146, Severity.Fine, LogCategory.Orders, "{0} : SOK filter added. SOK {1}", subId, sok);
        }
        public static void DoLogDebug_Orders_114146_OrderSub_sok_filter_added(string subId, string sok)
        {
            TraceEvent(114146, Severity.Fine, LogCategory.Orders, "{0} : SOK filter added. SOK {1}", subId, sok);
        }

        /// <summary>
        /// Id 114147 at Fine with the Orders category.
        /// </summary>
        public static void _LogDebug_Orders_114147_OrderSub_sok_filter_removed(string subId, string sok)
        {
            TraceEvent_no_check(114147, Severity.Fine, LogCategory.Orders, "{0} : SOK filter removed. SOK {1}", subId, sok);
        }
        public static void DoLogDebug_Orders_114147_OrderSub_sok_filter_removed(string subId, string sok)
        {
            TraceEvent(114147, Severity.Fine, LogCategory.Orders, "{0} : SOK filter removed. SOK {1}", subId, sok);
        }

        /// <summary>
        /// Id 114148 at Fine with the Fills category, so the checked variant needs bit 4. With
        /// s_categories = All (-1), any such message passes.
        /// </summary>
        public static void _LogDebug_Fills_114148_FillSub_sok_filter_added(string subId, string sok)
        {
            TraceEvent_no_check(114148, Severity.Fine, LogCategory.Fills, "{0} : Fill SOK filter added. SOK {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114148_FillSub_sok_filter_added(string subId, string sok)
        {
            TraceEvent(114148, Severity.Fine, LogCategory.Fills, "{0} : Fill SOK filter added. SOK {1}", subId, sok);
        }

        /// <summary>
        /// Id 114149 at Fine with the Fills category: the removal entry matching 114148.
        /// </summary>
        public static void _LogDebug_Fills_114149_FillSub_sok_filter_removed(string subId, string sok)
        {
            TraceEvent_no_check(114149, Severity.Fine, LogCategory.Fills, "{0} : Fill SOK filter removed. SOK {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114149_FillSub_sok_filter_removed(string subId, string sok)
        {
            TraceEvent(114149, Severity.Fine, LogCategory.Fills, "{0} : Fill SOK filter removed. SOK {1}", subId, sok);
        }

        /// <summary>
        /// Id 114150 at Info with the Fills category, so the category does not gate it.
        /// </summary>
        public static void _LogInfo_Fills_114150_FillSub_stopped(string subId)
        {
            TraceEvent_no_check(114150, Severity.Info, LogCategory.Fills, "{0} : stopped", subId);
        }
        public static void DoLogInfo_Fills_114150_FillSub_stopped(string subId)
        {
            TraceEvent(114150, Severity.Info, LogCategory.Fills, "{0} : stopped", subId);
        }

        /// <summary>
        /// Id 114151 at Fine with the Fills category. It pairs with 114152 to bracket one gateway's
        /// fill list.
        /// </summary>
        public static void _LogDebug_Fills_114151_FillSub_list_start(string subId, object gw)
        {
            TraceEvent_no_check(114151, Severity.Fine, LogCategory.Fills, "{0} : fill list start {1}", subId, gw);
        }
        public static void DoLogDebug_Fills_114151_FillSub_list_start(string subId, object gw)
        {
            TraceEvent(114151, Severity.Fine, LogCategory.Fills, "{0} : fill list start {1}", subId, gw);
        }

        /// <summary>
        /// Id 114152 at Fine with the Fills category: the closing entry for 114151, matched by
        /// subId and gw.
        /// </summary>
        public static void _LogDebug_Fills_114152_FillSub_list_end(string subId, object gw)
        {
            TraceEvent_no_check(114152, Severity.Fine, LogCategory.Fills, "{0} : fill list end {1}", subId, gw);
        }
        public static void DoLogDebug_Fills_114152_FillSub_list_end(string subId, object gw)
        {
            TraceEvent(114152, Severity.Fine, LogCategory.Fills, "{0} : fill list end {1}", subId, gw);
        }

        /// <summary>
        /// Id 114153 at Fine with the Fills category, logging fillDump.
        /// </summary>
        public static void _LogDebug_Fills_114153_FillSub_fill_added(string subId, string fillDump)
        {
            TraceEvent_no_check(114153, Severity.Fine, LogCategory.Fills, "{0} : fill added. {1}", subId, fillDump);
        }
        public static void DoLogDebug_Fills_114153_FillSub_fill_added(string subId, string fillDump)
        {
            TraceEvent(114153, Severity.Fine, LogCategory.Fills, "{0} : fill added. {1}", subId, fillDump);
        }

        /// <summary>
        /// Id 114154 at Fine with the Fills category, logging fillDump.
        /// </summary>
        public static void _LogDebug_Fills_114154_FillSub_fill_amended(string subId, string fillDump)
        {
            TraceEvent_no_check(114154, Severity.Fine, LogCategory.Fills, "{0} : fill amended. {1}", subId, fillDump);
        }
        public static void DoLogDebug_Fills_114154_FillSub_fill_amended(string subId, string fillDump)
        {
            TraceEvent(114154, Severity.Fine, LogCategory.Fills, "{0} : fill amended. {1}", subId, fillDump);
        }

        /// <summary>
        /// Id 114155 at Fine with the Fills category, logging fillDump.
        /// </summary>
        public static void _LogDebug_Fills_114155_FillSub_fill_deleted(string subId, string fillDump)
        {
            TraceEvent_no_check(114155, Severity.Fine, LogCategory.Fills, "{0} : fill deleted. {1}", subId, fillDump);
        }
        public static void DoLogDebug_Fills_114155_FillSub_fill_deleted(string subId, string fillDump)
        {
            TraceEvent(114155, Severity.Fine, LogCategory.Fills, "{0} : fill deleted. {1}", subId, fillDump);
        }

        /// <summary>
        /// Id 114156 at Info with the Fills category: subId and the sokFilter string.
        /// </summary>
        public static void _LogInfo_Fills_114156_FillSub_started(string subId, string sokFilter)
        {
            TraceEvent_no_check(114156, Severity.Info, LogCategory.Fills, "{0} : started. SOK filter: {1}", subId, sokFilter);
        }
        public static void DoLogInfo_Fills_114156_FillSub_started(string subId, string sokFilter)
        {
            TraceEvent(114156, Severity.Info, LogCategory.Fills, "{0} : started. SOK filter: {1}", subId, sokFilter);
        }

        /// <summary>
        /// Id 114157 at Info with the Orders category. It mirrors 114156 for orders.
        /// </summary>
        public static void _LogInfo_Orders_114157_OrderSub_started(string subId, string sokFilter)
        {
            TraceEvent_no_check(114157, Severity.Info, LogCategory.Orders, "{0} : started. SOK filter: {1}", subId, sokFilter);
        }
        public static void DoLogInfo_Orders_114157_OrderSub_started(string subId, string sokFilter)
        {
            TraceEvent(114157, Severity.Info, LogCategory.Orders, "{0} : started. SOK filter: {1}", subId, sokFilter);
        }

        /// <summary>
        /// Id 114158 at Info with the Orders category: the stop entry matching 114157.
        /// </summary>
        public static void _LogInfo_Orders_114158_OrderSub_stopped(string subId)
        {
            TraceEvent_no_check(114158, Severity.Info, LogCategory.Orders, "{0} : stopped", subId);
        }
        public static void DoLogInfo_Orders_114158_OrderSub_stopped(string subId)
        {
            TraceEvent(114158, Severity.Info, LogCategory.Orders, "{0} : stopped", subId);
        }

        /// <summary>
        /// Id 114159 at Fine with the Orders category and five values. The two bools are marshalled
        /// as single bytes and fill "SRM:" and "isM:".
        /// </summary>
        public static void _LogDebug_Orders_114159_session_send_single_order(string session, string orderType, string orderDump, [MarshalAs(UnmanagedType.U1)] bool skipRiskManager, [MarshalAs(UnmanagedType.U1)] bool isManagement)
        {
            TraceEvent_no_check(114159, Severity.Fine, LogCategory.Orders, "{0} : s_order T: {1}; {2}; SRM: {3}; isM: {4}", session, orderType, orderDump, skipRiskManager, isManagement);
        }
        public static void DoLogDebug_Orders_114159_session_send_single_order(string session, string orderType, string orderDump, [MarshalAs(UnmanagedType.U1)] bool skipRiskManager, [MarshalAs(UnmanagedType.U1)] bool isManagement)
        {
            TraceEvent(114159, Severity.Fine, LogCategory.Orders, "{0} : s_order T: {1}; {2}; SRM: {3}; isM: {4}", session, orderType, orderDump, skipRiskManager, isManagement);
        }

        /// <summary>
        /// Id 114160 at Fine with the Orders category: session and orderDump.
        /// </summary>
        public static void _LogDebug_Orders_114160_session_send_single_as_order(string session, string orderDump)
        {
            TraceEvent_no_check(114160, Severity.Fine, LogCategory.Orders, "{0} : s_as_order {1}", session, orderDump);
        }
        public static void DoLogDebug_Orders_114160_session_send_single_as_order(string session, string orderDump)
        {
            TraceEvent(114160, Severity.Fine, LogCategory.Orders, "{0} : s_as_order {1}", session, orderDump);
        }

        /// <summary>
        /// Id 114161 at Fine with the Orders category, with count boxed into {1}.
        /// </summary>
        public static void _LogDebug_Orders_114161_session_send_batch_as(string session, int count)
        {
            TraceEvent_no_check(114161, Severity.Fine, LogCategory.Orders, "{0} : sending batch of {1} Autospreader orders as single orders", session, count);
        }
        public static void DoLogDebug_Orders_114161_session_send_batch_as(string session, int count)
        {
            TraceEvent(114161, Severity.Fine, LogCategory.Orders, "{0} : sending batch of {1} Autospreader orders as single orders", session, count);
        }

        /// <summary>
        /// Id 114162 at Fine with the Orders category. n and count form "{1}/{2}", so n = 3 and
        /// count = 10 read "batch 3/10".
        /// </summary>
        public static void _LogDebug_Orders_114162_session_send_batch_order(string session, int n, int count, string orderType, string orderDump, [MarshalAs(UnmanagedType.U1)] bool skipRiskManager, [MarshalAs(UnmanagedType.U1)] bool isManagement)
        {
            TraceEvent_no_check(114162, Severity.Fine, LogCategory.Orders, "{0} : batch {1}/{2} : T: {3}; {4}; SRM: {5}; isM: {6}", session, n, count, orderType, orderDump, skipRiskManager, isManagement);
        }
        public static void DoLogDebug_Orders_114162_session_send_batch_order(string session, int n, int count, string orderType, string orderDump, [MarshalAs(UnmanagedType.U1)] bool skipRiskManager, [MarshalAs(UnmanagedType.U1)] bool isManagement)
        {
            TraceEvent(114162, Severity.Fine, LogCategory.Orders, "{0} : batch {1}/{2} : T: {3}; {4}; SRM: {5}; isM: {6}", session, n, count, orderType, orderDump, skipRiskManager, isManagement);
        }

        /// <summary>
        /// Id 114163 at Fine with the General category. isPnlEnabled fills {1} and tradebookHash
        /// fills {2}.
        /// </summary>
        public static void _LogDebug_General_114163_tradesub_started(string subId, [MarshalAs(UnmanagedType.U1)] bool isPnlEnabled, int tradebookHash)
        {
            TraceEvent_no_check(114163, Severity.Fine, LogCategory.General, "{0} : started. pnl: {1}. TradeBook hash: {2}", subId, isPnlEnabled, tradebookHash);
        }
        public static void DoLogDebug_General_114163_tradesub_started(string subId, [MarshalAs(UnmanagedType.U1)] bool isPnlEnabled, int tradebookHash)
        {
            TraceEvent(114163, Severity.Fine, LogCategory.General, "{0} : started. pnl: {1}. TradeBook hash: {2}", subId, isPnlEnabled, tradebookHash);
        }

        /// <summary>
        /// Id 114164 at Fine with the General category, logging subId.
        /// </summary>
        public static void _LogDebug_General_114164_tradesub_stopped(string subId)
        {
            TraceEvent_no_check(114164, Severity.Fine, LogCategory.General, "{0} : stopped", subId);
        }
        public static void DoLogDebug_General_114164_tradesub_stopped(string subId)
        {
            TraceEvent(114164, Severity.Fine, LogCategory.General, "{0} : stopped", subId);
        }

        /// <summary>
        /// Id 114165 at Fine with the Fills category, logging subId and sok.
        /// </summary>
        public static void _LogDebug_Fills_114165_tradesub_fill_amended(string subId, string sok)
        {
            TraceEvent_no_check(114165, Severity.Fine, LogCategory.Fills, "{0} : fill amended. SOK: {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114165_tradesub_fill_amended(string subId, string sok)
        {
            TraceEvent(114165, Severity.Fine, LogCategory.Fills, "{0} : fill amended. SOK: {1}", subId, sok);
        }

        /// <summary>
        /// Id 114166 at Fine with the Fills category, logging subId and sok.
        /// </summary>
        public static void _LogDebug_Fills_114166_tradesub_fill_deleted(string subId, string sok)
        {
            TraceEvent_no_check(114166, Severity.Fine, LogCategory.Fills, "{0} : fill deleted. SOK: {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114166_tradesub_fill_deleted(string subId, string sok)
        {
            TraceEvent(114166, Severity.Fine, LogCategory.Fills, "{0} : fill deleted. SOK: {1}", subId, sok);
        }

        /// <summary>
        /// Id 114167 at Fine with the Fills category, logging subId and sok.
        /// </summary>
        public static void _LogDebug_Fills_114167_tradesub_admin_fill_added(string subId, string sok)
        {
            TraceEvent_no_check(114167, Severity.Fine, LogCategory.Fills, "{0} : admin fill added. SOK: {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114167_tradesub_admin_fill_added(string subId, string sok)
        {
            TraceEvent(114167, Severity.Fine, LogCategory.Fills, "{0} : admin fill added. SOK: {1}", subId, sok);
        }

        /// <summary>
        /// Id 114168 at Fine with the Fills category, logging subId and sok.
        /// </summary>
        public static void _LogDebug_Fills_114168_tradesub_fill_record_added(string subId, string sok)
        {
            TraceEvent_no_check(114168, Severity.Fine, LogCategory.Fills, "{0} : fill record added. SOK: {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114168_tradesub_fill_record_added(string subId, string sok)
        {
            TraceEvent(114168, Severity.Fine, LogCategory.Fills, "{0} : fill record added. SOK: {1}", subId, sok);
        }

        /// <summary>
        /// Id 114169 at Fine with the Fills category, using the same two-value layout as 114168.
        /// </summary>
        public static void _LogDebug_Fills_114169_tradesub_unmatched_fill(string subId, string sok)
        {
            TraceEvent_no_check(114169, Severity.Fine, LogCategory.Fills, "{0} : fill record added. SOK: {1}", subId, sok);
        }
        public static void DoLogDebug_Fills_114169_tradesub_unmatched_fill(string subId, string sok)
        {
            TraceEvent(114169, Severity.Fine, LogCategory.Fills, "{0} : fill record added. SOK: {1}", subId, sok);
        }

        /// <summary>
        /// Id 114170 at Fine with the Fills category. connKey is passed as object into the "feed:"
        /// position.
        /// </summary>
        public static void _LogDebug_Fills_114170_tradesub_fill_list_start(string subId, object connKey)
        {
            TraceEvent_no_check(114170, Severity.Fine, LogCategory.Fills, "{0} : fill list start. feed: {1}", subId, connKey);
        }
        public static void DoLogDebug_Fills_114170_tradesub_fill_list_start(string subId, object connKey)
        {
            TraceEvent(114170, Severity.Fine, LogCategory.Fills, "{0} : fill list start. feed: {1}", subId, connKey);
        }

        /// <summary>
        /// Id 114171 at Fine with the Fills category: the closing entry for 114170.
        /// </summary>
        public static void _LogDebug_Fills_114171_tradesub_fill_list_end(string subId, object connKey)
        {
            TraceEvent_no_check(114171, Severity.Fine, LogCategory.Fills, "{0} : fill list end. feed: {1}", subId, connKey);
        }
        public static void DoLogDebug_Fills_114171_tradesub_fill_list_end(string subId, object connKey)
        {
            TraceEvent(114171, Severity.Fine, LogCategory.Fills, "{0} : fill list end. feed: {1}", subId, connKey);
        }

        /// <summary>
        /// Id 114172 at Fine with the Fills category, with count boxed into "items:".
        /// </summary>
        public static void _LogDebug_Fills_114172_tradesub_fill_book_download(string subId, int count)
        {
            TraceEvent_no_check(114172, Severity.Fine, LogCategory.Fills, "{0} : fill book download. items: {1}", subId, count);
        }
        public static void DoLogDebug_Fills_114172_tradesub_fill_book_download(string subId, int count)
        {
            TraceEvent(114172, Severity.Fine, LogCategory.Fills, "{0} : fill book download. items: {1}", subId, count);
        }

        /// <summary>
        /// Id 114173 at Fine with the Orders category: subId, sok and msg.
        /// </summary>
        public static void _LogDebug_Orders_114173_tradesub_order_updated(string subId, string sok, string msg)
        {
            TraceEvent_no_check(114173, Severity.Fine, LogCategory.Orders, "{0} : order updated. SOK: {1}, msg: {2}", subId, sok, msg);
        }
        public static void DoLogDebug_Orders_114173_tradesub_order_updated(string subId, string sok, string msg)
        {
            TraceEvent(114173, Severity.Fine, LogCategory.Orders, "{0} : order updated. SOK: {1}, msg: {2}", subId, sok, msg);
        }

        /// <summary>
        /// Id 114174 at Fine with the Orders category. Unlike 114141, which is Warning, this one
        /// can be suppressed by the Orders bit.
        /// </summary>
        public static void _LogDebug_Orders_114174_tradesub_order_status_unknown(string subId, string sok, string msg)
        {
            TraceEvent_no_check(114174, Severity.Fine, LogCategory.Orders, "{0} : order status unknown. SOK: {1}, msg: {2}", subId, sok, msg);
        }
        public static void DoLogDebug_Orders_114174_tradesub_order_status_unknown(string subId, string sok, string msg)
        {
            TraceEvent(114174, Severity.Fine, LogCategory.Orders, "{0} : order status unknown. SOK: {1}, msg: {2}", subId, sok, msg);
        }

        /// <summary>
        /// Id 114175 at Fine with the Orders category: subId, sok and msg.
        /// </summary>
        public static void _LogDebug_Orders_114175_tradesub_order_rejected(string subId, string sok, string msg)
        {
            TraceEvent_no_check(114175, Severity.Fine, LogCategory.Orders, "{0} : order rejected. SOK: {1}, msg: {2}", subId, sok, msg);
        }
        public static void DoLogDebug_Orders_114175_tradesub_order_rejected(string subId, string sok, string msg)
        {
            TraceEvent(114175, Severity.Fine, LogCategory.Orders, "{0} : order rejected. SOK: {1}, msg: {2}", subId, sok, msg);
        }

        /// <summary>
        /// Id 114176 at Fine with the Orders category, with count boxed into "Items:".
        /// </summary>
        public static void _LogDebug_Orders_114176_tradesub_order_book_download(string subId, int count)
        {
            TraceEvent_no_check(114176, Severity.Fine, LogCategory.Orders, "{0} : order book downloaded. Items: {1}", subId, count);
        }
        public static void DoLogDebug_Orders_114176_tradesub_order_book_download(string subId, int count)
        {
            TraceEvent(114176, Severity.Fine, LogCategory.Orders, "{0} : order book downloaded. Items: {1}", subId, count);
        }

        /// <summary>
        /// Id 114177 at Fine with the Orders category. isCancelReplace is marshalled as one byte
        /// and fills "CR:".
        /// </summary>
        public static void _LogDebug_Orders_114177_tradesub_order_deleted(string subId, string sok, string msg, [MarshalAs(UnmanagedType.U1)] bool isCancelReplace)
        {
            TraceEvent_no_check(114177, Severity.Fine, LogCategory.Orders, "{0} : order deleted. SOK: {1}, msg: {2}, CR: {3}", subId, sok, msg, isCancelReplace);
        }
        public static void DoLogDebug_Orders_114177_tradesub_order_deleted(string subId, string sok, string msg, [MarshalAs(UnmanagedType.U1)] bool isCancelReplace)
        {
            TraceEvent(114177, Severity.Fine, LogCategory.Orders, "{0} : order deleted. SOK: {1}, msg: {2}, CR: {3}", subId, sok, msg, isCancelReplace);
        }

        /// <summary>
        /// Id 114178 at Fine with the Orders category, with the same four-value layout as 114177.
        /// </summary>
        public static void _LogDebug_Orders_114178_tradesub_order_added(string subId, string sok, string msg, [MarshalAs(UnmanagedType.U1)] bool isCancelReplace)
        {
            TraceEvent_no_check(114178, Severity.Fine, LogCategory.Orders, "{0} : order rejected. SOK: {1}, msg: {2}, CR: {3}", subId, sok, msg, isCancelReplace);
        }
        public static void DoLogDebug_Orders_114178_tradesub_order_added(string subId, string sok, string msg, [MarshalAs(UnmanagedType.U1)] bool isCancelReplace)
        {
            TraceEvent(114178, Severity.Fine, LogCategory.Orders, "{0} : order rejected. SOK: {1}, msg: {2}, CR: {3}", subId, sok, msg, isCancelReplace);
        }

        /// <summary>
        /// Id 114179 at Fine with the Orders category. isOwner fills {2}.
        /// </summary>
        public static void _LogDebug_Orders_114179_tradesub_order_workup_updated(string subId, string sok, [MarshalAs(UnmanagedType.U1)] bool isOwner)
        {
            TraceEvent_no_check(114179, Severity.Fine, LogCategory.Orders, "{0} : order workup updated. SOK: {1}, isOwner: {2}", subId, sok, isOwner);
        }
        public static void DoLogDebug_Orders_114179_tradesub_order_workup_updated(string subId, string sok, [MarshalAs(UnmanagedType.U1)] bool isOwner)
        {
            TraceEvent(114179, Severity.Fine, LogCategory.Orders, "{0} : order workup updated. SOK: {1}, isOwner: {2}", subId, sok, isOwner);
        }

        /// <summary>
        /// Id 114180 at Fine with the Orders category. Unlike 114144, which is Error, it can be
        /// suppressed by the Orders bit.
        /// </summary>
        public static void _LogDebug_Orders_114180_tradesub_order_timeout(string subId, string SOK)
        {
            TraceEvent_no_check(114180, Severity.Fine, LogCategory.Orders, "{0} : order timeout. SOK : {1}", subId, SOK);
        }
        public static void DoLogDebug_Orders_114180_tradesub_order_timeout(string subId, string SOK)
        {
            TraceEvent(114180, Severity.Fine, LogCategory.Orders, "{0} : order timeout. SOK : {1}", subId, SOK);
        }

        /// <summary>
        /// Id 114181 at Fine with the Orders category: sok, fillType and message.
        /// </summary>
        public static void _LogDebug_Orders_114181_tradesub_order_filled(string subId, string sok, string fillType, string message)
        {
            TraceEvent_no_check(114181, Severity.Fine, LogCategory.Orders, "{0} : order filled. SOK: {1}, t: {2}, msg: {3}", subId, sok, fillType, message);
        }
        public static void DoLogDebug_Orders_114181_tradesub_order_filled(string subId, string sok, string fillType, string message)
        {
            TraceEvent(114181, Severity.Fine, LogCategory.Orders, "{0} : order filled. SOK: {1}, t: {2}, msg: {3}", subId, sok, fillType, message);
        }

        /// <summary>
        /// Id 114182 at Fine with the General category: tradeSubId and reason.
        /// </summary>
        public static void _LogDebug_General_114182_tradebook_reset(string tradeSubId, string reason)
        {
            TraceEvent_no_check(114182, Severity.Fine, LogCategory.General, "{0} : tradebook reset. reason: {1}", tradeSubId, reason);
        }
        public static void DoLogDebug_General_114182_tradebook_reset(string tradeSubId, string reason)
        {
            TraceEvent(114182, Severity.Fine, LogCategory.General, "{0} : tradebook reset. reason: {1}", tradeSubId, reason);
        }

        /// <summary>
        /// Id 114183 at Info. The two login-info strings appear on either side of "--&gt;".
        /// </summary>
        public static void _LogInfo_General_114183_mgtOverwrittenByAccountMapping(string gatewayLoginfoFromImpersonateData, string gatewayLoginfoFromAccountMapping)
        {
            TraceEvent_no_check(114183, Severity.Info, LogCategory.General, "Impersonate data: {0} --> Account mapping: {1}", gatewayLoginfoFromImpersonateData, gatewayLoginfoFromAccountMapping);
        }
        public static void DoLogInfo_General_114183_mgtOverwrittenByAccountMapping(string gatewayLoginfoFromImpersonateData, string gatewayLoginfoFromAccountMapping)
        {
            TraceEvent(114183, Severity.Info, LogCategory.General, "Impersonate data: {0} --> Account mapping: {1}", gatewayLoginfoFromImpersonateData, gatewayLoginfoFromAccountMapping);
        }

        /// <summary>
        /// Id 114192 at Fine with the Fills category, logging fillDump.
        /// </summary>
        public static void _LogDebug_Fills_114192_FillSub_GlobalManualFillAdded(string subId, string fillDump)
        {
            TraceEvent_no_check(114192, Severity.Fine, LogCategory.Fills, "{0} : Global manual fill added. {1}", subId, fillDump);
        }
        public static void DoLogDebug_Fills_114192_FillSub_GlobalManualFillAdded(string subId, string fillDump)
        {
            TraceEvent(114192, Severity.Fine, LogCategory.Fills, "{0} : Global manual fill added. {1}", subId, fillDump);
        }

        /// <summary>
        /// Id 114193 at Info, with the same text and arguments as 114028.
        /// </summary>
        public static void _LogInfo_114193_TrackPriceServerStatus_OnOpenExchange(object gateway, int requestId, string error)
        {
            TraceEvent_no_check(114193, Severity.Info, LogCategory.General, "TPS OnOpenExchange {0}, reqId: {1}, err: {2}", gateway, requestId, error);
        }
        public static void DoLogInfo_114193_TrackPriceServerStatus_OnOpenExchange(object gateway, int requestId, string error)
        {
            TraceEvent(114193, Severity.Info, LogCategory.General, "TPS OnOpenExchange {0}, reqId: {1}, err: {2}", gateway, requestId, error);
        }

        /// <summary>
        /// Id 114194 at Info. canTrade is marshalled as one byte and fills {2}.
        /// </summary>
        public static void _LogInfo_114194_ConnectionReadyListener_OnTraderLimitUpdate(string userName, string mgt, [MarshalAs(UnmanagedType.U1)] bool canTrade)
        {
            TraceEvent_no_check(114194, Severity.Info, LogCategory.General, "{0} as mgt trader {1} can trade {2}", userName, mgt, canTrade);
        }
        public static void DoLogInfo_114194_ConnectionReadyListener_OnTraderLimitUpdate(string userName, string mgt, [MarshalAs(UnmanagedType.U1)] bool canTrade)
        {
            TraceEvent(114194, Severity.Info, LogCategory.General, "{0} as mgt trader {1} can trade {2}", userName, mgt, canTrade);
        }

        /// <summary>
        /// Id 114195 at Info: userName and canTrade only.
        /// </summary>
        public static void _LogInfo_114195_ConnectionReadyListener_OnSOLMEDEXUserLimitUpdate(string userName, [MarshalAs(UnmanagedType.U1)] bool canTrade)
        {
            TraceEvent_no_check(114195, Severity.Info, LogCategory.General, "{0} can trade {1}", userName, canTrade);
        }
        public static void DoLogInfo_114195_ConnectionReadyListener_OnSOLMEDEXUserLimitUpdate(string userName, [MarshalAs(UnmanagedType.U1)] bool canTrade)
        {
            TraceEvent(114195, Severity.Info, LogCategory.General, "{0} can trade {1}", userName, canTrade);
        }

        /// <summary>
        /// Id 114196 at Info: two connection keys and the int m_tradingEnabledStatusCode in {2}.
        /// </summary>
        public static void _LogInfo_114196_OrderFeedIsNotTradingEnabledOnInitialize(string feedConnectionKey, string actualFeedConnectionKey, int m_tradingEnabledStatusCode)
        {
            TraceEvent_no_check(114196, Severity.Info, LogCategory.General, "Upon initialize, order feed(key:{0}, actual key:{1}) is not tradingEnabled, statuscode: {2}", feedConnectionKey, actualFeedConnectionKey, m_tradingEnabledStatusCode);
        }
        public static void DoLogInfo_114196_OrderFeedIsNotTradingEnabledOnInitialize(string feedConnectionKey, string actualFeedConnectionKey, int m_tradingEnabledStatusCode)
        {
            TraceEvent(114196, Severity.Info, LogCategory.General, "Upon initialize, order feed(key:{0}, actual key:{1}) is not tradingEnabled, statuscode: {2}", feedConnectionKey, actualFeedConnectionKey, m_tradingEnabledStatusCode);
        }

        /// <summary>
        /// Id 114197 at Error with three strings: user, connectionInfo and gatewayLoginInfo.
        /// </summary>
        public static void _LogError_114197_FailedToRegisterUser(string user, string connectionInfo, string gatewayLoginInfo)
        {
            TraceEvent_no_check(114197, Severity.Error, LogCategory.General, "Failed to register user {0}-- OFH connection: {1}; user login info: {2}", user, connectionInfo, gatewayLoginInfo);
        }
        public static void DoLogError_114197_FailedToRegisterUser(string user, string connectionInfo, string gatewayLoginInfo)
        {
            TraceEvent(114197, Severity.Error, LogCategory.General, "Failed to register user {0}-- OFH connection: {1}; user login info: {2}", user, connectionInfo, gatewayLoginInfo);
        }

        /// <summary>
        /// Id 114198 at Info with no arguments.
        /// </summary>
        public static void _LogInfo_114198_UserRequestedCancellation()
        {
            TraceEvent_no_check(114198, Severity.Info, LogCategory.General, "User has requested to cancel the creation of JALVOZO");
        }
        public static void DoLogInfo_114198_UserRequestedCancellation()
        {
            TraceEvent(114198, Severity.Info, LogCategory.General, "User has requested to cancel the creation of JALVOZO");
        }

        /// <summary>
        /// Id 114199 at Info: connectionkey fills {0} and actualkey fills {1}, each in parentheses.
        /// </summary>
        public static void _LogInfo_General_114199_ClearPermissionedConnection(string connectionkey, string actualkey)
        {
            TraceEvent_no_check(114199, Severity.Info, LogCategory.General, "Remove permissioned connection--key:({0}); actual key({1})", connectionkey, actualkey);
        }
        public static void DoLogInfo_General_114199_ClearPermissionedConnection(string connectionkey, string actualkey)
        {
            TraceEvent(114199, Severity.Info, LogCategory.General, "Remove permissioned connection--key:({0}); actual key({1})", connectionkey, actualkey);
        }

        /// <summary>
        /// Id 114200 at Info, logging connectionKey.
        /// </summary>
        public static void _LogInfo_General_114200_ClearAllOrderFeedFromMarketCatalog(string connectionKey)
        {
            TraceEvent_no_check(114200, Severity.Info, LogCategory.General, "Remove all order Feed from market catalog--key({0})", connectionKey);
        }
        public static void DoLogInfo_General_114200_ClearAllOrderFeedFromMarketCatalog(string connectionKey)
        {
            TraceEvent(114200, Severity.Info, LogCategory.General, "Remove all order Feed from market catalog--key({0})", connectionKey);
        }

        /// <summary>
        /// Id 114201 at Info. market is an int boxed into {1}, between the type and the connection
        /// key.
        /// </summary>
        public static void _LogInfo_General_114201_ClearFeedFromMarket(string type, int market, string connectionKey)
        {
            TraceEvent_no_check(114201, Severity.Info, LogCategory.General, "Remove {0} Feed from market {1}--key({2})", type, market, connectionKey);
        }
        public static void DoLogInfo_General_114201_ClearFeedFromMarket(string type, int market, string connectionKey)
        {
            TraceEvent(114201, Severity.Info, LogCategory.General, "Remove {0} Feed from market {1}--key({2})", type, market, connectionKey);
        }

        /// <summary>
        /// Id 114202 at Info with eight strings. Two MGT groups are concatenated without
        /// separators: {1}{2}{3} and {4}{5}{6}. userName is last, in {7}.
        /// </summary>
        public static void _LogInfo_114202_Create_Deferred_Connection(string gateway, string member, string group, string trader, string exchMember, string exchGroup, string exchTrader, string userName)
        {
            TraceEvent_no_check(114202, Severity.Info, LogCategory.General, "Could not create deferred connection for {0} feeds. MGT: {1}{2}{3}, Exchange MGT: {4}{5}{6}, User name: {7}", gateway, member, group, trader, exchMember, exchGroup, exchTrader, userName);
        }
        public static void DoLogInfo_114202_Create_Deferred_Connection(string gateway, string member, string group, string trader, string exchMember, string exchGroup, string exchTrader, string userName)
        {
            TraceEvent(114202, Severity.Info, LogCategory.General, "Could not create deferred connection for {0} feeds. MGT: {1}{2}{3}, Exchange MGT: {4}{5}{6}, User name: {7}", gateway, member, group, trader, exchMember, exchGroup, exchTrader, userName);
        }

        /// <summary>
        /// Id 114203 at Info, logging order_feed.
        /// </summary>
        public static void _LogInfo_114203_MarketCatalog_Print_Order_Feed(string order_feed)
        {
            TraceEvent_no_check(114203, Severity.Info, LogCategory.General, "Current order feed: {0}", order_feed);
        }
        public static void DoLogInfo_114203_MarketCatalog_Print_Order_Feed(string order_feed)
        {
            TraceEvent(114203, Severity.Info, LogCategory.General, "Current order feed: {0}", order_feed);
        }

        /// <summary>
        /// Id 114204 at Info, logging connectionkey.
        /// </summary>
        public static void _LogInfo_114204_MarketCatalog_Create_Order_Feed(string connectionkey)
        {
            TraceEvent_no_check(114204, Severity.Info, LogCategory.General, "Create order feed: {0}", connectionkey);
        }
        public static void DoLogInfo_114204_MarketCatalog_Create_Order_Feed(string connectionkey)
        {
            TraceEvent(114204, Severity.Info, LogCategory.General, "Create order feed: {0}", connectionkey);
        }

        /// <summary>
        /// Id 114205 at Error with three strings. The format ends with a space after message.
        /// </summary>
        public static void _LogError_114205_TraderCanNotTrade(string feedConnectionKey, string userName, string message)
        {
            TraceEvent_no_check(114205, Severity.Error, LogCategory.General, "Session thinks trader can not trade-- FeedConnectionKey: {0}; UserName: {1}; Message:{2} ", feedConnectionKey, userName, message);
        }
        public static void DoLogError_114205_TraderCanNotTrade(string feedConnectionKey, string userName, string message)
        {
            TraceEvent(114205, Severity.Error, LogCategory.General, "Session thinks trader can not trade-- FeedConnectionKey: {0}; UserName: {1}; Message:{2} ", feedConnectionKey, userName, message);
        }

        /// <summary>
        /// Id 114206 at Error with the Orders category. rtid fills the place where 114144 puts the
        /// SOK.
        /// </summary>
        public static void _LogError_Orders_114206_OrderSub_order_timeout_null_order(string subId, string rtid)
        {
            TraceEvent_no_check(114206, Severity.Error, LogCategory.Orders, "{0} : Order timeout. rtid: {1}", subId, rtid);
        }
        public static void DoLogError_Orders_114206_OrderSub_order_timeout_null_order(string subId, string rtid)
        {
            TraceEvent(114206, Severity.Error, LogCategory.Orders, "{0} : Order timeout. rtid: {1}", subId, rtid);
        }

        /// <summary>
        /// Id 114207 at Error, logging feedConnectionKey. The format ends with a space.
        /// </summary>
        public static void _LogError_114207_ConnectionInfoNotFound(string feedConnectionKey)
        {
            TraceEvent_no_check(114207, Severity.Error, LogCategory.General, "OFH could not find connectionInfo-- FeedConnectionKey: {0} ", feedConnectionKey);
        }
        public static void DoLogError_114207_ConnectionInfoNotFound(string feedConnectionKey)
        {
            TraceEvent(114207, Severity.Error, LogCategory.General, "OFH could not find connectionInfo-- FeedConnectionKey: {0} ", feedConnectionKey);
        }

        /// <summary>
        /// Id 114208 at Info: obogatewayLoginfo fills {0} and oboUser fills {1}.
        /// </summary>
        public static void _LogInfo_General_114208_mgtOverwrittenByOboUser(string obogatewayLoginfo, string oboUser)
        {
            TraceEvent_no_check(114208, Severity.Info, LogCategory.General, "Track obo gatewayLoginfo:{0} for obo user: {1}", obogatewayLoginfo, oboUser);
        }
        public static void DoLogInfo_General_114208_mgtOverwrittenByOboUser(string obogatewayLoginfo, string oboUser)
        {
            TraceEvent(114208, Severity.Info, LogCategory.General, "Track obo gatewayLoginfo:{0} for obo user: {1}", obogatewayLoginfo, oboUser);
        }

        /// <summary>
        /// Id 114209 at Info: gatewayLoginInfo and feedConnectionKey.
        /// </summary>
        public static void _LogInfo_General_114209_RegisterGatewayLogin(string gatewayLoginInfo, string feedConnectionKey)
        {
            TraceEvent_no_check(114209, Severity.Info, LogCategory.General, "InternalSession::RegisterGatewayLogin gatewayLoginInfo:{0}, corresponding OFH connection:{1}", gatewayLoginInfo, feedConnectionKey);
        }
        public static void DoLogInfo_General_114209_RegisterGatewayLogin(string gatewayLoginInfo, string feedConnectionKey)
        {
            TraceEvent(114209, Severity.Info, LogCategory.General, "InternalSession::RegisterGatewayLogin gatewayLoginInfo:{0}, corresponding OFH connection:{1}", gatewayLoginInfo, feedConnectionKey);
        }

        /// <summary>
        /// Id 114210 at Info with five values. oldValue and newValue render as "{3}-&gt;{4}", so
        /// false then true reads as a change from the old flag to the new one.
        /// </summary>
        public static void _LogInfo_114210_PriceSub_StopCallBack(object session, string subIdentifier, int returnCode, [MarshalAs(UnmanagedType.U1)] bool oldValue, [MarshalAs(UnmanagedType.U1)] bool newValue)
        {
            TraceEvent_no_check(114210, Severity.Info, LogCategory.General, "Session: {0} : PriceSubscription {1} stop getting call back. returnCode: {2}. CallBackStopped: {3}->{4}", session, subIdentifier, returnCode, oldValue, newValue);
        }
        public static void DoLogInfo_114210_PriceSub_StopCallBack(object session, string subIdentifier, int returnCode, [MarshalAs(UnmanagedType.U1)] bool oldValue, [MarshalAs(UnmanagedType.U1)] bool newValue)
        {
            TraceEvent(114210, Severity.Info, LogCategory.General, "Session: {0} : PriceSubscription {1} stop getting call back. returnCode: {2}. CallBackStopped: {3}->{4}", session, subIdentifier, returnCode, oldValue, newValue);
        }

        /// <summary>
        /// Id 114211 at Info. It mirrors 114210 with "resume" in the text and the same old-to-new
        /// flag layout.
        /// </summary>
        public static void _LogInfo_114211_PriceSub_ResumeCallBack(object session, string subIdentifier, int returnCode, [MarshalAs(UnmanagedType.U1)] bool oldValue, [MarshalAs(UnmanagedType.U1)] bool newValue)
        {
            TraceEvent_no_check(114211, Severity.Info, LogCategory.General, "Session: {0} : PriceSubscription {1} resume getting call back. returnCode: {2}. CallBackStopped: {3}->{4}", session, subIdentifier, returnCode, oldValue, newValue);
        }
        public static void DoLogInfo_114211_PriceSub_ResumeCallBack(object session, string subIdentifier, int returnCode, [MarshalAs(UnmanagedType.U1)] bool oldValue, [MarshalAs(UnmanagedType.U1)] bool newValue)
        {
            TraceEvent(114211, Severity.Info, LogCategory.General, "Session: {0} : PriceSubscription {1} resume getting call back. returnCode: {2}. CallBackStopped: {3}->{4}", session, subIdentifier, returnCode, oldValue, newValue);
        }

        /// <summary>
        /// Id 114212 at Error, logging message after a fixed prefix.
        /// </summary>
        public static void _LogError_114212_XT_JALVOZO_EXCEPTION(string message)
        {
            TraceEvent_no_check(114212, Severity.Error, LogCategory.General, "XT JALVOZO Exception: {0}", message);
        }
        public static void DoLogError_114212_XT_JALVOZO_EXCEPTION(string message)
        {
            TraceEvent(114212, Severity.Error, LogCategory.General, "XT JALVOZO Exception: {0}", message);
        }

        #endregion
    }
}
