/*
 * Builds and caches the delegate-backed loggers, plus a bootstrap factory that writes to standard
 * error. DefaultSolLoggerFactory keeps its cache, delegate and threshold in static fields shared
 * by every instance. Constructing a new factory changes the settings for loggers created
 * afterwards, while cached loggers keep the settings they were built with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging;

namespace BrireRen.Talvovio.Utils.Logger
{
    /// <summary>
    /// Default SolLogger factory implementation.
    /// This implementation will write logs as LogInfo to the delegate.
    /// </summary>
    internal class DefaultSolLoggerFactory : ISolLoggerFactory
    {
        /// <summary>
        /// One logger per name, shared by all instances, including the one InitialSolLoggerFactory
        /// creates.
        /// </summary>
        private static IDictionary<String, ISolLogger> SOL_LOGGERS_BYNAME = new Dictionary<String, ISolLogger>();
        private static OnSolLogInfo _delegate = null;
        private static SolLogLevel _logLevelTheshold = SolLogLevel.Emergency;

        internal DefaultSolLoggerFactory(OnSolLogInfo logDelegate, SolLogLevel logLevelTheshold)
        {
            _delegate = logDelegate;
            _logLevelTheshold = logLevelTheshold;
        }

        public ISolLogger GetSolLogger(String name)
        {
            try
            {
                // A name seen before returns its cached logger even if the factory settings
                // changed since.
                if (SOL_LOGGERS_BYNAME.ContainsKey(name))
                {
                    return SOL_LOGGERS_BYNAME[name];
                }
                else
                {
                    var newlogger = new DefaultSolLogger(name, _delegate, _logLevelTheshold);
                    SOL_LOGGERS_BYNAME[name] = newlogger;
                    return newlogger;
                }
            }
            catch (Exception)
            {
                // On any exception from the lookup, a fresh logger replaces whatever the name
                // mapped to.
                var newlogger = new DefaultSolLogger(name, _delegate, _logLevelTheshold);
                SOL_LOGGERS_BYNAME[name] = newlogger;
                return newlogger;
            }
        }

        public void EnableLogging()
        {
        }

        public void DisableLogging()
        {
        }

        public bool IsLoggingEnabled()
        {
            return true;
        }
    }

    internal class InitialSolLoggerFactory : ISolLoggerFactory
    {
        private static ISolLogger INITIAL_LOGGER;

        private void WriteToConsoleError(SolLogInfo info)
        {
            if (info != null)
            {
                Console.Error.WriteLine(info);
            }
        }

        public ISolLogger GetSolLogger(String name)
        {
            // Only the first call's name is used; later calls return the same logger whatever name
            // they pass.
            if (INITIAL_LOGGER == null)
            {
                // Constructing this factory also resets DefaultSolLoggerFactory's static delegate
                // and threshold for loggers created later.
                DefaultSolLoggerFactory factory = new DefaultSolLoggerFactory(WriteToConsoleError, SolLogLevel.Debug);
                INITIAL_LOGGER = factory.GetSolLogger(name);
            }
            return INITIAL_LOGGER;
        }

        public void EnableLogging()
        {
        }

        public void DisableLogging()
        {
        }

        public bool IsLoggingEnabled()
        {
            return true;
        }
    }
}
