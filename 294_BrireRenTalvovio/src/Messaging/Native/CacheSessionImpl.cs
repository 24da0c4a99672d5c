using System;
using System.Runtime.InteropServices;
using BrireRen.Talvovio.Messaging;
using BrireRen.Talvovio.Messaging.Cache;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;
using BrireRen.Talvovio.Messaging.Native.Interop;

namespace BrireRen.Talvovio.Messaging.Native
{
    /// <summary>
    /// Wraps one native cache session handle. A zero m_opaque means the session is disposed.
    /// </summary>
    internal class CacheSessionImpl : ICacheSession, IDisposable
    {
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(CacheSessionImpl));
        private CacheSessionProperties m_cacheSessionProperties;
        private SessionImpl m_parentSession;
        private IntPtr m_opaque = IntPtr.Zero;
        /// <summary>
        /// Holds every live CacheRequestEventAdapter, so that its delegate stays reachable while
        /// the native layer may still call it. Without this reference the delegate could be
        /// collected before its callback arrives.
        /// </summary>
        private SynchronizedObjectHashSet m_cacheRequestsDelegateInstanceManager = new SynchronizedObjectHashSet();

        /**
         * @exception ArgumentException thrown if cache session properties are not valid/supported.
         * @exception OperationErrorException thrown if unable to create a cache session.
         */
        internal CacheSessionImpl(SessionImpl parentSession, CacheSessionProperties cacheSessionProperites)
        {
            if (cacheSessionProperites == null)
            {
                throw new ArgumentNullException("cacheSessionProperites");
            }
            if (parentSession == null)
            {
                throw new ArgumentNullException("parentSession");
            }
            // The parent is stored before the remaining property checks run.
            m_parentSession = parentSession;
            if (cacheSessionProperites.CacheName == null)
            {
                throw new ArgumentOutOfRangeException("CacheName", "CacheName must not be null");
            }
            // A name of only whitespace, such as "  ", is rejected the same way as an empty one.
            if (cacheSessionProperites.CacheName.Trim().Equals(""))
            {
                throw new ArgumentOutOfRangeException("CacheName", "CacheName must not be an empty string");
            }
            // Zero is accepted for MaxMessagesPerTopic, MaxMessageAgeInSecs and
            // CacheRequestTimeoutInMsecs; only negative values are rejected.
            if (cacheSessionProperites.MaxMessagesPerTopic < 0)
            {
                throw new ArgumentOutOfRangeException("MaxMessagesPerTopic", "MaxMessagesPerTopic must not be a negative number");
            }
            if (cacheSessionProperites.MaxMessageAgeInSecs < 0)
            {
                throw new ArgumentOutOfRangeException("MaxMessageAgeInSecs", "MaxMessageAgeInSecs must not be a negative number");
            }
            if (cacheSessionProperites.CacheRequestTimeoutInMsecs < 0)
            {
                throw new ArgumentOutOfRangeException("CacheRequestTimeoutInMsecs", "CacheRequestTimeoutInMsecs must not be a negative number");
            }

            m_cacheSessionProperties = (CacheSessionProperties)cacheSessionProperites.Clone();

            // The marshalled property strings exist only for the create call and are released when
            // the using block ends.
            using (UnManagedStrings cacheSessionPropsStrings = CustomMarshaller.DoMarshal((BaseProperties)m_cacheSessionProperties))
            {
                Utilities.GuardAgainstNotOk(MAdapter.MCacheSessionCreate(m_parentSession.GetUnmanagedHandle(), cacheSessionPropsStrings.MarshalledData, out m_opaque),
                              "Failed to create a cache session instance", true, logger);
            }

        }

        internal IntPtr GetUnmanagedHandle()
        {
            return m_opaque;
        }

        private static void MySolCacheEventCallbackFuncHandle(IntPtr opaqueSession, IntPtr eventInfoPtr, IntPtr user)
        {
            System.Console.Error.WriteLine("Called My Delegate");
            CacheRequestEventArgs t1 = CustomMarshaller.getCacheRequestEvent(eventInfoPtr);

            if (t1 != null)
            {
                try
                {
                    System.Console.Error.WriteLine(t1);
                }
                catch (Exception e)
                {
                    if (logger.IsWarnEnabled) logger.WarnException("Client application threw an exception cache session event handler ", e);
                }
            }
            else
            {
                if (logger.IsErrorEnabled) logger.Error("Unable to marshal cache request event in event handler");
            }
        }

        internal SynchronizedObjectHashSet GetCacheRequestsInstanceManager()
        {
            return m_cacheRequestsDelegateInstanceManager;
        }

        /// <summary>
        /// Binds one request's handler to a native callback. It registers itself with the session
        /// on construction and removes itself after its callback has run.
        /// </summary>
        internal sealed class CacheRequestEventAdapter
        {
            private EventHandler<CacheRequestEventArgs> m_cacheRequestEventHandler;
            private SolCacheEventCallbackFunc m_delegate;
            private ICacheSession m_cacheSession;

            internal CacheRequestEventAdapter(EventHandler<CacheRequestEventArgs> cacheRequestEventHandler, ICacheSession cacheSession)
            {
                m_cacheRequestEventHandler = cacheRequestEventHandler;
                // The delegate is kept in a field, so it lives exactly as long as the adapter.
                m_delegate = new SolCacheEventCallbackFunc(SolCacheEventCallbackFuncHandle);
                m_cacheSession = cacheSession;
                ((CacheSessionImpl)m_cacheSession).GetCacheRequestsInstanceManager().Add(this);
            }

            internal SolCacheEventCallbackFunc GetDelegate()
            {
                return m_delegate;
            }

            internal void Release()
            {
                ((CacheSessionImpl)m_cacheSession).GetCacheRequestsInstanceManager().Remove(this);
            }

            /// <summary>
            /// Release runs at the end on every path: marshal failure, handler exception or normal
            /// return.
            /// </summary>
            private void SolCacheEventCallbackFuncHandle(IntPtr opaqueSession, IntPtr eventInfoPtr, IntPtr user)
            {
                CacheRequestEventArgs eventArgs;
                eventArgs = CustomMarshaller.getCacheRequestEvent(eventInfoPtr);
                if (eventArgs != null)
                {
                    try
                    {
                        // The sender passed to the handler is the cache session, not the native
                        // handle.
                        m_cacheRequestEventHandler(m_cacheSession, eventArgs);
                    }
                    catch (Exception e)
                    {
                        if (CacheSessionImpl.logger.IsWarnEnabled) CacheSessionImpl.logger.WarnException("Client application threw an exception cache session event handler ", e);
                    }
                }
                else
                {
                    if (CacheSessionImpl.logger.IsErrorEnabled) CacheSessionImpl.logger.Error("Unable to marshal cache request event in event handler");
                }
                Release();
            }
        }

        public ISession GetSession()
        {
            return m_parentSession;
        }

        /// <summary>
        /// Sends a cache request.
        /// This method guarantees delivery of the request to the broker,
        /// unless there is a fatal error or TALVOVIO_WOULD_BLOCK is returned.
        /// If there is a fatal error, this function returns an error.
        /// If TALVOVIO_WOULD_BLOCK is returned, the request should be tried again.
        /// These two return codes occur on fatal errors on the Session,
        /// valid only for Direct messaging (not applicable for Guaranteed delivery).
        /// </summary>
        /// <param name="requestId">unique identifier</param>
        /// <param name="topic"> Topic for which the request is being made</param>
        /// <param name="subscribe"> whether retrieved messages should be dynamically delivered on topic</param>
        /// <param name="liveDataAction"> action to take when a inflight message arrives at the API</param>
        /// <param name="startSeqNumber"> starting sequence number</param>
        /// <param name="endSeqNumber"> ending sequence number</param>
        /// <returns>TALVOVIO_OK if the request was successfully sent on the wire.
        /// TALVOVIO_WOULD_BLOCK if write is blocked, the caller should try again.
        /// Note: This is only applicable for Direct messaging,
        /// not for Guaranteed delivery,
        /// TALVOVIO_FAIL for all other errors
        /// </returns>
        private ReturnCode _SendCacheRequest(long requestId, ITopic topic, bool subscribe,
            CacheLiveDataAction liveDataAction, Nullable<long> startSeqNumber,
            Nullable<long> endSeqNumber)
        {
            if (_IsDisposed())
            {
                throw new ObjectDisposedException("Cannot SendRequest over a disposed cache session");
            }
            if (topic == null) throw new ArgumentNullException("topic");
            // Negative ids are rejected before the cast to ulong, where -1 would wrap to
            // 18446744073709551615. Zero is accepted.
            if (requestId < 0) throw new ArgumentOutOfRangeException("requestId", "requestId must be a positive integer");

            // A null callback means no per-request event is delivered for this request.
            ReturnCode ret = MAdapter.MCacheSessionSendRequest(m_opaque, (ulong)requestId, topic,
                subscribe, liveDataAction, null, startSeqNumber, endSeqNumber);
            // Function description: This method guarantees delivery of the request to the broker,
            // unless there is a fatal error or TALVOVIO_WOULD_BLOCK is returned
            if (ret == ReturnCode.TALVOVIO_OK || ret == ReturnCode.TALVOVIO_WOULD_BLOCK) return ret;
            // Any code other than OK or WOULD_BLOCK is passed to the guard, with the flag set to
            // true.
            Utilities.GuardAgainstFailOrNotReady(ret, "Failed to make a cache request", true, logger);
            return ret;

        }

        private ReturnCode _SendCacheRequest(long requestId, ITopic topic, bool subscribe,
            CacheLiveDataAction liveDataAction, EventHandler<CacheRequestEventArgs> cacheRequestEventHandler,
            Nullable<long> startSeqNumber, Nullable<long> endSeqNumber)
        {
            if (_IsDisposed()) throw new ObjectDisposedException("Cannot SendRequest over a disposed cache session");
            if (topic == null) throw new ArgumentNullException("topic");
            if (requestId < 0) throw new ArgumentOutOfRangeException("requestId", "requestId must be a positive integer");
            if (cacheRequestEventHandler == null) throw new ArgumentNullException("cacheRequestEventHandler");

            // The adapter is registered before the send, so it is already rooted if the callback
            // fires during the send.
            CacheRequestEventAdapter adapter = new CacheRequestEventAdapter(cacheRequestEventHandler, this);
            ReturnCode ret = MAdapter.MCacheSessionSendRequest(m_opaque, (ulong)requestId, topic,
                subscribe, liveDataAction, adapter.GetDelegate(), startSeqNumber, endSeqNumber);
            // OK and IN_PROGRESS keep the adapter registered until its callback releases it.
            if (ret == ReturnCode.TALVOVIO_OK || ret == ReturnCode.TALVOVIO_IN_PROGRESS)
            {
                return ret;
            }
            else if (ret == ReturnCode.TALVOVIO_WOULD_BLOCK)
            {
                // WOULD_BLOCK means the request should be tried again. The adapter is dropped
                // here, and a retry creates a new one.
                adapter.Release();
                return ret;
            }
            
            // On other failures the adapter is released before the guard runs.
            adapter.Release();
            Utilities.GuardAgainstFailOrNotReady(ret, "Failed to make a cache request", true, logger);
            return ret;

        }


        public ReturnCode SendCacheRequest(long requestId, ITopic topic, bool subscribe, CacheLiveDataAction liveDataAction,
            long startSeqNumber, long endSeqNumber)
        {
            return _SendCacheRequest(requestId, topic, subscribe, liveDataAction,
                startSeqNumber, endSeqNumber);

        }

        public ReturnCode SendCacheRequest(long requestId, ITopic topic, bool subscribe, CacheLiveDataAction liveDataAction)
        {
            // Null sequence numbers mean no range is passed with the request.
            return _SendCacheRequest(requestId, topic, subscribe, liveDataAction,
                null, null);
        }

        public ReturnCode SendCacheRequest(long requestId, ITopic topic, bool subscribe, CacheLiveDataAction liveDataAction,
            EventHandler<CacheRequestEventArgs> cacheRequestEventHandler, long startSeqNumber, long endSeqNumber)
        {
            return _SendCacheRequest(requestId, topic, subscribe, liveDataAction, cacheRequestEventHandler,
                startSeqNumber, endSeqNumber);
        }

        public ReturnCode SendCacheRequest(long requestId, ITopic topic, bool subscribe, CacheLiveDataAction liveDataAction,
            EventHandler<CacheRequestEventArgs> cacheRequestEventHandler)
        {
            return _SendCacheRequest(requestId, topic, subscribe, liveDataAction, cacheRequestEventHandler, null, null);
        }

        /**
         * Cancels all outstanding cache requests associated with this cache session.
         * @return TALVOVIO_OK if the cache requests were
         *         sent successfully by the cache session. All cache requests
         *         return an event with return code
         *         TALVOVIO_SUBCODE_CACHE_REQUEST_CANCELLED_BY_USER.
         */
        public ReturnCode CancelCacheRequests()
        {
            if (_IsDisposed())
            {
                throw new ObjectDisposedException("Cannot CancelCacheRequests over a disposed cache session");
            }
            // Each outstanding request then reports through its own callback, which releases its
            // adapter.
            ReturnCode ret = MAdapter.MCacheSessionCancelRequests(m_opaque);
            // Function description: This function schedules the cancellation and returns immediately.
            Utilities.GuardAgainstFailOrNotReady(ret, "Failed to cancel cache requests", true, logger);
            return ret;
        }

        #region Explicit Disposal
        /// <summary>
        /// Internal indicator for dispose status
        /// </summary>
        internal bool _IsDisposed()
        {
            return m_opaque == IntPtr.Zero;
        }

        /// <summary>
        /// Dispose .NET managed aggregate objects
        /// </summary>
        private void FreeAggregates()
        {
           // Nothing to do

        }

        /// <summary>
        /// Dispose unmanaged resources
        /// </summary>
        private ReturnCode FreeUnmanaged()
        {
            if (m_opaque != IntPtr.Zero)
            {
                ReturnCode status = MAdapter.MCacheSessionDestroy(ref m_opaque);
                // Adapters are released only after the native session is destroyed, so no later
                // callback can reach a collected delegate.
                m_cacheRequestsDelegateInstanceManager.Clear();
                return status;
            }

            return ReturnCode.TALVOVIO_OK;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_IsDisposed())
            {
                 return;
            }

            // Removal from the parent session's list happens only on explicit disposal.
            if (disposing)
            {
                FreeAggregates();

                // Release the cache session from the session cache sessions list
                bool wasRemoved = m_parentSession.ReleaseDisposedCacheSession(this);
                if (logger.IsWarnEnabled && !wasRemoved) logger.Warn(string.Format("In Dispose: CacheSession was expected to be in Session '{0}' session caches list", m_parentSession));
            }

            try
            {
                // The native handle is freed on both paths, including from the finalizer.
                ReturnCode rc = FreeUnmanaged();
                Utilities.GuardAgainstInconsistentState(logger, m_opaque, rc, "cache session");
            }
            catch (System.Exception ex)
            {
                if (logger.IsCriticalEnabled) logger.CriticalException("Failed to free cache session", ex);
            }
        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Stop good Samaritan from Dispose(false)
            GC.SuppressFinalize(this);
        }

        ~CacheSessionImpl()
        {
            // Throw away unmanaged resources
            Dispose(false);
        }
        #endregion

    }

    
}
