using System;
using System.Diagnostics;

namespace BrireRen.Talvovio.Utils.Logger
{
    /// <summary>
    /// Default no-op implementation that does not log anything.
    /// </summary>
    internal sealed class NoopSolLoggerFactory : ISolLoggerFactory
    {
        /// <summary>
        /// One shared logger serves every name, since it holds no per-name state.
        /// </summary>
        private static NoopSolLogger defaultLogger = new NoopSolLogger();

        /// <summary>
        /// empty internal constructor
        /// </summary>
        internal NoopSolLoggerFactory() { }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLoggerFactory.DisableLogging"/>
        public void DisableLogging()
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLoggerFactory.IsLoggingEnabled"/>
        public bool IsLoggingEnabled()
        {
            // Reports false, unlike the default and initial factories, which always report true.
            return false;
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLoggerFactory.EnableLogging"/>
        public void EnableLogging()
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLoggerFactory.GetSolLogger(String)"/>
        public ISolLogger GetSolLogger(String name)
        {
            // The name is ignored; this same instance is returned for every name, including null.
            return defaultLogger;
        }
    }

    /// <summary>
    /// Default no-op implementation of SolLogger. This implementation may be used due to misconfiguration of logger or 
    /// some other error
    /// </summary>
    internal sealed class NoopSolLogger : ISolLogger
    {
        /// <summary>
        /// These flags are never assigned, so every Is...Enabled property reports false and every
        /// log call below does nothing.
        /// </summary>
        private Boolean isEmergencyEnabled;
        private Boolean isAlertEnabled;
        private Boolean isCriticalEnabled;
        private Boolean isErrorEnabled;
        private Boolean isWarnEnabled;
        private Boolean isNoticeEnabled;
        private Boolean isInfoEnabled;
        private Boolean isDebugEnabled;

        /// <see cref="SolLogLevel.Emergency"/>
        public Boolean IsEmergencyEnabled { get { return isEmergencyEnabled; } }

        /// <see cref="SolLogLevel.Alert"/>
        public Boolean IsAlertEnabled { get { return isAlertEnabled; } }

        /// <see cref="SolLogLevel.Critical"/>
        public Boolean IsCriticalEnabled { get { return isCriticalEnabled; } }

        /// <see cref="SolLogLevel.Error"/>
        public Boolean IsErrorEnabled { get { return isErrorEnabled; } }

        /// <see cref="SolLogLevel.Warning"/>
        public Boolean IsWarnEnabled { get { return isWarnEnabled; } }

        /// <see cref="SolLogLevel.Notice"/>
        public Boolean IsNoticeEnabled { get { return isNoticeEnabled; } }

        /// <see cref="SolLogLevel.Info"/>
        public Boolean IsInfoEnabled { get { return isInfoEnabled; } }

        /// <see cref="SolLogLevel.Debug"/>
        public Boolean IsDebugEnabled { get { return isDebugEnabled; } }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Emergency(String)"/>
        public void Emergency(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.EmergencyException(String, Exception)"/>
        public void EmergencyException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Alert(String)"/>
        public void Alert(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.AlertException(String, Exception)"/>
        public void AlertException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Critical(String)"/>
        public void Critical(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.CriticalException(String, Exception)"/>
        public void CriticalException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Error(String)"/>
        public void Error(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.ErrorException(String, Exception)"/>
        public void ErrorException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Warn(String)"/>
        public void Warn(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.WarnException(String, Exception)"/>
        public void WarnException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Notice(String)"/>
        public void Notice(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.NoticeException(String, Exception)"/>
        public void NoticeException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Info(String)"/>
        public void Info(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.InfoException(String, Exception)"/>
        public void InfoException(String message, Exception ex)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Debug(String)"/>
        public void Debug(String message)
        {
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.DebugException(String, Exception)"/>
        public void DebugException(String message, Exception ex)
        {
        }
    }
}
