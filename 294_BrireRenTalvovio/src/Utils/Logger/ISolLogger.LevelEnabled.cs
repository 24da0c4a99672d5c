/*
 * Partial interface part giving one read-only flag per level, eight in all, from emergency down to
 * debug, for checking before logging.
 */
namespace BrireRen.Talvovio.Utils.Logger
{
    using System;

    internal partial interface ISolLogger
    {
        bool IsEmergencyEnabled { get; }
        bool IsAlertEnabled { get; }
        bool IsCriticalEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsNoticeEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsDebugEnabled { get; }
    }
}
