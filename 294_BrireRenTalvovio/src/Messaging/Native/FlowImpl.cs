/*
 * Wraps one native flow handle, created in the constructor through either the transacted-session
 * call or the plain session call. Native code calls back into OnMessage and OnFlowEvent, which
 * pass messages and flow events to the caller's handlers. Every IFlow operation checks whether the
 * flow is disposed, then forwards to an MAdapter call and guards its return code. The handle in
 * m_opaque is the single disposed flag: once it is zero, every check-guarded call throws
 * ObjectDisposedException. Dispose destroys the handle and tells both owning sessions the flow is
 * gone.
 */
using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging.Impl;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
    /// <summary>
    /// Concrete IFlow over a native flow handle, bound to an endpoint of a session (or of a
    /// transacted session). Created by SessionImpl.CreateFlow and TransactedSessionImpl.CreateFlow,
    /// which register it; disposing it unregisters it from both.
    /// </summary>
    internal sealed class FlowImpl : IFlow, IDisposable, IUnmanagedResource, IDispatchTargetOwner
    {
        /// <summary>
        /// One logger shared by all flows, used for guard failures, callback exceptions and
        /// teardown errors.
        /// </summary>
        private static readonly ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(FlowImpl));

        private readonly SessionImpl m_session;
        private readonly TransactedSessionImpl m_transactedSession;
        private readonly FlowProperties m_props;
        private readonly IEndpoint m_endpoint;
        private readonly ISubscription m_subscription;
        private readonly EventHandler<MessageEventArgs> m_messageEventHandler;
        private readonly EventHandler<FlowEventArgs> m_flowEventHandler;
        /// <summary>
        /// Zero means not yet created or already destroyed; _IsDisposed reads nothing else.
        /// </summary>
        private IntPtr m_opaque = IntPtr.Zero;
        // Kept in a field so the delegates handed to native code are not collected.
        private Flow_CreateFuncInfoV2 m_funcInfo = new Flow_CreateFuncInfoV2();
        /// <summary>
        /// Holds the per-flow correlation state passed to DispatchUtils by both Subscribe and
        /// Unsubscribe.
        /// </summary>
        private readonly CorrelationKeyHelper m_correlationHelper = new CorrelationKeyHelper();
        /// <summary>
        /// Handed out only through getStrongReferenceCollection for IDispatchTargetOwner; this
        /// class never reads it itself.
        /// </summary>
        private readonly SynchronizedObjectHashMap m_dispatchTargets = new SynchronizedObjectHashMap();

        internal FlowImpl(SessionImpl session, TransactedSessionImpl transactedSession, FlowProperties flowProperties,
            IEndpoint endpoint, ISubscription subscription, EventHandler<MessageEventArgs> messageEventHandler,
            EventHandler<FlowEventArgs> flowEventHandler, EndpointProperties endpointProperties)
        {
            // The session is required because its handle creates the flow and Dispose calls back
            // into it; transactedSession may be null, which selects the non-transacted create
            // call.
            if (session == null) throw new ArgumentNullException("session");
            if (flowProperties == null) throw new ArgumentNullException("flowProperties");
            m_session = session;
            m_transactedSession = transactedSession;
            // The properties are copied, so the caller's object is never changed by the bind
            // settings below; Properties also returns a copy, so m_props changes only here.
            m_props = (FlowProperties)flowProperties.Clone();
            m_endpoint = endpoint;
            m_subscription = subscription;
            m_messageEventHandler = messageEventHandler;
            m_flowEventHandler = flowEventHandler;

            // What the flow binds to: a queue, a topic endpoint, or (no endpoint) the session's own
            // subscriber endpoint.
            if (endpoint is IQueue) m_props.BindEntity = FlowProperties.BIND_ENTITY.TALVOVIO_FLOW_PROP_BIND_ENTITY_QUEUE;
            else if (endpoint is ITopicEndpoint) m_props.BindEntity = FlowProperties.BIND_ENTITY.TALVOVIO_FLOW_PROP_BIND_ENTITY_TE;
            else m_props.BindEntity = FlowProperties.BIND_ENTITY.TALVOVIO_FLOW_PROP_BIND_ENTITY_SUB;
            // With no endpoint, BindName and BindEntityDurable keep whatever the caller's
            // properties already held.
            if (endpoint != null)
            {
                m_props.BindName = endpoint.Name;
                m_props.BindEntityDurable = endpoint.Durable;
            }
            // Only an ITopic sets TopicName; an IXpe or a null subscription leaves it unchanged.
            if (subscription is ITopic)
            {
                m_props.TopicName = ((ITopic)subscription).Name;
            }
            // Endpoint properties, when given, ask the router to provision the endpoint on bind.
            if (endpointProperties != null)
            {
                // Endpoint properties are applied last, so any key they share with the bind
                // settings above overrides them.
                foreach (KeyValuePair<string, object> property in endpointProperties.Collapse())
                {
                    m_props.SetPropertyValue(property.Key, property.Value);
                }
            }

            // Both callbacks must be in m_funcInfo before it is passed by ref to the create call.
            m_funcInfo.EventInfo.Callback = OnFlowEvent;
            m_funcInfo.RxMsgInfo.CallBack = OnMessage;
            // The marshalled property strings are freed when the using block ends, right after the
            // create call returns.
            using (UnManagedStrings propsStrings = CustomMarshaller.DoMarshal((BaseProperties)m_props))
            {
                // A transacted session takes precedence: when one is given, the plain session
                // handle is not used for creation.
                ReturnCode rc = transactedSession != null
                    ? MAdapter.MTransactedSessionCreateFlow(transactedSession.GetUnmanagedHandle(), propsStrings.MarshalledData, out m_opaque, ref m_funcInfo, (uint)CustomMarshaller.SizeOf(m_funcInfo))
                    : MAdapter.MFlowCreate(session.GetUnmanagedHandle(), propsStrings.MarshalledData, out m_opaque, ref m_funcInfo, (uint)CustomMarshaller.SizeOf(m_funcInfo));
                Utilities.GuardAgainstFailOrNotReady(rc, "Failed to create a flow", true, logger);
            }
        }

        /// <summary>
        /// Releases the native flow when Dispose was never called; GC.SuppressFinalize in Dispose
        /// stops this running twice.
        /// </summary>
        ~FlowImpl()
        {
            Dispose(false);
        }

        #region Native callbacks

        /// <summary>
        /// Returns OK without taking the message when there is no handler or the message cannot be
        /// read. Otherwise it returns TAKE_MSG even if the handler throws, because the exception is
        /// logged and swallowed so it never reaches native code.
        /// </summary>
        private RxMsgCallbackReturnCode OnMessage(IntPtr opaqueFlow, IntPtr opaqueMessage, IntPtr user)
        {
            if (m_messageEventHandler == null)
            {
                return RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_OK;
            }
            BasicMessageImpl msg = CustomMarshaller.getRawMessageV2(opaqueMessage, user);
            if (msg == null)
            {
                return RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_OK;
            }
            try
            {
                m_messageEventHandler(this, new MessageEventArgs(msg, null));
            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled) logger.WarnException("Client application threw an exception in flow message receive callback", ex);
            }
            return RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_TAKE_MSG;
        }

        /// <summary>
        /// Does nothing without a handler; a zero info pointer becomes null, otherwise it is
        /// decoded as UTF-8, and handler exceptions are logged and swallowed.
        /// </summary>
        private void OnFlowEvent(IntPtr opaqueFlow, ref Flow_EventCallbackInfo eventInfo, IntPtr user)
        {
            if (m_flowEventHandler == null)
            {
                return;
            }
            string info = eventInfo.Info == IntPtr.Zero ? null : Utilities.PtrToStringUTF8(eventInfo.Info);
            try
            {
                m_flowEventHandler(this, new FlowEventArgs((int)eventInfo.ResponseCode, info, eventInfo.FlowEvent, null));
            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled) logger.WarnException("Client application threw an exception in flow event callback", ex);
            }
        }

        #endregion

        public IntPtr GetUnmanagedHandle()
        {
            return m_opaque;
        }

        internal bool _IsDisposed()
        {
            return m_opaque == IntPtr.Zero;
        }

        public SynchronizedObjectHashMap getStrongReferenceCollection()
        {
            return m_dispatchTargets;
        }

        private void CheckDisposed()
        {
            if (_IsDisposed())
            {
                throw new ObjectDisposedException(typeof(FlowImpl).Name);
            }
        }

        #region IFlow

        /// <summary>
        /// Start, Stop and Ack share one shape: check for disposal, make the native call, guard the
        /// code, return it.
        /// </summary>
        public ReturnCode Start()
        {
            CheckDisposed();
            ReturnCode rc = MAdapter.MFlowStart(m_opaque);
            Utilities.GuardAgainstFail(rc, "Failed to start the flow", true, logger);
            return rc;
        }

        public ReturnCode Stop()
        {
            CheckDisposed();
            ReturnCode rc = MAdapter.MFlowStop(m_opaque);
            Utilities.GuardAgainstFail(rc, "Failed to stop the flow", true, logger);
            return rc;
        }

        public ReturnCode Ack(long ADMessageId)
        {
            CheckDisposed();
            ReturnCode rc = MAdapter.MFlowSendMessageAck(m_opaque, ADMessageId);
            Utilities.GuardAgainstFail(rc, "Failed to acknowledge message " + ADMessageId, true, logger);
            return rc;
        }

        public FlowProperties Properties
        {
            get { return (FlowProperties)m_props.Clone(); }
        }

        public ISession GetSession()
        {
            return m_session;
        }

        public IEndpoint GetEndpoint()
        {
            return m_endpoint;
        }

        public ISubscription GetSubscription()
        {
            return m_subscription;
        }

        /// <summary>
        /// Where the flow's messages were sent: the bound queue, else the subscribed topic.
        /// </summary>
        public IDestination GetDestination()
        {
            // Only a queue endpoint qualifies, since IQueue extends IDestination; if neither the
            // endpoint nor the subscription is a destination, the result is null.
            return (m_endpoint as IDestination) ?? (m_subscription as IDestination);
        }

        public ITransactedSession GetTransactedSession()
        {
            return m_transactedSession;
        }

        /// <summary>
        /// Returns null when the native call hands back a zero pointer, for example when nothing
        /// arrives before the timeout.
        /// </summary>
        public IMessage ReceiveMsg(int timeout)
        {
            CheckDisposed();
            IntPtr msg;
            ReturnCode rc = MAdapter.MFlowReceiveMsg(m_opaque, out msg, timeout);
            Utilities.GuardAgainstFail(rc, "Failed to receive a message on the flow", true, logger);
            return msg == IntPtr.Zero ? null : new BasicMessageImpl(msg);
        }

        #endregion

        #region IMessageDispatcher

        public ReturnCode Subscribe(IDispatchTarget dispatchTarget, int flags, object correlationKey)
        {
            CheckDisposed();
            // Subscribe and Unsubscribe differ only in the leading true or false passed to the
            // shared DispatchUtils operation.
            return DispatchUtils.SubscribeOperation(true, logger, "Flow", m_correlationHelper, this, (DispatchTargetImpl)dispatchTarget, flags, correlationKey);
        }

        public ReturnCode Unsubscribe(IDispatchTarget dispatchTarget, int flags, object correlationKey)
        {
            CheckDisposed();
            return DispatchUtils.SubscribeOperation(false, logger, "Flow", m_correlationHelper, this, (DispatchTargetImpl)dispatchTarget, flags, correlationKey);
        }

        /// <summary>
        /// No disposed check here, since creating a target does not touch the native handle.
        /// </summary>
        public IDispatchTarget CreateDispatchTarget(ISubscription subscription, EventHandler<MessageEventArgs> messageCallback)
        {
            return DispatchUtils.CreateDispatchTarget(subscription, messageCallback);
        }

        #endregion

        #region IStatsAccessible

        public ReturnCode ClearStats()
        {
            CheckDisposed();
            return MAdapter.MFlowClearStats(m_opaque);
        }

        /// <summary>
        /// A flow only receives, so it has no transmit counters.
        /// </summary>
        public IDictionary<Stats_Tx, long> GetTxStats()
        {
            // A new empty dictionary is returned on each call, without a disposed check.
            return new Dictionary<Stats_Tx, long>();
        }

        public IDictionary<Stats_Rx, long> GetRxStats()
        {
            CheckDisposed();
            ulong[] stats;
            // Uses GuardAgainstNotOk rather than the GuardAgainstFail used elsewhere, then
            // converts the raw counter array into a dictionary.
            Utilities.GuardAgainstNotOk(MAdapter.MFlowGetRxStats(m_opaque, out stats), "Failed to get flow receive statistics", true, logger);
            return CustomMarshaller.getRxStats(stats);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The zero-handle check makes a repeated Dispose, or a finalizer run after Dispose, a
        /// no-op.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_IsDisposed())
            {
                return;
            }
            try
            {
                // Destroy the handle first, then remove the flow from the session and, if present,
                // the transacted session. Any exception is logged as critical and not rethrown, so
                // Dispose and the finalizer never throw from here.
                ReturnCode rc = MAdapter.MFlowDestroy(ref m_opaque);
                m_session.ReleaseDisposedFlow(this);
                if (m_transactedSession != null) m_transactedSession.ReleaseDisposedFlow(this);
                Utilities.GuardAgainstInconsistentState(logger, m_opaque, rc, "flow");
            }
            catch (Exception ex)
            {
                if (logger.IsCriticalEnabled) logger.CriticalException("Failed to free flow", ex);
            }
        }

        #endregion
    }
}
