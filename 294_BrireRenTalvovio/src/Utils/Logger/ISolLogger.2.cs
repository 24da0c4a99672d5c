namespace BrireRen.Talvovio.Utils.Logger
{
    using System;

    /// <summary>
    /// Levels run from Emergency, the most severe, to Debug; check the matching Is...Enabled
    /// property before building an expensive message.
    /// </summary>
    internal interface ISolLogger
    {
        /// <summary>
        /// Each property reports whether its level is currently written.
        /// </summary>
        bool IsEmergencyEnabled { get; }
        bool IsAlertEnabled { get; }
        bool IsCriticalEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsNoticeEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsDebugEnabled { get; }

        /// <summary>
        /// The ...Exception variants also record the exception alongside the message.
        /// </summary>
        void Emergency(String message);

        void EmergencyException(String message, Exception ex);

        void Alert(String message);

        void AlertException(String message, Exception ex);

        void Critical(String message);

        void CriticalException(String message, Exception ex);

        void Error(String message);

        void ErrorException(String message, Exception ex);

        void Warn(String message);

        void WarnException(String message, Exception ex);

        void Notice(String message);

        void NoticeException(String message, Exception ex);

        void Info(String message);

        void InfoException(String message, Exception ex);

        void Debug(String message);

        void DebugException(String message, Exception ex);
    }
}
