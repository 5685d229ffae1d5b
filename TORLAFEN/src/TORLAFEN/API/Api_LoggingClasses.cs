using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    /// Contains names of log properties that API can use for logging output customization.
    /// </summary>
    public class LoggingProperties
    {
        /// <summary>
        /// Name of the log property, which is used to customize logging output for different logging levels.
        /// </summary>
        public static readonly string LogSourceLevelPropertyName = typeof(LogLevel).Name;

        /// <summary>
        /// Name of the log property, which is used to customize logging output for different log sources.
        /// </summary>
        public static readonly string LogSourceClientPropertyName = typeof(TORLAFENClient).Name;
    }

    /// <summary>
    /// Logging configuration parameters. For details go to <see cref="TORLAFENClient.LoggingConfig"/>.
    /// </summary>
    public class LoggingConfiguration
    {
        LogLevel level;
        TimeSpan dataFeedLoggingInterval;
        int dataFeedLogIndexNumber;

        /// <summary> Constructor. Initializes default values for levels and numbers. </summary>
        public LoggingConfiguration()
        {
            // Level is not set here, so it keeps the first value of LogLevel.
            DataFeedLogIndexNumber = 1;
            DataFeedLoggingInterval = TimeSpan.FromSeconds(60);
        }

        /// <summary> Logging level. Default value is <see cref="TORLAFEN.API.LogLevel.Error"/>. </summary>
        public LogLevel Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary> Logging period. Default value is 60 seconds. </summary>
        public TimeSpan DataFeedLoggingInterval
        {
            get { return dataFeedLoggingInterval; }
            set { dataFeedLoggingInterval = value; }
        }

        /// <summary> Maximum number of symbols for which output information is logged. Default value is 1. </summary>
        public int DataFeedLogIndexNumber
        {
            get { return dataFeedLogIndexNumber; }
            set { dataFeedLogIndexNumber = value; }
        }
    }
}
