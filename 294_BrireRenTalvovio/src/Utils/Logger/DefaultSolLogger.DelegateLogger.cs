/*
 * Turns log calls into SolLogInfo records handed to a caller-supplied OnSolLogInfo delegate. Each
 * of the sixteen log methods acts only when the logger is enabled and that level's property is
 * true. It then fills the single shared logInfo record through SetLogInfo and invokes the delegate
 * with it. A level property is true when the threshold's numeric value is at or above that level's
 * value, so SetLogLevel changes which calls pass at once.
 */
using System;
using BrireRen.Talvovio.Messaging;

namespace BrireRen.Talvovio.Utils.Logger
{
    /// <summary>
    /// Talvovio logger, this implementation will invoke the specified delegate when logs are available.
    /// The framework should call the delegate with the LogInfo to allow client side user interfaces,
    /// platform debug frameworks or builtin implementation to log appropriately.
    /// </summary>
    internal class DefaultSolLogger : ISolLogger
    {
        /// <summary>
        /// The initial value is always replaced by the constructor's loggerName.
        /// </summary>
        private String m_loggerName = "default";
        /// <summary>
        /// Set only in the constructor, so a logger built with a null delegate can never become
        /// enabled.
        /// </summary>
        private OnSolLogInfo m_delegate;
        private SolLogLevel m_logLevel;
        /// <summary>
        /// True only while a delegate exists and DisableLogging has not been called since the last
        /// enable; every log method checks it before invoking the delegate.
        /// </summary>
        private Boolean m_enabled;

        /// <summary>
        /// One record reused by every log call: each call overwrites its fields and passes the same
        /// instance, so a receiver that keeps the reference sees the values of later calls.
        /// </summary>
        private SolLogInfo logInfo = new SolLogInfo();

        /// <summary>
        /// The parameter shadows the field, and every caller passes the field itself; all four
        /// per-call fields are overwritten, so a call without an exception resets LogException to
        /// null.
        /// </summary>
        private void SetLogInfo(SolLogInfo logInfo, SolLogLevel level, String message, Exception ex)
        {
            // Stamped with local time at the moment of the log call.
            logInfo.DateTime = DateTime.Now;
            logInfo.LogException = ex;
            logInfo.LogLevel = level;
            logInfo.LogMessage = message;
        }

        /// <param name="loggerName">logger name</param>
        /// <param name="_delegate">log implementation</param>
        /// <param name="logLevelTheshold">Log level threshold</param>
        public DefaultSolLogger(String loggerName, OnSolLogInfo _delegate, SolLogLevel logLevelTheshold)
        {
            this.m_logLevel = logLevelTheshold;
            this.m_delegate = _delegate;
            this.m_loggerName = loggerName;
            // LoggerName goes onto the shared record only here; SetLogInfo never touches it, so it
            // stays fixed for the logger's life.
            this.logInfo.LoggerName = m_loggerName;
            // Without a delegate the logger starts disabled, which keeps the log methods from
            // invoking a null delegate.
            if (this.m_delegate == null)
            {
                m_enabled = false;
            }
            else
            {
                m_enabled = true;
            }
        }

        public void EnableLogging()
        {
            // Refuses to enable when no delegate was given, keeping the rule that an enabled
            // logger always has a delegate.
            if (this.m_delegate == null)
            {
                return;
            }

            m_enabled = true;
        }

        /// <summary>
        /// Leaves the threshold untouched, so a later EnableLogging restores the previous
        /// filtering.
        /// </summary>
        public void DisableLogging()
        {
            m_enabled = false;
        }

        /// <summary>
        /// Takes effect on the next log call, since every Is...Enabled property reads m_logLevel
        /// each time.
        /// </summary>
        public void SetLogLevel(SolLogLevel level)
        {
            this.m_logLevel = level;
        }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsEmergencyEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Emergency; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsAlertEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Alert; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsCriticalEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Critical; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsErrorEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Error; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsWarnEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Warning; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsNoticeEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Notice; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsInfoEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Info; } }

        /// <see cref="BrireRen.Talvovio.Messaging.SolLogInfo.LogLevel"/>
        public Boolean IsDebugEnabled { get { return (int)m_logLevel >= (int)SolLogLevel.Debug; } }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Emergency(String)"/>
        public void Emergency(String message)
        {
            // Both the enabled flag and the level comparison must hold or the call does nothing;
            // each method below repeats this check with its own level.
            if (m_enabled && IsEmergencyEnabled)
            {
                // Passing null clears any exception left on the shared record by an earlier
                // ...Exception call.
                SetLogInfo(logInfo, SolLogLevel.Emergency, message, null);
                // Runs synchronously on the caller's thread, so an exception thrown by the
                // delegate propagates out of this method.
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.EmergencyException(String, Exception)"/>
        public void EmergencyException(String message, Exception ex)
        {
            if (m_enabled && IsEmergencyEnabled)
            {
                // Same path as Emergency, but the exception is stored in LogException for the
                // delegate to read.
                SetLogInfo(logInfo, SolLogLevel.Emergency, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Alert(String)"/>
        public void Alert(String message)
        {
            if (m_enabled && IsAlertEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Alert, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.AlertException(String, Exception)"/>
        public void AlertException(String message, Exception ex)
        {
            if (m_enabled && IsAlertEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Alert, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Critical(String)"/>
        public void Critical(String message)
        {
            if (m_enabled && IsCriticalEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Critical, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.CriticalException(String, Exception)"/>
        public void CriticalException(String message, Exception ex)
        {
            if (m_enabled && IsCriticalEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Critical, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Error(String)"/>
        public void Error(String message)
        {
            if (m_enabled && IsErrorEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Error, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.ErrorException(String, Exception)"/>
        public void ErrorException(String message, Exception ex)
        {
            if (m_enabled && IsErrorEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Error, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Warn(String)"/>
        public void Warn(String message)
        {
            if (m_enabled && IsWarnEnabled)
            {
                // The Warn methods record SolLogLevel.Warning, whose name differs from the method
                // name.
                SetLogInfo(logInfo, SolLogLevel.Warning, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.WarnException(String, Exception)"/>
        public void WarnException(String message, Exception ex)
        {
            if (m_enabled && IsWarnEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Warning, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Notice(String)"/>
        public void Notice(String message)
        {
            if (m_enabled && IsNoticeEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Notice, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.NoticeException(String, Exception)"/>
        public void NoticeException(String message, Exception ex)
        {
            if (m_enabled && IsNoticeEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Notice, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Info(String)"/>
        public void Info(String message)
        {
            if (m_enabled && IsInfoEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Info, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.InfoException(String, Exception)"/>
        public void InfoException(String message, Exception ex)
        {
            if (m_enabled && IsInfoEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Info, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.Debug(String)"/>
        public void Debug(String message)
        {
            if (m_enabled && IsDebugEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Debug, message, null);
                m_delegate(logInfo);
            }
        }

        /// <see cref="BrireRen.Talvovio.Utils.Logger.ISolLogger.DebugException(String, Exception)"/>
        public void DebugException(String message, Exception ex)
        {
            if (m_enabled && IsDebugEnabled)
            {
                SetLogInfo(logInfo, SolLogLevel.Debug, message, ex);
                m_delegate(this.logInfo);
            }
        }

        /// <summary>
        /// Reports only the enabled flag, not whether any level passes the threshold.
        /// </summary>
        public bool IsLoggingEnabeld()
        {
            return m_enabled;
        }
    }
}
