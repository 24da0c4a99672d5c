/*
 * Lets a caller browse messages on a queue endpoint. The constructor opens a client-acknowledged
 * flow on the parent session, and that flow's message callback pushes each message into an
 * internal blocking queue, which the GetNext methods drain. Remove acknowledges a message by its
 * ID through the same flow. When the flow reports going down, failing to bind or losing its parent
 * session, the flow-event callback records a closed exception, marks the browser closed and closes
 * the queue so that blocked readers return. Disposal state is read from the flow itself, and
 * disposing also unregisters the browser from its parent session.
 */
using System;
using BrireRen.Talvovio.Messaging;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;
using BrireRen.Talvovio.Messaging.Native;


namespace BrireRen.Talvovio.Messaging.Native

{
    /// <summary>
    /// Browser Specifc functions
    /// </summary>
    internal class BrowserImpl : IBrowser, IDisposable
    {
		private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(BrowserImpl));
		/// <summary>
		/// Name and value of the extra flow property that the constructor sets before the flow is
		/// created.
		/// </summary>
		private readonly string TALVOVIO_PROP_ENABLE_VAL = "1";
		private readonly string TALVOVIO_FLOW_PROP_BROWSER = "FLOW_BROWSER";
		/// <summary>
		/// Fraction of the transport window used to compute m_lowerThreshold.
		/// </summary>
		private readonly float LOWER_MULTIPLIER = 0.3f;

        private readonly IFlow m_browserFlow;
        private SessionImpl m_parentSession;
        private BrowserProperties m_browserProperties;
        private IEndpoint m_endpoint;
        private readonly int m_waitTimeoutInMsecs;
        /// <summary>
        /// Queue count below which GetNext, GetNext(int) and GetNextNoWait call
        /// m_browserFlow.Start(). For a window of 255 it is (int)(255 * 0.3f) = 76. For a window of
        /// 3 it truncates to 0, so the count can never fall below it.
        /// </summary>
        private readonly int m_lowerThreshold;
        /// <summary>
        /// m_closed and m_closedException are written by HandleFlowEvent and read by Remove and the
        /// GetNext methods without a lock. They are volatile so each reader sees the latest write.
        /// </summary>
        private volatile bool m_closed = false;
        private volatile Exception m_closedException = null;
        /// <summary>
        /// Buffer between the flow's message callback, which adds to it, and the GetNext methods,
        /// which take from it. It is closed either by a flow-down event or by disposal.
        /// </summary>
        private BlockingQueue<IMessage> m_messageQueue = new BlockingQueue<IMessage>();


        /// <summary>
        /// The parent session is checked first, and Validate runs before browserProperties is
        /// dereferenced for Clone. The timeout and refill threshold are fixed from the properties
        /// before the flow is created.
        /// </summary>
        public BrowserImpl(SessionImpl parentSession, IEndpoint endpointToBrowse, BrowserProperties browserProperties)
        {
            if (parentSession != null) {
                m_parentSession = parentSession;
            } else {
                throw new ArgumentNullException("parentSession", "Parameter parentSession cannot be null");
            }
            Validate(endpointToBrowse, browserProperties);
            m_browserProperties = (BrowserProperties)browserProperties.Clone();
            m_endpoint = endpointToBrowse;

            m_waitTimeoutInMsecs = m_browserProperties.WaitTimeout;
            m_lowerThreshold = (int)(m_browserProperties.TransportWindowSize * LOWER_MULTIPLIER);

            FlowProperties flowProps = new FlowProperties();
            // Bind blocks for up to 60000 ms with 6 retries. Client acknowledgement means that the
            // Ack calls made in Remove are what acknowledge messages.
            flowProps.BindBlocking = true;
            flowProps.AckMode = MessageAckMode.ClienAck;
            flowProps.FlowStartState = true;
            flowProps.BindTimeoutInMsecs = 60000;
            flowProps.BindRetries = 6;
            flowProps.AckThreshold = 1;
            flowProps.Selector = m_browserProperties.Selector;
            flowProps.WindowSize = m_browserProperties.TransportWindowSize;
            flowProps.SetPropertyValue(TALVOVIO_FLOW_PROP_BROWSER, TALVOVIO_PROP_ENABLE_VAL);

            try
            {
                // HandleMessageEvent fills m_messageQueue and HandleFlowEvent closes it, so both
                // callbacks are bound to this flow.
                m_browserFlow = parentSession.CreateFlow(flowProps, m_endpoint, null, HandleMessageEvent, HandleFlowEvent);
            }
            catch (OperationErrorException e)
            {
                // Rethrown with the same return code and a message prefixed by "Failed to create
                // browser: ", keeping the original exception as the inner exception.
                throw new OperationErrorException(e.ReturnCode, "Failed to create browser: " + e.Message, e, true);
            }
            
        }

        /**
        * Validates parameters for correctness and compatibility.
        * @param endpointToBrowse the endpoint in question.
        * @param browserProperties the browser properties in question.
        * @throws ArgumentNullException or ArgumentOutOfRangeException if there is a problem with the endpoint/browser properties.
        */
        private void Validate(IEndpoint endPointToBrowse, BrowserProperties browserProperties)
        {
            if (endPointToBrowse == null)
            {
                throw new ArgumentNullException("endPointToBrowse");
            }
            if (browserProperties == null)
            {
                throw new ArgumentNullException("browserProperties");
            }
            // Only queue endpoints are accepted. Any other IEndpoint is rejected with
            // ArgumentOutOfRangeException.
            if (!(endPointToBrowse is IQueue))
            {
                throw new ArgumentOutOfRangeException("endPointToBrowse", "endPointToBrowse must be an instance of IQueue");
            }
        }

        #region IBrowser
        public bool HasMore()
        {
            Utilities.GuardAgainstAlreadyDisposed(this.Disposed, "IBrowser.HasMore()");
            return m_messageQueue.HasMore();
        }

        public IMessage GetNext()
        {
            Utilities.GuardAgainstAlreadyDisposed(this.Disposed, "IBrowser.GetNext()");
            // Start is called before taking a message so the flow can refill a low buffer. It is
            // skipped once the flow has been reported down.
            if (m_messageQueue.Count < m_lowerThreshold && m_closed != true)
            {
                m_browserFlow.Start();
            }
            // Waits for at most the WaitTimeout taken from the browser properties.
            return m_messageQueue.Dequeue(m_waitTimeoutInMsecs);
        }

        public IMessage GetNext(int timeout)
        {
            Utilities.GuardAgainstAlreadyDisposed(this.Disposed, "IBrowser.GetNext(int)");
            if (m_messageQueue.Count < m_lowerThreshold && m_closed != true)
            {
                m_browserFlow.Start();
            }
            return m_messageQueue.Dequeue(timeout);
        }

        public IMessage GetNextNoWait()
        {
            Utilities.GuardAgainstAlreadyDisposed(this.Disposed, "IBrowser.GetNext(int)");
            if (m_messageQueue.Count < m_lowerThreshold && m_closed != true)
            {
                m_browserFlow.Start();
            }
            // Same refill check as GetNext, but the queue is read without waiting.
            return m_messageQueue.DequeueNoWait();
        }


        public void Remove(IMessage msg)
        {
            Utilities.GuardAgainstAlreadyDisposed(this.Disposed, "IBroswer:Remove(IMessage)");
            if (msg == null)
            {
                throw new System.ArgumentNullException("msg");
            }
            // Reading m_closed before m_closedException relies on HandleFlowEvent writing the
            // exception first, so a true m_closed comes with an exception to throw.
            if (m_closed != true)
            {
                m_browserFlow.Ack(msg.ADMessageId);
            } else {
                throw m_closedException;
            }

        }

        /// <summary>
        /// Same as Remove(IMessage) but takes the message ID directly, so there is no null check.
        /// </summary>
        public void Remove(long ADMessageId)
        {
            Utilities.GuardAgainstAlreadyDisposed(this.Disposed, "IBroswer:Remove(IMessage)");
            if (m_closed != true)
            {
                m_browserFlow.Ack(ADMessageId);
            }
            else
            {
                throw m_closedException;
            }
        }

        /// <summary>
        /// Creates the exception object for the exception thrown from methods that are called when flow is down.
        /// </summary>
        private Exception CreateExcetpion(object source, FlowEventArgs args)
        {
            SDKErrorSubcode subcode;
            // DownError maps to UnexpectedUnbind and ParentSessionDown maps to
            // SessionNotEstablished. Every other event, including BindFailedError, maps to
            // InternalError. The error text is the event name, a colon, then args.Info.
            if (args.Event == FlowEvent.DownError)
            {
                subcode = SDKErrorSubcode.UnexpectedUnbind;
            }
            else if (args.Event == FlowEvent.ParentSessionDown)
            {
                subcode = SDKErrorSubcode.SessionNotEstablished;
            }
            else
            {
                subcode = SDKErrorSubcode.InternalError;
            }
            return new OperationErrorException(new SDKErrorInfo(subcode, args.ResponseCode, args.Event.ToString() + ":" + args.Info), "Browser flow is closed");
        }

        public void HandleFlowEvent(object sender, FlowEventArgs args)
        {
            if (args != null)
            {
                switch (args.Event)
                {
                    // Up, active and inactive notices need no action, and the browser keeps
                    // reading.
                    case FlowEvent.UpNotice:
                    case FlowEvent.FlowActive:
                    case FlowEvent.FlowInactive:
                        break;
                    case FlowEvent.DownError:
                    case FlowEvent.BindFailedError:
                    case FlowEvent.ParentSessionDown:
                        {
                            // The exception is stored before m_closed is set, so any thread that
                            // sees m_closed as true finds m_closedException already assigned.
                            m_closedException = CreateExcetpion(sender, args);
                            m_closed = true;
                            // Close the queue cancels any call to take which is blocked
                            m_messageQueue.Close(m_closedException, false);
                        }
                        break;
                    default:
                        {
                            if (logger.IsInfoEnabled) logger.Info("Received a browser flow event of " + args.ToString());
                        }
                        break;
                }
            }
            else
            {
                if (logger.IsErrorEnabled) logger.Error("In BrowserImpl.HandleFlowEvent args was null");
            }
        }

        public void HandleMessageEvent(object source, MessageEventArgs args)
        {
            // Messages that arrive after the queue is closed may make Enqueue throw. The catch
            // below drops such messages with a debug log instead of letting the exception escape
            // the callback.
            if (args.Message != null)
            {
                try
                {
                    m_messageQueue.Enqueue(args.Message);
                }
                catch (Exception e)
                {
                    // The queue may already be closed when the flow goes down
                    if (logger.IsDebugEnabled)
                    {
                        logger.DebugException("Browser internal message queue is closed for incoming messages", e);
                    }
                }
            }
            else
            {
                if (logger.IsErrorEnabled) logger.Error("HandleMessageEvent returned args.Message == null");
            }
        }
#endregion

        #region Explicit Disposal
        /// <summary>
        /// Is the instance Disposed?
        /// </summary>
        internal bool Disposed
        {
            get
            {
                // The browser keeps no disposed flag of its own. It counts as disposed once the
                // flow is null or the flow reports itself disposed, so every IBrowser guard
                // follows the flow's state.
                return m_browserFlow == null || ((FlowImpl)m_browserFlow)._IsDisposed();
            }
        }

        /// <summary>
        /// Internal indicator for dispose status
        /// </summary>
        internal bool _IsDisposed()
        {
            return Disposed;
        }

        /// <summary>
        /// Dispose .NET managed objects
        /// </summary>
        private void FreeAggregates()
        {
            if (m_browserFlow != null)
            {
                m_browserFlow.Dispose();
            }
            if (m_messageQueue != null)
            {
                m_messageQueue.Close();
            }
        }

        /// <summary>
        /// Dispose of unmanaged memory
        /// </summary>
        private ReturnCode FreeUnmanaged()
        {
            // Nothing to do
            return ReturnCode.TALVOVIO_OK;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Because Disposed comes from the flow, an already disposed flow makes this return
            // before the browser is removed from the session's list.
            if (Disposed)
            {// Already disposed
                return;
            }

            // Only an explicit Dispose frees the flow and closes the queue. The finalizer path
            // leaves these managed objects alone.
            if (disposing)
            {
                FreeAggregates();
            }
            
            try
            {
                // Runs on both paths, the finalizer included, so the browser is taken off the
                // parent session's list either way. Any exception here is logged rather than
                // thrown.
                FreeUnmanaged();
                // Release the browser from the session browsers list
                bool wasRemoved = m_parentSession.ReleaseDisposedBrowser(this);
                if (logger.IsWarnEnabled && !wasRemoved) logger.Warn(string.Format("In Dispose: Browser was expected to be in Session '{0}' browsers list", m_parentSession));
            }
            catch (Exception ex)
            {
                if (logger.IsCriticalEnabled) logger.CriticalException("Failed to free browser", ex);
            }
        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Stop good Samaritan from Dispose(false)
            GC.SuppressFinalize(this);
        }

        ~BrowserImpl()
        {
            // Throw away Native resources
            Dispose(false);
        }
#endregion
    }
}
