/*
 * Wraps a native context handle, and whether that handle is zero doubles as the disposed flag. The
 * constructor marshals the context properties and creates the native context. Sessions made
 * through CreateSession are kept in a list guarded by that list's SyncRoot, and the Sessions
 * property prunes disposed ones and returns a read-only snapshot. Disposal calls Stop, disposes
 * every session on an explicit Dispose, destroys the native context, clears the timer task set and
 * unregisters the context from ContextFactory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BrireRen.Talvovio.Messaging;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;
using BrireRen.Talvovio.Messaging.Native.Interop;

namespace BrireRen.Talvovio.Messaging.Native
{
    internal sealed class ContextImpl : IContext, IDisposable
    {
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(ContextImpl));
        private ContextProperties m_ctxProps;
        private IntPtr m_opaque = IntPtr.Zero;
        private ContextCreateFuncInfo m_funcInfo = new ContextCreateFuncInfo();
        /// <summary>
        /// Returned by GetTimerTaskInstanceManager. It is cleared in FreeUnmanaged right after the
        /// native context is destroyed.
        /// </summary>
        private SynchronizedObjectHashSet m_timersManager = new SynchronizedObjectHashSet();
        // Aggregate objects - ignited and managed by .NET
        private List<ISession> m_sessions = new List<ISession>();

        #region Internals
        internal IntPtr GetUnmanagedHandle()
        {
            return m_opaque;
        }

        internal SynchronizedObjectHashSet GetTimerTaskInstanceManager()
        {
            return m_timersManager;
        }

        #endregion

        internal ContextImpl(ContextProperties ctxProps, EventHandler<ContextEventArgs> contextEventHandler)
        {
            if (ctxProps != null) {
                m_ctxProps = (ContextProperties)ctxProps.Clone();
            } else {
                throw new ArgumentNullException("ctxProps", "Parameter ctxProps cannot be null");
            }
            // No file-descriptor register or unregister callbacks are supplied to the native
            // create call.
            m_funcInfo.RegFdInfo.RegFdFunc = null; 
            m_funcInfo.RegFdInfo.UnregFdFunc = null;

            using (UnManagedStrings ctxPropsStrings = CustomMarshaller.DoMarshal((BaseProperties)m_ctxProps))
            {
                // The size of funcInfo is passed along with it. The marshalled property strings
                // are released when the using block ends, after the create call has returned.
                Utilities.GuardAgainstNotOk(MAdapter.MContextCreate(ctxPropsStrings.MarshalledData, out m_opaque, ref m_funcInfo,
                    (uint)CustomMarshaller.SizeOf(m_funcInfo)),
                    "Failed to create a context instance", true, logger);
            }

        }

        private void FreeAggregates()
        {
            lock (((System.Collections.ICollection)m_sessions).SyncRoot)
            {
                // Iterates the snapshot from Sessions rather than m_sessions, so the list can
                // change while sessions are disposed. Sessions takes the same lock again, which
                // the reentrant monitor allows on this thread, and it leaves out sessions that are
                // already disposed.
                foreach (ISession session in this.Sessions)
                {//Dispose its sessions
                    session.Dispose();
                }
                m_sessions.Clear();
            }
        }

        private ReturnCode FreeUnmanaged()
        {
            if (m_opaque != IntPtr.Zero)
            {
                // The destroy call takes the handle by ref. _IsDisposed tests this same field for
                // zero.
                ReturnCode status = MAdapter.MContextDestroy(ref m_opaque);
                m_timersManager.Clear();

                return status;
            }
            return ReturnCode.TALVOVIO_OK;
        }

        private void Dispose(bool disposing)
        {
            // A repeated Dispose call returns here once the handle is zero.
            if (_IsDisposed()){// Already disposed
                return;
            }

            // Disposing the context automatically stops it
            if (!_IsDisposed()) Stop();

            // Sessions are disposed only on an explicit Dispose, and before the native context is
            // destroyed.
            if (disposing)
            {
                FreeAggregates();
            }

            try
            {
                ReturnCode rc = FreeUnmanaged();
                // Removal from ContextFactory runs on both paths. A false result only logs a
                // warning.
                bool wasReleased = ContextFactory.Instance.ReleaseDisposedContext(this);
                if (logger.IsWarnEnabled && !wasReleased) logger.Warn(string.Format("In Dispose: Context '{0}' was not in ContextFactory's contexts list", this));
                Utilities.GuardAgainstInconsistentState(logger, m_opaque, rc, "context");
            }
            catch (System.Exception ex)
            {
                if (logger.IsCriticalEnabled) logger.CriticalException("Failed to free context", ex);
            }
        }

        /// <summary>
        /// Internal indicator for dispose status
        /// </summary>
        internal bool _IsDisposed()
        {
            return m_opaque == IntPtr.Zero;
        }

        // .NET Cleanup of resources
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Stop good Samaritan from Dispose(false)
            GC.SuppressFinalize(this);
        }

        ~ContextImpl()
        {
            // Throw away Native resources
            Dispose(false);
        }

        public void Start()
        {
            // Start and Stop only check for disposal and do nothing further on a live context.
            if (_IsDisposed())
            {
                throw new ObjectDisposedException("Cannot start a disposed context");
            }
        }

        public void Stop()
        {
            if (_IsDisposed())
            {
                throw new ObjectDisposedException("Cannot Stop a disposed context");
            }
        }

        public ISession CreateSession(SessionProperties props, EventHandler<MessageEventArgs> messageEventHandler,
            EventHandler<SessionEventArgs> sessionEventHandler)
        {
            if (_IsDisposed())
            {
                throw new ObjectDisposedException("Cannot create a session on a disposed context");
            }
            // Handle all the invocation delegates and property marshaling
            SessionImpl session = new SessionImpl(this, props, messageEventHandler, sessionEventHandler);
            // Store into the sessions list
            lock (((System.Collections.ICollection)m_sessions).SyncRoot)
            {
                // The session is added only after the SessionImpl constructor returns, so a
                // session whose construction throws is never tracked.
                m_sessions.Add(session);
            }

            return session;
        }

        public IList<ISession> Sessions 
        {
            get
            {
                // The lock covers both pruning and copying, so CreateSession or
                // ReleaseDisposedSession cannot change the list partway through the copy.
                lock (((System.Collections.ICollection)m_sessions).SyncRoot)
                {
                    // Remove disposed sessions
                    m_sessions.RemoveAll(SessionImplIsDisposedPredicate);

                    // Return immutable list
                    List<ISession> list = new List<ISession>();
                    foreach (ISession session in m_sessions)
                    {
                        list.Add(session);
                    }
                    return list.AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Needed as a method for List.RemoveAll's predicate method
        /// </summary>
        private static bool SessionImplIsDisposedPredicate(ISession session)
        {
            // The cast holds for every entry added by CreateSession, since each one is a
            // SessionImpl.
            return ((SessionImpl)session)._IsDisposed();
        }

        public ContextProperties Properties
        {
            get
            {
                // Return a copy
                return (ContextProperties)m_ctxProps.Clone();
            }
        }

        #region internal methods

        public bool ReleaseDisposedSession(SessionImpl sessionImpl)
        {
            lock (((System.Collections.ICollection)m_sessions).SyncRoot)
            {
                // Returns false when the session is not in the list, for example when the Sessions
                // getter has already pruned it as disposed.
                return m_sessions.Remove(sessionImpl);
            }
        }
        
        #endregion // internal methods

    }
}
