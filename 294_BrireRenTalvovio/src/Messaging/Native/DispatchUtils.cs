/*
 * Connects a topic subscription and a managed message handler to the native session or flow
 * dispatch layer. DispatchUtils.CreateDispatchTarget checks its inputs and builds a
 * DispatchTargetImpl, whose two callback records both point at its RxMsgCallbackFunc.
 * SubscribeOperation checks the resource and subscription types, sets up an optional correlation
 * id, and hands off to _SubscribeToTarget. _SubscribeToTarget wraps the target in a GCHandle,
 * passes that handle as the native user pointer, and keeps it in the resource's strong-reference
 * collection after a successful subscribe. The native layer then calls RxMsgCallbackFunc for each
 * dispatched message.
 */
using System;
using BrireRen.Talvovio.Utils.Logger;

namespace BrireRen.Talvovio.Messaging.Native {

  /// <summary>
  /// Dispatch-type value written into both callback records by DispatchTargetImpl; it is the only
  /// dispatch type this code sets.
  /// </summary>
  internal class DispatchType {
    public const int TALVOVIO_DISPATCH_TYPE_CALLBACK = 1;
  }

  internal class DispatchTargetImpl : IDispatchTarget {
    internal ISubscription m_subscription;
    internal EventHandler<MessageEventArgs> m_messageHandler;
    internal Interop.Session_rxMsgDispatchFuncInfo m_sessionCallbackInfo;
    internal Interop.Flow_rxMsgDispatchFuncInfo m_flowCallbackInfo;

    static private ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(SessionImpl));

    /// <summary>
    /// Fills the session and flow callback records the same way, each pointing at this instance's
    /// RxMsgCallbackFunc. user_p starts at zero and is set to the GCHandle pointer only when
    /// _SubscribeToTarget passes a record to the native call.
    /// </summary>
    internal DispatchTargetImpl(ISubscription subscription, EventHandler<MessageEventArgs> messageHandler) {

      this.m_subscription = subscription;
      this.m_messageHandler = messageHandler;
      m_sessionCallbackInfo.dispatchType = m_flowCallbackInfo.dispatchType = DispatchType.TALVOVIO_DISPATCH_TYPE_CALLBACK;
      m_sessionCallbackInfo.callBack = this.RxMsgCallbackFunc;
      m_flowCallbackInfo.callBack = this.RxMsgCallbackFunc;
      m_sessionCallbackInfo.rfu_p = System.IntPtr.Zero;
      m_sessionCallbackInfo.user_p = System.IntPtr.Zero;
      m_flowCallbackInfo.rfu_p = System.IntPtr.Zero;
      m_flowCallbackInfo.user_p = System.IntPtr.Zero;
    }

    #region IDispatchTarget Members

    public ISubscription Subscription {
      get { return m_subscription; }
    }

    public EventHandler<MessageEventArgs> MessageHandler {
      get { return m_messageHandler; }
    }

    #endregion

    /// <summary>
    /// _SubscribeToTarget does not use these accessors; it passes the fields themselves by ref.
    /// </summary>
    internal Interop.Session_rxMsgDispatchFuncInfo GetSessionCallbackFuncInfo() {
      return this.m_sessionCallbackInfo;
    }

    internal Interop.Flow_rxMsgDispatchFuncInfo GetFlowCallbackFuncInfo() {
      return this.m_flowCallbackInfo;
    }


    // Callback function:
    private Interop.RxMsgCallbackReturnCode RxMsgCallbackFunc(System.IntPtr opaqueSession, System.IntPtr opaqueMessage, System.IntPtr user) {

      // Turns the native message pointer into a managed message. When that yields null, the
      // handler is skipped and TALVOVIO_CALLBACK_OK is returned instead of
      // TALVOVIO_CALLBACK_TAKE_MSG.
      BasicMessageImpl msg = Interop.CustomMarshaller.getRawMessageV2(opaqueMessage, user);

      var e = new MessageEventArgs(msg, null);
      if (msg != null) {
        try {
          m_messageHandler(this, e);
        }
        catch (Exception ex) {
          if (logger.IsWarnEnabled)
            logger.WarnException("Client application threw an exception in message rx dispatch callback ", ex);
        }
        return Interop.RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_TAKE_MSG;
      }
      return Interop.RxMsgCallbackReturnCode.TALVOVIO_CALLBACK_OK;
    }
  }


  internal class DispatchUtils {
    /// <summary>
    /// Pairs the native session and flow operations for one direction, so one _SubscribeToTarget
    /// body serves both subscribe and unsubscribe; the unsubscribe flag changes how the GCHandle is
    /// handled.
    /// </summary>
    private struct SubscriptionOpInfo {
      internal SessionSubsciptionOperation sessionOp;
      internal FlowSubsciptionOperation flowOp;
      internal bool unsubscribe;
      internal SubscriptionOpInfo(SessionSubsciptionOperation sso, FlowSubsciptionOperation fso, bool unsub) {
        this.sessionOp = sso;
        this.flowOp = fso;
        this.unsubscribe = unsub;
      }
    }

    private delegate ReturnCode SessionSubsciptionOperation(System.IntPtr opaqueSession,
                                                                          uint flags,
                                                                          System.IntPtr topicSubscriptionStr_p,
                                                                          ref Interop.Session_rxMsgDispatchFuncInfo funcInfo_p,
                                                                          System.IntPtr correlationTag_p);
    private delegate ReturnCode FlowSubsciptionOperation(System.IntPtr opaqueFlow,
                                                                      uint flags,
                                                                      System.IntPtr topicSubscriptionStr_p,
                                                                      ref Interop.Flow_rxMsgDispatchFuncInfo funcInfo_p,
                                                                      System.IntPtr correlationTag_p);

    /// <summary>
    /// Shared operation sets, picked by SubscribeOperation from its subscribe flag.
    /// </summary>
    private static SubscriptionOpInfo SUB_OP = new SubscriptionOpInfo(MAdapter.MSessionTopicSubscribeWithDispatch,
                                                                       MAdapter.MFlowTopicSubscribeWithDispatch,
                                                                       false);

    private static SubscriptionOpInfo UNSUB_OP = new SubscriptionOpInfo(MAdapter.MSessionTopicUnsubscribeWithDispatch,
                                                                       MAdapter.MFlowTopicUnsubscribeWithDispatch,
                                                                       true);

    public static IDispatchTarget CreateDispatchTarget(ISubscription subscription, EventHandler<MessageEventArgs> messageHandler) {
      if (subscription == null) {
        throw new ArgumentNullException("subscription");
      }
      // Only topic subscriptions are accepted, since the native dispatch calls take a topic
      // handle.
      if (!(subscription is ITopic)) {
        throw new ArgumentOutOfRangeException(String.Format("subscription must be of type ITopic", new Object[] { }));
      }
      if (messageHandler == null) {
        throw new ArgumentNullException("messageHandler");
      }

      return new DispatchTargetImpl(subscription, messageHandler);
    }

    public static ReturnCode SubscribeOperation(bool subscribe, ISolLogger logger, string entityName, CorrelationKeyHelper correlationHelper, IUnmanagedResource resource, DispatchTargetImpl dispatchTarget, int flags, object correlationKey) {
      // Rejects resources other than sessions and flows before any correlation id is registered,
      // so a bad resource leaves nothing to release.
      if (!(resource is IFlow) && !(resource is ISession)) {
        throw new ArgumentOutOfRangeException(String.Format("In {0}.{1}: resource must be of type IFlow or ISession", entityName, subscribe ? "Subscribe" : "Unsubscribe"));
      }
      uint correlationId = 0;
      // A correlation id is registered only when WaitForConfirm is not set and a key is given.
      // Otherwise the id stays 0; for example, WaitForConfirm with key "k" passes a zero
      // correlation pointer and only logs at debug.
      if ((flags & SubscribeFlag.WaitForConfirm) != SubscribeFlag.WaitForConfirm && correlationKey != null) {
        correlationId = correlationHelper.CreateAndRegisterCorrelation(correlationKey);
      }
      else {
        logger.Debug(String.Format("Dispatch Subscribe/Unsubscribe was invoked with correlationKey '{0}' and flags '{1}'", correlationKey, flags));
      }
      if (dispatchTarget.Subscription == null) {
        throw new ArgumentOutOfRangeException(String.Format("In {0}.{1}, IDispatchTarget.Subscription must not be null", entityName, subscribe ? "Subscribe" : "Unsubscribe"));
      }
      // The concrete TopicImpl type is required because _SubscribeToTarget reads its unmanaged
      // handle.
      if (!(dispatchTarget.Subscription is Impl.TopicImpl)) {
        throw new ArgumentOutOfRangeException(String.Format("In {0}.{1}, IDispatchTarget.Subscription must be of type ITopic", entityName, subscribe ? "Subscribe" : "Unsubscribe"));
      }
      ReturnCode ret = _SubscribeToTarget(dispatchTarget,
  resource,
                                              flags,
                                              (System.IntPtr)correlationId,
                                              subscribe ? SUB_OP : UNSUB_OP);

      // ShouldReleaseCorrelationKey decides, from the return code and the id, whether the
      // registration made above is dropped now.
      if (CorrelationKeyHelper.ShouldReleaseCorrelationKey(ret, correlationId)) correlationHelper.Release(correlationId);
      Utils.Types.Utilities.GuardAgainstFailOrNotReady(ret, String.Format("Failed to Subscribe(IDispatchTarget...) within {0}", entityName), true, logger);
      return ret;
    }

    private static ReturnCode _SubscribeToTarget(DispatchTargetImpl target, IUnmanagedResource resource, int flags, System.IntPtr subscribeOperationCorrelationId, SubscriptionOpInfo subscriptionOperation) {
      // The resource must also implement IDispatchTargetOwner. Its collection maps each subscribed
      // target to the GCHandle that keeps it reachable while native code holds the pointer.
      SynchronizedObjectHashMap strongDispatchTargetReferences = (resource as IDispatchTargetOwner).getStrongReferenceCollection();
      bool wasPreallocated = strongDispatchTargetReferences.Has(target);

      System.Runtime.InteropServices.GCHandle handle;
      // A target already in the collection reuses its stored handle, so repeated operations on it
      // pass the same pointer.
      if (wasPreallocated) {
        handle = (System.Runtime.InteropServices.GCHandle)strongDispatchTargetReferences.Get(target);
      }
      else {
        handle = System.Runtime.InteropServices.GCHandle.Alloc(target);
      }

      /* Pass the handle object as the user pointer: */
      var opquePointer = (subscriptionOperation.unsubscribe && !wasPreallocated) ?
        System.IntPtr.Zero :
        System.Runtime.InteropServices.GCHandle.ToIntPtr(handle);

      // For an unsubscribe of a target not in the collection, the user pointer passed is zero
      // rather than the freshly allocated handle.
      ReturnCode rc = ReturnCode.TALVOVIO_OK;
      if (resource is ISession) {
        // The pointer is written into the target's own record, which is passed by ref so the
        // native call receives it.
        target.m_sessionCallbackInfo.user_p = opquePointer;
        rc = subscriptionOperation.sessionOp(resource.GetUnmanagedHandle(),
                                                    (uint)flags, (target.Subscription as Impl.TopicImpl).GetUnmanagedHandle(),
                                                    ref target.m_sessionCallbackInfo, subscribeOperationCorrelationId);
      }
      else if (resource is IFlow) {
        target.m_flowCallbackInfo.user_p = opquePointer;
        rc = subscriptionOperation.flowOp(resource.GetUnmanagedHandle(),
                                              (uint)flags, (target.Subscription as Impl.TopicImpl).GetUnmanagedHandle(),
                                              ref target.m_flowCallbackInfo, subscribeOperationCorrelationId);
      }
      else {
        throw new FatalErrorException("Unknown Unmanaged resource can not subscribe with topic dispatch.");
      }

      // Only a handle allocated in this call is managed here. After OK or IN_PROGRESS, an
      // unsubscribe frees it and a subscribe stores it; any other code frees it. Handles already
      // in the collection are neither freed nor removed here.
      if (!wasPreallocated) {
        if (!wasPreallocated && (rc == ReturnCode.TALVOVIO_OK || rc == ReturnCode.TALVOVIO_IN_PROGRESS)) {
          if (subscriptionOperation.unsubscribe) {

            handle.Free();
          }
          else {
            strongDispatchTargetReferences.Add(target, handle);
          }
        }

        if (!wasPreallocated && rc != ReturnCode.TALVOVIO_OK && rc != ReturnCode.TALVOVIO_IN_PROGRESS) {
          handle.Free();
        }
      }
      return rc;
    }

  }

}
