using System;
using BrireRen.Talvovio.Messaging;
namespace BrireRen.Talvovio.Utils.Logger
{
    /// <summary>
    /// Factory class that sets initial logger and returns SolLoggers.
    /// </summary>
    internal class SolLogManager
    {
        private static NoopSolLoggerFactory defaultFactory = new NoopSolLoggerFactory();
        /// <summary>
        /// Starts as the no-op factory, so loggers obtained before either Init call are silent and
        /// stay silent.
        /// </summary>
        private static ISolLoggerFactory SOL_LOGGER_FACTORY = defaultFactory;

        /// <summary>
        /// Set the default LoggerFactory.
        /// The factory is then responsible for processing the logging requests.
        /// </summary>
        internal static void Init(ISolLoggerFactory factory)
        {
            // Only loggers requested after this call come from the new factory; ones already
            // handed out are not rebound.
            SOL_LOGGER_FACTORY = factory;
        }

        /// <summary>
        /// Set the default LoggerFactory to one that passes log records to the given delegate.
        /// The delegate is then responsible for processing the logging requests.
        /// </summary>
        internal static void Init(OnSolLogInfo _delegate, SolLogLevel logLevelTheshold)
        {
            SOL_LOGGER_FACTORY = new DefaultSolLoggerFactory(_delegate, logLevelTheshold);
        }

        /// <summary>
        /// Returns SolLogger instance.
        /// </summary>
        /// <param name="loggerName">logger name</param>
        /// <returns>SolLogger object</returns>
        internal static ISolLogger GetSolLogger(string loggerName)
        {
            return SOL_LOGGER_FACTORY.GetSolLogger(loggerName);
        }

        /// <summary>
        /// Get SolLogger by Type specified
        /// </summary>
        /// <param name="t">Class Type</param>
        /// <returns>SolLogger object</returns>
        internal static ISolLogger GetCurrentClassSolLogger(Type t)
        {
            // Only the short type name is used, so same-named types in different namespaces share
            // one cached logger.
            return SOL_LOGGER_FACTORY.GetSolLogger(t.Name);
        }

        /// <summary>
        /// Enable Logging
        /// </summary>
        internal void EnableLogging()
        {
            // Forwards to whichever factory is current; the no-op and default factories shown
            // ignore this call.
            SOL_LOGGER_FACTORY.EnableLogging();
        }

        /// <summary>
        /// Disable logging.
        /// </summary>
        internal void DisableLogging()
        {
            SOL_LOGGER_FACTORY.DisableLogging();
        }

        /// <summary>
        /// Check if logging is enabled for this logger.
        /// </summary>
        /// <returns>true if logging enabled</returns>
        internal bool IsLoggingEnabled()
        {
            return SOL_LOGGER_FACTORY.IsLoggingEnabled();
        }
    }
}
