/*
 * Wraps one native messaging session behind ISession. The constructor marshals a cloned
 * SessionProperties, registers OnMessage and OnSessionEvent in m_funcInfo and obtains the native
 * handle. After that, most public operations check the handle, call the matching MAdapter function
 * and pass the return code to a Utilities guard. Operations that take a correlation key register
 * it with m_correlationHelper and send the resulting number to native code. OnSessionEvent later
 * turns that number back into the key for the session event handler; for acknowledgements it uses
 * the message id that Send tagged through m_messageManager instead. Flows, transacted sessions,
 * cache sessions and browsers made here sit in lock-guarded lists and are disposed before the
 * native session is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BrireRen.Talvovio.Messaging.Cache;
using BrireRen.Talvovio.Messaging.Impl;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
    /// <summary>
    /// Concrete ISession over a native session handle, created by ContextImpl.CreateSession. It owns
    /// the flows, transacted sessions, cache sessions and browsers made on it and disposes them with
    /// itself.
    /// </summary>
    internal sealed class SessionImpl : ISession, IDisposable, IUnmanagedResource, IDispatchTargetOwner
    {
        /// <summary>
        /// One logger is shared by every SessionImpl; every guard call and callback warning in this
        /// class writes through it.
        /// </summary>
        private static readonly ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(SessionImpl));

        /// <summary>
        /// Correlation ids travel to native code as a pointer-sized int and back as (uint)(int), so
        /// CorrelationKeyHelper starts again from 1 before passing this value.
        /// </summary>
        internal const uint MAX_DTE_UNSUBSRIBE_CORRELATION_ID = int.MaxValue;

        /// <summary>
        /// The context that created this session; Dispose asks it to drop this session from its
        /// list, and a null context skips that step.
        /// </summary>
        private readonly ContextImpl m_context;
        /// <summary>
        /// A private clone of the caller's properties, so later changes by the caller do not reach
        /// it; ModifyProperty updates it only after the native side accepted the change.
        /// </summary>
        private readonly SessionProperties m_props;
        /// <summary>
        /// May be null, in which case OnMessage builds no message wrapper at all.
        /// </summary>
        private readonly EventHandler<MessageEventArgs> m_messageEventHandler;
        /// <summary>
        /// May be null; OnSessionEvent still releases correlation state before it checks this
        /// handler.
        /// </summary>
        private readonly EventHandler<SessionEventArgs> m_sessionEventHandler;
        /// <summary>
        /// IntPtr.Zero means no live native session, and _IsDisposed relies on exactly that value.
        /// </summary>
        private IntPtr m_opaque = IntPtr.Zero;
        // Kept in a field so the delegates handed to native code are not collected.
        private Session_CreateFuncInfoV2 m_funcInfo = new Session_CreateFuncInfoV2();
        /// <summary>
        /// Maps correlation keys to the numeric ids passed to native calls; OnSessionEvent resolves
        /// and releases them when the matching event arrives.
        /// </summary>
        private readonly CorrelationKeyHelper m_correlationHelper = new CorrelationKeyHelper();
        // A sent message's CorrelationKey, by the id that travels as its native correlation tag and comes back with its acknowledgement.
        private readonly MessageManager m_messageManager = new MessageManager();
        /// <summary>
        /// Shared with DispatchUtils through getStrongReferenceCollection, since DispatchUtils
        /// receives this session as its owner.
        /// </summary>
        private readonly SynchronizedObjectHashMap m_dispatchTargets = new SynchronizedObjectHashMap();

        /// <summary>
        /// Each of these four lists is read and changed only while holding its own
        /// ICollection.SyncRoot, because creation, release and Dispose can run on different
        /// threads.
        /// </summary>
        private readonly List<IFlow> m_flows = new List<IFlow>();
        private readonly List<TransactedSessionImpl> m_transactedSessions = new List<TransactedSessionImpl>();
        private readonly List<CacheSessionImpl> m_cacheSessions = new List<CacheSessionImpl>();
        private readonly List<BrowserImpl> m_browsers = new List<BrowserImpl>();

        internal SessionImpl(ContextImpl context, SessionProperties props,
            EventHandler<MessageEventArgs> messageEventHandler, EventHandler<SessionEventArgs> sessionEventHandler)
        {
            // The check must come before Clone; without it a null props would fail with a
            // NullReferenceException instead of a clear ArgumentNullException.
            if (props == null)
            {
                throw new ArgumentNullException("props", "Parameter props cannot be null");
            }
            m_context = context;
            // Cloning here means m_props reflects only what this session has applied, not later
            // edits made by the caller.
            m_props = (SessionProperties)props.Clone();
            m_messageEventHandler = messageEventHandler;
            m_sessionEventHandler = sessionEventHandler;
            // Both callbacks are stored in m_funcInfo before MSessionCreate, so the native session
            // receives them as part of the struct passed by ref.
            m_funcInfo.EventInfo.Callback = OnSessionEvent;
            m_funcInfo.RxMsgInfo.CallBack = OnMessage;

            // The marshalled property strings must stay alive only for the create call; the using
            // block frees them as soon as the call returns.
            using (UnManagedStrings propsStrings = CustomMarshaller.DoMarshal((BaseProperties)m_props))
            {
                // MSessionCreate fills m_opaque through its out parameter, and a non-OK code goes
                // to GuardAgainstNotOk with the message shown.
                Utilities.GuardAgainstNotOk(MAdapter.MSessionCreate(context.GetUnmanagedHandle(), propsStrings.MarshalledData,
                    out m_opaque, ref m_funcInfo, (uint)CustomMarshaller.SizeOf(m_funcInfo)),
                    "Failed to create a session instance", true, logger);
            }
        }

        /// <summary>
        /// The finalizer calls Dispose(false), so only the native session is destroyed; child
        /// objects are left alone because they may already have been finalized.
        /// </summary>
        ~SessionImpl()
        {
            Dispose(false);
        }

        #region Native callbacks

        /// <summary>
        /// Called from native code for each received message that is not handled elsewhere.
        /// </summary>
        private RxMsgCallbackReturnCode OnMessage(IntPtr opaqueSession, IntPtr opaqueMessage, IntPtr user)
        {
            // It returns TALVOVIO_CALLBACK_OK whenever no managed wrapper was built: when there is
            // no handler, or when getRawMessageV2 returns null.
            if (m_messageEventHandler == null)
            {
                return RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_OK;
            }
            BasicMessageImpl msg = CustomMarshaller.getRawMessageV2(opaqueMessage, user);
            if (msg == null)
            {
                return RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_OK;
            }
            // An exception thrown by the application is logged at warn level and never escapes
            // into native code.
            try
            {
                m_messageEventHandler(this, new MessageEventArgs(msg, null));
            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled) logger.WarnException("Client application threw an exception in session message receive callback", ex);
            }
            // TALVOVIO_CALLBACK_TAKE_MSG is returned once a wrapper was handed to the handler,
            // even if the handler threw.
            return RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_TAKE_MSG;
        }

        /// <summary>
        /// Turns a native session event into SessionEventArgs.
        /// </summary>
        private void OnSessionEvent(IntPtr opaqueSession, ref Session_EventCallbackInfo eventInfo, IntPtr user)
        {
            // The correlation id is always resolved and released first, whether or not a handler
            // is set, so that registrations do not pile up.
            object correlationKey = m_correlationHelper.GetCorrelationKeyAndRelease(eventInfo);
            // For Acknowledgement and RejectedMessageError with a non-zero Correlation pointer,
            // the pointer refers to a 64-bit message id. That id's key replaces the helper's key,
            // and its tag is released.
            if ((eventInfo.SessionEvent == SessionEvent.Acknowledgement || eventInfo.SessionEvent == SessionEvent.RejectedMessageError) && eventInfo.Correlation != IntPtr.Zero)
            {
                long messageId = Marshal.ReadInt64(eventInfo.Correlation);
                correlationKey = m_messageManager.GetCorrelationKeyForMsgId(messageId);
                m_messageManager.ReleaseMsg(messageId);
            }
            // A Zero Info pointer gives a null info string rather than an empty one.
            string info = eventInfo.Info == IntPtr.Zero ? null : Utilities.PtrToStringUTF8(eventInfo.Info);
            if (m_sessionEventHandler == null)
            {
                return;
            }
            try
            {
                // ResponseCode is narrowed to int for SessionEventArgs; an exception from the
                // handler is logged at warn level and swallowed.
                m_sessionEventHandler(this, new SessionEventArgs((int)eventInfo.ResponseCode, info, eventInfo.SessionEvent, correlationKey, null));
            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled) logger.WarnException("Client application threw an exception in session event callback", ex);
            }
        }

        #endregion

        #region Internals

        public IntPtr GetUnmanagedHandle()
        {
            return m_opaque;
        }

        /// <summary>
        /// A session whose handle is IntPtr.Zero counts as disposed; MSessionDestroy receives
        /// m_opaque by ref.
        /// </summary>
        internal bool _IsDisposed()
        {
            return m_opaque == IntPtr.Zero;
        }

        /// <summary>
        /// Returns the live map itself, not a copy, so changes made by DispatchUtils are seen here.
        /// </summary>
        public SynchronizedObjectHashMap getStrongReferenceCollection()
        {
            return m_dispatchTargets;
        }

        /// <summary>
        /// Called from CreateFlow once the FlowImpl has been constructed.
        /// </summary>
        internal void AddFlow(IFlow flow)
        {
            lock (((System.Collections.ICollection)m_flows).SyncRoot) m_flows.Add(flow);
        }

        /// <summary>
        /// Each ReleaseDisposed method returns false when the item was not in its list, for example
        /// when it had already been removed.
        /// </summary>
        internal bool ReleaseDisposedFlow(IFlow flow)
        {
            lock (((System.Collections.ICollection)m_flows).SyncRoot) return m_flows.Remove(flow);
        }

        internal bool ReleaseDisposedTransactedSession(TransactedSessionImpl transactedSession)
        {
            lock (((System.Collections.ICollection)m_transactedSessions).SyncRoot) return m_transactedSessions.Remove(transactedSession);
        }

        internal bool ReleaseDisposedCacheSession(CacheSessionImpl cacheSession)
        {
            lock (((System.Collections.ICollection)m_cacheSessions).SyncRoot) return m_cacheSessions.Remove(cacheSession);
        }

        internal bool ReleaseDisposedBrowser(BrowserImpl browser)
        {
            lock (((System.Collections.ICollection)m_browsers).SyncRoot) return m_browsers.Remove(browser);
        }

        /// <summary>
        /// Almost every operation that uses m_opaque runs this check first, so a call after Dispose
        /// throws ObjectDisposedException instead of passing a Zero handle to native code.
        /// </summary>
        private void CheckDisposed()
        {
            if (_IsDisposed())
            {
                throw new ObjectDisposedException(typeof(SessionImpl).Name);
            }
        }

        /// <summary>
        /// A null message maps to IntPtr.Zero. A non-null message must implement
        /// IUnmanagedResource, or the cast throws InvalidCastException.
        /// </summary>
        private static IntPtr HandleOf(IMessage message)
        {
            return message == null ? IntPtr.Zero : ((IUnmanagedResource)message).GetUnmanagedHandle();
        }

        /// <summary>
        /// A null key registers nothing and passes 0. Any other key is registered, and the number
        /// returned is what travels to native code as the correlation pointer.
        /// </summary>
        private uint Correlate(object correlationKey)
        {
            return correlationKey == null ? 0 : m_correlationHelper.CreateAndRegisterCorrelation(correlationKey);
        }

        /// <summary>
        /// CorrelationKeyHelper decides from the return code and id whether the registration can be
        /// dropped right away. If it cannot, the key stays registered for OnSessionEvent.
        /// </summary>
        private void ReleaseIfDone(ReturnCode rc, uint correlationId)
        {
            if (CorrelationKeyHelper.ShouldReleaseCorrelationKey(rc, correlationId)) m_correlationHelper.Release(correlationId);
        }

        /// <summary>
        /// The native properties of one endpoint: its kind, name and durability.
        /// </summary>
        private static EndpointProperties EndpointPropertiesOf(IEndpoint endpoint, EndpointProperties props)
        {
            // A given props object is cloned, so the caller's EndpointProperties is never changed
            // by the kind, name and durability written below.
            EndpointProperties ep = props == null ? new EndpointProperties() : (EndpointProperties)props.Clone();
            // Queues and client names are checked by interface; any other endpoint type is sent as
            // TE.
            if (endpoint is IQueue) ep.EndpointId = EndpointProperties.ENDPOINT_ENTITY.QUEUE;
            else if (endpoint is IClientName) ep.EndpointId = EndpointProperties.ENDPOINT_ENTITY.CLIENT_NAME;
            else ep.EndpointId = EndpointProperties.ENDPOINT_ENTITY.TE;
            ep.EndpointName = endpoint.Name;
            ep.EndpointDurable = endpoint.Durable;
            return ep;
        }

        /// <summary>
        /// The native name of a session property: the key that its SessionProperties property is
        /// stored under.
        /// </summary>
        private SessionProperties SinglePropertySet(SessionProperties.PROPERTY property, object value)
        {
            // Clear() removes the defaults, so the marshalled set carries only the one property
            // set through reflection. The property is found by the PROPERTY member's name; if
            // SessionProperties has no property of that name, GetProperty returns null and the
            // call throws NullReferenceException.
            SessionProperties one = new SessionProperties();
            one.Clear();
            typeof(SessionProperties).GetProperty(property.ToString()).SetValue(one, value, null);
            return one;
        }

        /// <summary>
        /// Finds the native key for a property by putting its current value into a one-property set
        /// and taking the first key that Collapse() produces.
        /// </summary>
        private string NativePropertyName(SessionProperties.PROPERTY property)
        {
            object current = typeof(SessionProperties).GetProperty(property.ToString()).GetValue(m_props, null);
            foreach (string key in SinglePropertySet(property, current).Collapse().Keys)
            {
                return key;
            }
            // If Collapse() yields no key, the enum member's name is used as it stands.
            return property.ToString();
        }

        #endregion

        #region ISession

        /// <summary>
        /// GuardAgainstFail handles failure codes; any other code, success or not, is returned to
        /// the caller.
        /// </summary>
        public ReturnCode Connect()
        {
            CheckDisposed();
            ReturnCode rc = MAdapter.MSessionConnect(m_opaque);
            Utilities.GuardAgainstFail(rc, "Failed to connect the session", true, logger);
            return rc;
        }

        public ReturnCode Disconnect()
        {
            CheckDisposed();
            ReturnCode rc = MAdapter.MSessionDisconnect(m_opaque);
            Utilities.GuardAgainstFail(rc, "Failed to disconnect the session", true, logger);
            return rc;
        }

        public ReturnCode Send(IMessage message)
        {
            CheckDisposed();
            // The null check runs before tagging, because tagging reads message.CorrelationKey.
            if (message == null) throw new ArgumentNullException("message");
            // A message with a correlation key must be a BasicMessageImpl. It is tagged before the
            // native send so the acknowledgement event can map its message id back to that key.
            if (message.CorrelationKey != null) m_messageManager.TagMsgAtomically((BasicMessageImpl)message, message.CorrelationKey);
            ReturnCode rc = MAdapter.MSessionSend(m_opaque, HandleOf(message));
            Utilities.GuardAgainstFail(rc, "Failed to send message", true, logger);
            return rc;
        }

        /// <summary>
        /// Converts messages[offset] through messages[offset + length - 1] into native handles and
        /// sends them in one call. A null element becomes IntPtr.Zero, and messagesSent reports how
        /// many the native side accepted.
        /// </summary>
        public ReturnCode Send(IMessage[] messages, int offset, int length, out int messagesSent)
        {
            CheckDisposed();
            if (messages == null) throw new ArgumentNullException("messages");
            // A negative length throws OverflowException here, and an offset and length that run
            // past the array throw IndexOutOfRangeException in the loop.
            IntPtr[] handles = new IntPtr[length];
            for (int i = 0; i < length; i++)
            {
                handles[i] = HandleOf(messages[offset + i]);
            }
            uint sent = 0;
            ReturnCode rc = MAdapter.MSessionSendMultiple(m_opaque, handles, length, ref sent);
            // messagesSent is assigned before the guard runs, so the count is set on every return
            // path that gets this far.
            messagesSent = (int)sent;
            Utilities.GuardAgainstFail(rc, "Failed to send messages", true, logger);
            return rc;
        }

        public ReturnCode SendRequest(IMessage requestMessage, out IMessage replyMessage, int timeoutInMsecs)
        {
            CheckDisposed();
            if (requestMessage == null) throw new ArgumentNullException("requestMessage");
            IntPtr reply;
            // The timeout is cast to uint, so a negative value wraps: -1 becomes 4294967295.
            ReturnCode rc = MAdapter.MSessionSendRequest(m_opaque, HandleOf(requestMessage), out reply, (uint)timeoutInMsecs);
            // A non-zero reply handle is wrapped in a new BasicMessageImpl; a Zero handle gives a
            // null reply.
            replyMessage = reply == IntPtr.Zero ? null : new BasicMessageImpl(reply);
            Utilities.GuardAgainstFail(rc, "Failed to send request", true, logger);
            return rc;
        }

        public ReturnCode SendReply(IMessage messageToReplyTo, IMessage replyMessage)
        {
            CheckDisposed();
            // Only the reply is required. A null messageToReplyTo is passed to native code as
            // IntPtr.Zero.
            if (replyMessage == null) throw new ArgumentNullException("replyMessage");
            ReturnCode rc = MAdapter.MSessionSendReply(m_opaque, HandleOf(messageToReplyTo), HandleOf(replyMessage));
            Utilities.GuardAgainstFail(rc, "Failed to send reply", true, logger);
            return rc;
        }

        public ReturnCode Subscribe(ISubscription subscription, bool waitForConfirm)
        {
            return TopicOrXpeOperation(true, subscription, waitForConfirm);
        }

        public ReturnCode Unsubscribe(ISubscription subscription, bool waitForConfirm)
        {
            return TopicOrXpeOperation(false, subscription, waitForConfirm);
        }

        /// <summary>
        /// Subscribe and Unsubscribe share this method; the subscribe flag picks the native call in
        /// each branch.
        /// </summary>
        private ReturnCode TopicOrXpeOperation(bool subscribe, ISubscription subscription, bool waitForConfirm)
        {
            CheckDisposed();
            if (subscription == null) throw new ArgumentNullException("subscription");
            ReturnCode rc;
            if (subscription is TopicImpl)
            {
                // waitForConfirm turns into the SubscribeFlag.WaitForConfirm bit; otherwise no
                // flags are passed.
                int flags = waitForConfirm ? SubscribeFlag.WaitForConfirm : 0;
                IntPtr topic = ((TopicImpl)subscription).GetUnmanagedHandle();
                rc = subscribe ? MAdapter.MSessionTopicSubscribe(m_opaque, topic, flags) : MAdapter.MSessionTopicUnSubscribe(m_opaque, topic, flags);
            }
            else if (subscription is XpeImpl)
            {
                XpeImpl xpe = (XpeImpl)subscription;
                // The XPE's namespaces are marshalled for the call and freed afterwards. Filter
                // travels as 1 or 0 and ConsumerId as uint.
                using (UnManagedStrings namespaces = CustomMarshaller.DoMarshal(xpe.NamespacesArray))
                {
                    rc = subscribe
                        ? MAdapter.MSessionXpeSubscribe(m_opaque, xpe.GetUnmanaged(), namespaces.MarshalledData, xpe.Filter ? 1 : 0, (uint)xpe.ConsumerId)
                        : MAdapter.MSessionXpeUnSubscribe(m_opaque, xpe.GetUnmanaged(), namespaces.MarshalledData, xpe.Filter ? 1 : 0, (uint)xpe.ConsumerId);
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("subscription", "subscription must be an ITopic or an IXpe");
            }
            // GuardAgainstFailOrNotReady covers a not-ready result as well as a failure.
            Utilities.GuardAgainstFailOrNotReady(rc, subscribe ? "Failed to subscribe" : "Failed to unsubscribe", true, logger);
            return rc;
        }

        public ReturnCode Subscribe(IEndpoint endpoint, ISubscription subscription, int subscribeFlags, object correlationKey)
        {
            return EndpointOperation(true, endpoint, subscription, subscribeFlags, correlationKey);
        }

        public ReturnCode Unsubscribe(IEndpoint endpoint, ISubscription subscription, int subscribeFlags, object correlationKey)
        {
            return EndpointOperation(false, endpoint, subscription, subscribeFlags, correlationKey);
        }

        /// <summary>
        /// Only topic subscriptions are accepted here. The endpoint is described by its kind, name
        /// and durability alone, because no EndpointProperties is given.
        /// </summary>
        private ReturnCode EndpointOperation(bool subscribe, IEndpoint endpoint, ISubscription subscription, int flags, object correlationKey)
        {
            CheckDisposed();
            if (endpoint == null) throw new ArgumentNullException("endpoint");
            if (!(subscription is TopicImpl)) throw new ArgumentOutOfRangeException("subscription", "subscription must be an ITopic");
            // The key is registered before the native call, because the event carrying this
            // correlation id may arrive once the call has been made.
            uint correlationId = Correlate(correlationKey);
            ReturnCode rc;
            using (UnManagedStrings props = CustomMarshaller.DoMarshal((BaseProperties)EndpointPropertiesOf(endpoint, null)))
            {
                IntPtr topic = ((TopicImpl)subscription).GetUnmanagedHandle();
                rc = subscribe
                    ? MAdapter.MSessionEndpointSubscribe(props.MarshalledData, m_opaque, (uint)flags, topic, (IntPtr)correlationId)
                    : MAdapter.MSessionEndpointUnsubscribe(props.MarshalledData, m_opaque, (uint)flags, topic, (IntPtr)correlationId);
            }
            // The release check runs before the guard, so an exception from the guard cannot leave
            // a registration that will never be resolved.
            ReleaseIfDone(rc, correlationId);
            Utilities.GuardAgainstFailOrNotReady(rc, subscribe ? "Failed to subscribe the endpoint" : "Failed to unsubscribe the endpoint", true, logger);
            return rc;
        }

        public IMessage CreateMessage()
        {
            CheckDisposed();
            // This does not touch the native session; CheckDisposed is the only thing that ties it
            // to this instance.
            return MessageManager.CreateBasicMessage();
        }

        public IFlow CreateFlow(FlowProperties flowProperties, IEndpoint endPoint, ISubscription subscription,
            EventHandler<MessageEventArgs> messageEventHandler, EventHandler<FlowEventArgs> flowEventHandler)
        {
            return CreateFlow(flowProperties, endPoint, subscription, messageEventHandler, flowEventHandler, null);
        }

        public IFlow CreateFlow(FlowProperties flowProperties, IEndpoint endPoint, ISubscription subscription,
            EventHandler<MessageEventArgs> messageEventHandler, EventHandler<FlowEventArgs> flowEventHandler,
            EndpointProperties endPointProperties)
        {
            CheckDisposed();
            // The flow is constructed before it is listed, so a constructor that throws leaves
            // nothing in m_flows.
            FlowImpl flow = new FlowImpl(this, null, flowProperties, endPoint, subscription, messageEventHandler, flowEventHandler, endPointProperties);
            AddFlow(flow);
            return flow;
        }

        [Obsolete("Use Unsubscribe(ITopicEndpoint,object) instead ", false)]
        public ReturnCode Unsubscribe(ITopicEndpoint dte, int correlationId)
        {
            CheckDisposed();
            if (!(dte is TopicEndPointImpl)) throw new ArgumentOutOfRangeException("dte");
            // This obsolete overload sends the caller's number as it is and never registers a key
            // with m_correlationHelper.
            ReturnCode rc = MAdapter.MSessionDTEUnsubscribe(m_opaque, ((TopicEndPointImpl)dte).GetUnmanaged(), (uint)correlationId);
            Utilities.GuardAgainstFailOrNotReady(rc, "Failed to unsubscribe the topic endpoint", true, logger);
            return rc;
        }

        public ReturnCode Unsubscribe(ITopicEndpoint dte, object correlationKey)
        {
            CheckDisposed();
            if (!(dte is TopicEndPointImpl)) throw new ArgumentOutOfRangeException("dte");
            // Registers the key like the other correlated calls, then releases it once
            // ReleaseIfDone allows.
            uint correlationId = Correlate(correlationKey);
            ReturnCode rc = MAdapter.MSessionDTEUnsubscribe(m_opaque, ((TopicEndPointImpl)dte).GetUnmanaged(), correlationId);
            ReleaseIfDone(rc, correlationId);
            Utilities.GuardAgainstFailOrNotReady(rc, "Failed to unsubscribe the topic endpoint", true, logger);
            return rc;
        }

        [Obsolete("Use ModifyProperty(SessionProperties.PROPERTY, object) instead ", false)]
        public ReturnCode SetClientDescription(string clientDescription)
        {
            return ModifyProperty(SessionProperties.PROPERTY.ClientDescription, clientDescription);
        }

        public SessionProperties Properties
        {
            // Returns a clone, so callers cannot change the cached properties behind the session's
            // back.
            get { return (SessionProperties)m_props.Clone(); }
        }

        public object GetProperty(SessionProperties.PROPERTY sessionProperty)
        {
            CheckDisposed();
            string value;
            // The native lookup uses the key found by NativePropertyName, and
            // SessionPropertyToObject turns the returned string back into a typed value.
            ReturnCode rc = MAdapter.MSessionGetProperty(m_opaque, NativePropertyName(sessionProperty), out value);
            Utilities.GuardAgainstNotOk(rc, "Failed to get session property " + sessionProperty, true, logger);
            return MAdapter.SessionPropertyToObject(sessionProperty, value);
        }

        public ReturnCode ModifyProperty(SessionProperties.PROPERTY sessionProperty, object value)
        {
            CheckDisposed();
            ReturnCode rc;
            using (UnManagedStrings props = CustomMarshaller.DoMarshal((BaseProperties)SinglePropertySet(sessionProperty, value)))
            {
                rc = MAdapter.MSessionModifyProperty(m_opaque, props.MarshalledData);
            }
            Utilities.GuardAgainstFailOrNotReady(rc, "Failed to modify session property " + sessionProperty, true, logger);
            // m_props changes only on TALVOVIO_OK. Any other non-failing code leaves the cached
            // value as it was.
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                typeof(SessionProperties).GetProperty(sessionProperty.ToString()).SetValue(m_props, value, null);
            }
            return rc;
        }

        /// <summary>
        /// Unlike ModifyProperty, this never updates m_props; the native call is correlated through
        /// the key instead.
        /// </summary>
        public ReturnCode ModifyClientInfo(SessionProperties.PROPERTY sessionProperty, object value, int flags, object correlationKey)
        {
            CheckDisposed();
            uint correlationId = Correlate(correlationKey);
            ReturnCode rc;
            using (UnManagedStrings props = CustomMarshaller.DoMarshal((BaseProperties)SinglePropertySet(sessionProperty, value)))
            {
                rc = MAdapter.MSessionModifyClientInfo(m_opaque, props.MarshalledData, flags, (IntPtr)correlationId);
            }
            ReleaseIfDone(rc, correlationId);
            Utilities.GuardAgainstFailOrNotReady(rc, "Failed to modify client info " + sessionProperty, true, logger);
            return rc;
        }

        public IList<IFlow> Flows
        {
            get
            {
                // Returns a read-only copy made under the lock, so callers and Dispose can iterate
                // while flows are added or removed.
                lock (((System.Collections.ICollection)m_flows).SyncRoot) return new List<IFlow>(m_flows).AsReadOnly();
            }
        }

        public ReturnCode ValidateTopic(string topicName)
        {
            CheckDisposed();
            // The return code goes to the caller without any guard, so the caller must check it.
            return MAdapter.MSessionValidateTopic(m_opaque, topicName);
        }

        public ICacheSession CreateCacheSession(CacheSessionProperties cacheSessionProperties)
        {
            CheckDisposed();
            CacheSessionImpl cacheSession = new CacheSessionImpl(this, cacheSessionProperties);
            // The cache session is listed only after its constructor succeeds; Dispose disposes it
            // together with this session.
            lock (((System.Collections.ICollection)m_cacheSessions).SyncRoot) m_cacheSessions.Add(cacheSession);
            return cacheSession;
        }

        public IContext GetContext()
        {
            return m_context;
        }

        public ICapability GetCapability(CapabilityType capabilityType)
        {
            CheckDisposed();
            ICapability capability;
            // A non-OK code is passed to GuardAgainstNotOk before the capability is returned.
            ReturnCode rc = MAdapter.MSessionGetCapability(m_opaque, capabilityType, out capability);
            Utilities.GuardAgainstNotOk(rc, "Failed to get capability " + capabilityType, true, logger);
            return capability;
        }

        public bool IsCapable(CapabilityType capabilityType)
        {
            CheckDisposed();
            return MAdapter.MSessionIsCapable(m_opaque, capabilityType);
        }

        public ITopic CreateTemporaryTopic()
        {
            CheckDisposed();
            string name;
            Utilities.GuardAgainstNotOk(MAdapter.MSessionCreateTemporaryTopicName(m_opaque, out name), "Failed to create a temporary topic", true, logger);
            // The name comes from the native session; the wrapper is built without calling native
            // code again.
            return new TemporaryTopicImpl(name, true, false);
        }

        public IQueue CreateTemporaryQueue()
        {
            CheckDisposed();
            string name;
            Utilities.GuardAgainstNotOk(MAdapter.MSessionCreateTemporaryQueueName(m_opaque, out name), "Failed to create a temporary queue", true, logger);
            return new TemporaryQueueImpl(name, true);
        }

        public IQueue CreateTemporaryQueue(string name)
        {
            CheckDisposed();
            string tempName;
            // The caller's name goes to the native call, and the name it returns is the one the
            // queue receives.
            Utilities.GuardAgainstNotOk(MAdapter.MSessionCreateTemporaryQueueName(m_opaque, name, out tempName), "Failed to create a temporary queue", true, logger);
            return new TemporaryQueueImpl(tempName, true);
        }

        public ITopicEndpoint CreateNonDurableTopicEndpoint()
        {
            CheckDisposed();
            string name;
            // The name is produced by the same native call that names temporary queues.
            Utilities.GuardAgainstNotOk(MAdapter.MSessionCreateTemporaryQueueName(m_opaque, out name), "Failed to create a non-durable topic endpoint", true, logger);
            return new NonDurableTopicEndPointImpl(name, true);
        }

        public ITopicEndpoint CreateNonDurableTopicEndpoint(string name)
        {
            CheckDisposed();
            string tempName;
            Utilities.GuardAgainstNotOk(MAdapter.MSessionCreateTemporaryQueueName(m_opaque, name, out tempName), "Failed to create a non-durable topic endpoint", true, logger);
            return new NonDurableTopicEndPointImpl(tempName, true);
        }

        public ReturnCode Provision(IEndpoint endpoint, EndpointProperties props, int flags, object correlationKey)
        {
            CheckDisposed();
            if (endpoint == null) throw new ArgumentNullException("endpoint");
            uint correlationId = Correlate(correlationKey);
            ReturnCode rc;
            // The caller's props are cloned and then overwritten with the endpoint's kind, name
            // and durability, so those three always come from the endpoint.
            using (UnManagedStrings marshalled = CustomMarshaller.DoMarshal((BaseProperties)EndpointPropertiesOf(endpoint, props)))
            {
                rc = MAdapter.MSessionProvisionEndpoint(m_opaque, marshalled.MarshalledData, flags, (IntPtr)correlationId);
            }
            ReleaseIfDone(rc, correlationId);
            Utilities.GuardAgainstFailOrNotReady(rc, "Failed to provision endpoint " + endpoint.Name, true, logger);
            return rc;
        }

        public ReturnCode Deprovision(IEndpoint endpoint, int flags, object correlationKey)
        {
            CheckDisposed();
            if (endpoint == null) throw new ArgumentNullException("endpoint");
            uint correlationId = Correlate(correlationKey);
            ReturnCode rc;
            // Deprovisioning sends only the endpoint's identity, built from fresh
            // EndpointProperties.
            using (UnManagedStrings marshalled = CustomMarshaller.DoMarshal((BaseProperties)EndpointPropertiesOf(endpoint, null)))
            {
                rc = MAdapter.MSessionDeprovisionEndpoint(m_opaque, marshalled.MarshalledData, flags, (IntPtr)correlationId);
            }
            ReleaseIfDone(rc, correlationId);
            Utilities.GuardAgainstFailOrNotReady(rc, "Failed to deprovision endpoint " + endpoint.Name, true, logger);
            return rc;
        }

        public IBrowser CreateBrowser(IEndpoint endpointToBrowse, BrowserProperties browserProperties)
        {
            CheckDisposed();
            BrowserImpl browser = new BrowserImpl(this, endpointToBrowse, browserProperties);
            lock (((System.Collections.ICollection)m_browsers).SyncRoot) m_browsers.Add(browser);
            return browser;
        }

        public ITransactedSession CreateTransactedSession(TransactedSessionProperties props)
        {
            CheckDisposed();
            TransactedSessionImpl transactedSession = new TransactedSessionImpl(this, props);
            lock (((System.Collections.ICollection)m_transactedSessions).SyncRoot) m_transactedSessions.Add(transactedSession);
            return transactedSession;
        }

        #endregion

        #region IMessageDispatcher

        public ReturnCode Subscribe(IDispatchTarget dispatchTarget, int flags, object correlationKey)
        {
            CheckDisposed();
            // dispatchTarget must be a DispatchTargetImpl, or the cast throws. DispatchUtils gets
            // this session, its correlation helper and the key, and does the native work itself.
            return DispatchUtils.SubscribeOperation(true, logger, "Session", m_correlationHelper, this, (DispatchTargetImpl)dispatchTarget, flags, correlationKey);
        }

        public ReturnCode Unsubscribe(IDispatchTarget dispatchTarget, int flags, object correlationKey)
        {
            CheckDisposed();
            return DispatchUtils.SubscribeOperation(false, logger, "Session", m_correlationHelper, this, (DispatchTargetImpl)dispatchTarget, flags, correlationKey);
        }

        public IDispatchTarget CreateDispatchTarget(ISubscription subscription, EventHandler<MessageEventArgs> messageCallback)
        {
            // This never uses the native handle, so it performs no disposed check.
            return DispatchUtils.CreateDispatchTarget(subscription, messageCallback);
        }

        #endregion

        #region IStatsAccessible

        public ReturnCode ClearStats()
        {
            CheckDisposed();
            return MAdapter.MSessionClearStats(m_opaque);
        }

        public IDictionary<Stats_Tx, long> GetTxStats()
        {
            CheckDisposed();
            ulong[] stats;
            // The native counters come back as a ulong array, and CustomMarshaller turns it into a
            // dictionary keyed by Stats_Tx.
            Utilities.GuardAgainstNotOk(MAdapter.MSessionGetTxStats(m_opaque, out stats), "Failed to get session transmit statistics", true, logger);
            return CustomMarshaller.getTxStats(stats);
        }

        public IDictionary<Stats_Rx, long> GetRxStats()
        {
            CheckDisposed();
            ulong[] stats;
            Utilities.GuardAgainstNotOk(MAdapter.MSessionGetRxStats(m_opaque, out stats), "Failed to get session receive statistics", true, logger);
            return CustomMarshaller.getRxStats(stats);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// The finalizer is suppressed only after Dispose(true) returns, since nothing is left for
        /// it to free.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Flows, transacted sessions, cache sessions and browsers go first, on an explicit Dispose
        /// only; then the native session, which is also unregistered from its context.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // A second Dispose, or the finalizer running after Dispose, returns here without doing
            // anything.
            if (_IsDisposed())
            {
                return;
            }
            if (disposing)
            {
                // Children are disposed from copies (Flows and Snapshot), so the lists may change
                // while each child is disposed. Exceptions from these Dispose calls are not caught
                // here.
                foreach (IFlow flow in Flows) flow.Dispose();
                foreach (IDisposable other in Snapshot(m_transactedSessions)) other.Dispose();
                foreach (IDisposable other in Snapshot(m_cacheSessions)) other.Dispose();
                foreach (IDisposable other in Snapshot(m_browsers)) other.Dispose();
            }
            try
            {
                // MSessionDestroy receives the handle by ref. GuardAgainstInconsistentState then
                // checks the handle and return code that result from it.
                ReturnCode rc = MAdapter.MSessionDestroy(ref m_opaque);
                // A session missing from its context's list is only logged at warn level;
                // destruction still goes ahead.
                if (m_context != null && !m_context.ReleaseDisposedSession(this) && logger.IsWarnEnabled)
                {
                    logger.Warn(string.Format("In Dispose: Session '{0}' was not in its context's sessions list", this));
                }
                Utilities.GuardAgainstInconsistentState(logger, m_opaque, rc, "session");
            }
            catch (Exception ex)
            {
                // Exceptions here are logged at critical level and not rethrown, because an
                // exception escaping the finalizer thread would end the process.
                if (logger.IsCriticalEnabled) logger.CriticalException("Failed to free session", ex);
            }
        }

        /// <summary>
        /// Copies the list under its SyncRoot and returns the copy, so callers can iterate without
        /// holding the lock.
        /// </summary>
        private static List<IDisposable> Snapshot<T>(List<T> list) where T : IDisposable
        {
            lock (((System.Collections.ICollection)list).SyncRoot)
            {
                return list.ConvertAll(item => (IDisposable)item);
            }
        }

        #endregion
    }
}
