using System;

namespace BrireRen.Talvovio.Utils.Logger
{
	/// <summary>
	/// SolLogger interface that has API similar to log4j
	/// </summary>
    internal partial interface ISolLogger
    {
        // individual log methods
        /// <summary>
        /// Log a message using Emergency level, will log if enabled (there is a delegate present)
        /// </summary>
        /// <param name="message"></param>
        void Emergency(String message);

        /// <summary>
        /// Log a message using Emergency level, will log if enabled (there is a delegate present)
        /// Logs the exception too.
        /// </summary>
        /// <param name="message"></param>
        void EmergencyException(String message, Exception ex);

        /// <summary>
        /// Log an alert
        /// </summary>
        /// <param name="message">text message to log</param>
        void Alert(String message);

        /// <summary>
        /// Log alert message.
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void AlertException(String message, Exception ex);

        /// <summary>
        /// Log critical message
        /// </summary>
        /// <param name="message">text message to log</param>
        void Critical(String message);

        /// <summary>
        /// Log critiacl message.
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void CriticalException(String message, Exception ex);

        /// <summary>
        /// Log an error
        /// </summary>
        /// <param name="message">text message to log</param>
        void Error(String message);

        /// <summary>
        /// Log an error
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void ErrorException(String message, Exception ex);

        /// <summary>
        /// Log a warning
        /// </summary>
        /// <param name="message">text message to log</param>
        void Warn(String message);

        /// <summary>
        /// Log a warning
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void WarnException(String message, Exception ex);

        /// <summary>
        /// Log a notice
        /// </summary>
        /// <param name="message">text message to log</param>
        void Notice(String message);

        /// <summary>
        /// Log a notice
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void NoticeException(String message, Exception ex);

        /// <summary>
        /// Log an info message
        /// </summary>
        /// <param name="message">text message to log</param>
        void Info(String message);

        /// <summary>
        /// Log an info message
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void InfoException(String message, Exception ex);

        /// <summary>
        /// Log a debug message
        /// </summary>
        /// <param name="message">text message to log</param>
        void Debug(String message);

        /// <summary>
        /// Log a debug message
        /// </summary>
        /// <param name="message">text message to log</param>
        /// <param name="ex">exception to log</param>
        void DebugException(String message, Exception ex);
    }
}
