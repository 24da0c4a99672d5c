using System;
using System.Threading;
using BrireRen.Talvovio.Messaging.Adapter;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// Provides for the ability to invoke user-defined callbacks after a specified
    /// duration of time that can then be cancelled.  For instance, this is
    /// useful in a request/reply pattern where one wants to present an
    /// interface that supports a timeout that will occur after a specified duration
    /// and without a reply regardless of the ultimate status of the request.
    ///
    /// </summary>
    public abstract class TimerTask : IDisposable {

        /// <summary>
        /// Duration this timer will revoke the callback after it is scheduled.
        /// </summary>
        public abstract long DurationInMsecs { get; }

        /// <summary>
        /// The mode in which the timer is to be schedule at first (e.g. ONE_OFF).
        /// </summary>
        public abstract TimerMode Mode { get; }

        /// <summary>
        /// The user state object.
        /// </summary>
        public abstract Object UserState { get; }

        /// <summary>
        /// Dispose the timer.  When it has not fired yet, the
        /// outstanding state is cleaned.  Has to be invoked before the
        /// callback is invoked.
        ///
        /// </summary>
        /// <exception cref="BrireRen.Talvovio.Messaging.ResourceException">BrireRen.Talvovio.Messaging.ResourceException</exception>
        /// <exception cref="BrireRen.Talvovio.Messaging.OperationErrorException">BrireRen.Talvovio.Messaging.OperationErrorException</exception>
        /// <exception cref="BrireRen.Talvovio.Messaging.InvalidOperationException">BrireRen.Talvovio.Messaging.InvalidOperationException</exception>
        /// <exception cref="IvalidArgumentException">IvalidArgumentException</exception>
        public abstract void Dispose();

        /// <summary>
        /// Start a <code>TimerTask</code> that will invoke the user-supplied
        /// callback with the current context supplied after duration expires.
        /// If the operation cannot be successfully carried because of
        /// unavailable context or run-time problems, the <code>OperationErrorException</code> will be thrown.
        /// </summary>
        /// <param name="context">The context in which to run the <code>TimerTask</code> .</param>
        /// <param name="userCallbackDelegate">The callback to be invoked once the time expires.  The
        /// <code>TimerTask</code> will be provided as the <code>UserState</code>
        /// property of the provided state object - this provided the ability to
        /// re-start the the 'current' <code>TimerTask</code> object via the modeTimerTask()
        /// method once it fires.</param>
        /// <param name="timerMode">The timer mode to indicate whether to fire this timer only once or repeatitively</param>
        /// <param name="durationInMsecs"> The time in milliseconds to wait before invoking the provided
        /// callback - note, setting this value to '0' will invoke the callback
        /// immediately - it is not scheduled on the timer thread.</param>
        /// <param name="userState">An opaque object to be provided back via the provided state to the callback.</param>
        /// <returns> A new initialized TimerTask handle.</returns>
        /// <exception cref="IvalidArgumentException"></exception>
        /// <exception cref="OperationErrorException">OperationErrorException</exception>
        public static TimerTask Start(IContext context, TimerCallback userCallbackDelegate, TimerMode timerMode, long durationInMsecs, Object userState) {
            // Each call returns a new TimerTaskImpl; argument checks and scheduling happen in that
            // implementation.
            return new TimerTaskImpl(context, userCallbackDelegate, timerMode, durationInMsecs, userState);
        }
    }

}
