/*
 * Wraps a native context timer so that managed code can run a callback with a user state. The
 * constructor checks its arguments, starts the native timer through MAdapter with a private
 * callback that calls the user's delegate, and then registers the task with the context's timer
 * task manager. Disposal, whether explicit or from the finalizer, runs at most once. It stops the
 * native timer by its id and unregisters the task. The native callback keeps user exceptions from
 * leaving it by catching and logging them.
 */
using System;
using System.Text;
using System.Threading;
using BrireRen.Talvovio.Messaging.Native;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Adapter
{
    internal class TimerTaskImpl : TimerTask
    {
        private static readonly ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(TimerTaskImpl));

        private readonly IContext m_parentContext;
        private readonly TimerMode m_timerMode;
        private readonly object m_userState;
        private readonly long m_durationInMsecs;
        /// <summary>
        /// Holding the callback delegate in a field keeps it reachable for as long as this object
        /// is. The native timer needs the delegate to stay alive while it can still call it.
        /// </summary>
        private Context_Timer_Callback m_timerCallback;
        private readonly TimerCallback m_userCallbackDelegate;

        /// <summary>
        /// An int rather than a bool, so that Dispose can claim it atomically with
        /// Interlocked.Exchange.
        /// </summary>
        private volatile int m_isDisposed = Utilities.FALSE;
        private readonly object m_stateLock = new object();
        /// <summary>
        /// Filled in by the native start call through ref, and later passed by ref to the native
        /// stop call.
        /// </summary>
        private uint m_timerId;

        internal TimerTaskImpl(IContext context, TimerCallback userCallbackDelegate, TimerMode timerMode, long durationInMsecs, object userState)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (userCallbackDelegate == null)
            {
                throw new ArgumentNullException("userCallbackDelegate");
            }

            // The duration is checked against the UInt32 range before it reaches native code.
            Utilities.CheckUInt32Range(durationInMsecs);

            // The cast comes before the timer starts. A context of any other type fails here,
            // before any native timer exists.
            var impl = (ContextImpl)context;

            this.m_timerCallback = this.SdkContextTimerCallback;

            // The user delegate and state are assigned only after this start. A callback that
            // fires in this gap finds a null delegate and is skipped.
            Utilities.GuardAgainstFail(MAdapter.MContextStartTimer(context, timerMode, durationInMsecs, this.m_timerCallback, IntPtr.Zero, ref this.m_timerId), "Failed to start a timer", true, logger);

            this.m_parentContext = context;
            this.m_userCallbackDelegate = userCallbackDelegate;
            this.m_timerMode = timerMode;
            this.m_durationInMsecs = durationInMsecs;
            this.m_userState = userState;
            impl.GetTimerTaskInstanceManager().Add(this);
        }

        /// <summary>
        /// Goes through Dispose, so stopping shares the run-once guard.
        /// </summary>
        private void Stop()
        {
            this.Dispose(true);
        }

        private void _Stop()
        {
            lock (this.m_stateLock)
            {
                // The task is removed from the manager before the return code is checked, so it is
                // unregistered even when the native stop fails.
                ReturnCode rc = MAdapter.MContextStopTimer(this.m_parentContext, ref this.m_timerId);
                ((ContextImpl)this.m_parentContext).GetTimerTaskInstanceManager().Remove(this);
                Utilities.GuardAgainstFail(rc, "Failed to stop timer", true, logger);
            }
        }

        public override long DurationInMsecs
        {
            get
            {
                return this.m_durationInMsecs;
            }
        }

        public override TimerMode Mode
        {
            get
            {
                return this.m_timerMode;
            }
        }

        public override object UserState
        {
            get
            {
                return this.m_userState;
            }
        }

        public override string ToString()
        {
            var msg = new StringBuilder();
            msg.Append("TimerTask = [ ").Append("Mode: ").Append(this.Mode.ToString()).Append(" , ");
            msg.Append("DurationInMsecs: ").Append(this.DurationInMsecs).Append(" ]");

            return msg.ToString();
        }

        private void FreeAggregates()
        {
        }

        /// <summary>
        /// Always returns OK when it returns at all. A failure from _Stop arrives as an exception,
        /// which Dispose catches.
        /// </summary>
        private ReturnCode FreeUnmanaged()
        {
            this._Stop();
           
            return ReturnCode.TALVOVIO_OK;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Exchange returns the earlier value. A second Dispose, or the finalizer running after
            // Dispose, sees TRUE and returns without stopping the timer again.
            if (Interlocked.Exchange(ref m_isDisposed, Utilities.TRUE) == Utilities.TRUE)
            {
                return;
            }

            if (disposing)
            {
                // Free any disposable aggregates
                this.FreeAggregates();
            }

            // Free unmanaged resources
            try
            {
                // Runs for both disposing values, so the finalizer also stops the native timer.
                // Exceptions are logged as critical instead of escaping.
                this.FreeUnmanaged();
            }
            catch (Exception e)
            {
                if (logger.IsCriticalEnabled)
                {
                    logger.CriticalException("Failed to free timer task", e);
                }
            }
        }

        public override void Dispose()
        {
            this.Dispose(true);
            // Once the timer has been stopped explicitly, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        ~TimerTaskImpl()
        {
            this.Dispose(false);
        }

        /*
         * Callback from context thread(s)
         */
        private void SdkContextTimerCallback(IntPtr opaqueContext, IntPtr user)
        {
            // The null check covers the gap between the native start and the constructor assigning
            // the delegate.
            if (this.m_userCallbackDelegate != null)
            {
                try
                {
                    // User exceptions are caught and logged, so they never propagate into the
                    // native context thread that made the call.
                    this.m_userCallbackDelegate(this.m_userState);
                }
                catch (Exception e)
                {
                    if (logger.IsErrorEnabled)
                    {
                        logger.ErrorException("Log callback delegate threw an exception", e);
                    }
                }
            }
        }
    }
}
