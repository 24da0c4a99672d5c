using System;

using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;

using System.Collections.Generic;

namespace BrireRen.Talvovio.Messaging.Native {
  /// <summary>
  /// Concrete class that implements ITransactedSession. It is created by Session and registers
  /// with owning session.
  /// </summary>
  internal sealed class TransactedSessionImpl : ITransactedSession, IDisposable, IUnmanagedResource {

    #region Fields
    private readonly SessionImpl m_ParentSession;
    private readonly TransactedSessionProperties m_Properties;

    #region Managed Members

    readonly private List<IFlow> m_Flows = new List<IFlow>();
    /// <summary>
    /// The list's own SyncRoot guards every read and write of m_Flows.
    /// </summary>
    private Object FlowsSyncRoot {
      get {
        return ((System.Collections.ICollection)m_Flows).SyncRoot;
      }
    }
    public IList<IFlow> Flows {
      get {
        lock (FlowsSyncRoot) {
          // A copy is taken under the lock, so callers can enumerate the result while flows are
          // added or removed. The copy is read-only.
          return (new List<IFlow>(m_Flows)).AsReadOnly();
        }
      }
    }

    #endregion

    #region Unmanaged Members

    private IntPtr m_Opaque = IntPtr.Zero;

    #endregion

    #endregion

    #region Constructors

    internal TransactedSessionImpl(SessionImpl parentSession, TransactedSessionProperties properties) {
      if (properties == null) {
        throw new ArgumentNullException("Parameter ctxProps cannot be null", "properties");
      }

      if (parentSession == null) {
        throw new ArgumentNullException("Parameter ctxProps cannot be null", "parentSession");
      }

      m_Properties = (TransactedSessionProperties)properties.Clone();
      m_ParentSession = parentSession;

      // The marshalled strings live only for this block, so the native create call must finish
      // inside it. m_Opaque stays IntPtr.Zero unless the native call sets it, and a zero handle
      // counts as disposed.
      using (UnManagedStrings handlers = CustomMarshaller.DoMarshal(m_Properties)) {
        Utilities.GuardAgainstFailOrNotReady(MAdapter.MSessionCreateTransactedSession(
                          m_ParentSession.GetUnmanagedHandle(),
                          handlers.MarshalledData,
                          out m_Opaque), "Failed to create a transacted session instance", true, logger);
      }
    }

    /// <summary>
    /// Passes false so the finalizer frees only the native handle and never touches the flows,
    /// which are other managed objects.
    /// </summary>
    ~TransactedSessionImpl() {
      Dispose(false);
    }

    #endregion

    /// <summary>
    /// Helper for getting the unmanaged object.
    /// </summary>
    /// <returns></returns>
    public IntPtr GetUnmanagedHandle() {
      return m_Opaque;
    }

    /// <summary>
    /// Gets the name of this Session
    /// </summary>
    /// <exception cref="OperationErrorException">Thrown if return code indicates any error.</exception>
    public string SessionName {
      get {
        String name;
        ReturnCode rc = MAdapter.MTransactedSessionGetSessionName(GetUnmanagedHandle(), out name);
        if ( rc != ReturnCode.TALVOVIO_OK ) {
          throw new OperationErrorException(rc, "Unable to get session name");
        }
        return name;
      }
    }

    /// <summary>
    /// Create a Flow without endpoint provisioning.
    /// </summary>
    /// <param name="flowProperties">Flow properties</param>
    /// <param name="endpoint">Endpoint of the Flow</param>
    /// <param name="subscription">Subscription of the flow</param>
    /// <param name="messageEventHandler">Event handler for flow receive events</param>
    /// <param name="flowEventHandler">Event handler for flow up/down events</param>
    /// <returns></returns>
    public IFlow CreateFlow(FlowProperties flowProperties, IEndpoint endpoint, ISubscription subscription,
        EventHandler<MessageEventArgs> messageEventHandler, EventHandler<FlowEventArgs> flowEventHandler) {
      return CreateFlow(flowProperties, endpoint, subscription, messageEventHandler, flowEventHandler, null);
    }

    /// <summary>
    /// Create a Flow.
    /// Flow may be optionally provisioned by the message router.
    /// </summary>
    /// <param name="flowProperties">Flow properties</param>
    /// <param name="endpoint">Endpoint of the Flow</param>
    /// <param name="subscription">Subscription of the flow</param> 
    /// <param name="messageEventHandler">Event handler for flow receive events</param>
    /// <param name="flowEventHandler">Event handler for flow up/down events</param>
    /// <param name="endpointProperties">Properties for the provisioned Endpoint. Pass null if endpoint provisioning is not requested.</param>
    /// <returns></returns> 
    /// <exception cref="ArgumentException">Thrown when the method is aborted because of some error in parameters 
    /// supplied. The exception message carries the error description.</exception>
    /// <exception cref="OperationErrorException">Thrown when the method is aborted because the method encountered a 
    /// problem. The exception message carries the error description.</exception>
    /// <exception cref="ArgumentNullException">May be thrown if one  of the arguments is null.</exception>
    /// <exception cref="ObjectDisposedException">Thrown if the transacted session was disposed before the call.</exception>
    public IFlow CreateFlow(FlowProperties flowProperties, IEndpoint endpoint, ISubscription subscription,
          EventHandler<MessageEventArgs> messageEventHandler, EventHandler<FlowEventArgs> flowEventHandler,
          EndpointProperties endpointProperties) {
      // Checked first so a destroyed handle is never handed to native code.
      CheckDisposed();

      FlowImpl f = new FlowImpl(m_ParentSession, this, flowProperties, endpoint, subscription,
                                messageEventHandler, flowEventHandler, endpointProperties);
      // The flow is registered here and also with the parent session. ReleaseDisposedFlow later
      // removes it from this list only.
      lock (FlowsSyncRoot) {
        m_Flows.Add(f);
      }
      m_ParentSession.AddFlow(f); // Add managed flow in Session so the Session is responcible for the flow

      return f;
    }

    /// <summary>
    /// Commits transaction changes to session.
    /// </summary>
    /// <returns></returns>
    public ReturnCode Commit() {
      CheckDisposed();
      ReturnCode rc = MAdapter.MTransactedSessionCommit(GetUnmanagedHandle());
      // Commit is checked with GuardAgainstNotOk, while Rollback and Send use GuardAgainstFail.
      // Any code a guard lets through is returned to the caller.
      Utilities.GuardAgainstNotOk(rc, "Failed to commit transaction", true, logger);
      return rc;
    }

    /// <summary>
    /// Rollback a change combination transaction so that none of the changes are made.
    /// </summary>
    /// <returns></returns>
    public ReturnCode Rollback() {
      CheckDisposed();
      ReturnCode rc = MAdapter.MTransactedSessionRollback(GetUnmanagedHandle());
      Utilities.GuardAgainstFail(rc, "Failed to rollback", true, logger);
      return rc;
    }


    /// <summary>
    /// Sends a message within the transaction.
    /// </summary>
    /// <param name="message">the message to send</param>
    /// <returns></returns>
    public ReturnCode Send(IMessage message) {
      CheckDisposed();

      if (message == null) throw new ArgumentNullException("message");

      // The message must also implement IUnmanagedResource, or this cast throws
      // InvalidCastException.
      ReturnCode rc = MAdapter.MTransactedSessionSend(GetUnmanagedHandle(), ((IUnmanagedResource)message).GetUnmanagedHandle());
      Utilities.GuardAgainstFail(rc, "Failed to send message", true, logger);
      return rc;
    }

    /// <summary>
    /// Disposal is tracked only by the handle being zero. The destroy call in FreeUnmanaged takes
    /// the handle by ref.
    /// </summary>
    internal bool Disposed {
      get {
        return m_Opaque == IntPtr.Zero;
      }
    }

    /// <summary>
    /// Loops over the Flows copy, not m_Flows. A flow's Dispose may call back into
    /// ReleaseDisposedFlow on this thread. The monitor is re-entrant, and the copy keeps that
    /// removal from breaking the loop.
    /// </summary>
    private void FreeAggregates() {
      lock (FlowsSyncRoot) {
        foreach (IFlow flow in Flows) {
          flow.Dispose();
        }
        m_Flows.Clear();
      }
      m_Flows.Clear();
    }

    private ReturnCode FreeUnmanaged() {
      if (m_Opaque != IntPtr.Zero) {
        return MAdapter.MTransactedSessionDestroy(ref m_Opaque);
      } else {
        return ReturnCode.TALVOVIO_OK;
      }
    }

    #region IDisposable Members
    /// <summary>
    /// Disposes the transacted session and its flows.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing) {
      // Once the handle is zero, further Dispose calls and the finalizer do nothing.
      if (Disposed) {
        return;
      }

      // Flows are disposed only on an explicit Dispose, never from the finalizer.
      if (disposing) {
        FreeAggregates();
      }
      
      // The native session is destroyed first, then unregistered from the parent, then the handle
      // and return code are checked. Errors are logged, not thrown, so neither Dispose nor the
      // finalizer raises. The parent is told even when destroy returns an error code.
      try {
        ReturnCode rc = FreeUnmanaged();
        if (!m_ParentSession.ReleaseDisposedTransactedSession(this)) {
          logger.Warn(String.Format("In Dispose: Transacted Session was expected to be in Session '{0}' transacted sessions list", m_ParentSession));
        }
        Utilities.GuardAgainstInconsistentState(logger, m_Opaque, rc, "transacted session");
      } catch (Exception e) {
        logger.CriticalException("Failed to free Transacted Session", e);
      }
    }

    #endregion

    private void CheckDisposed() {
      if (Disposed) {
        throw new ObjectDisposedException(typeof(TransactedSessionImpl).Name);
      }
    }

    #region static members
    private static readonly ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(TransactedSessionImpl));
    #endregion

    #region Internal methods
    /// <summary>
    /// Returns false when the flow is not in this session's list.
    /// </summary>
    internal bool ReleaseDisposedFlow(FlowImpl flow) {
      lock (FlowsSyncRoot) {
        return m_Flows.Remove(flow);
      }
    }
    #endregion

  }
}
