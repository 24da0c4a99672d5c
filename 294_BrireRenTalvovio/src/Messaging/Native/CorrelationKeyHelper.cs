  using System;
  using System.Collections.Generic;

  using BrireRen.Talvovio.Messaging.Native.Interop;
  using BrireRen.Talvovio.Utils.Logger;

namespace BrireRen.Talvovio.Messaging.Native {
  /// <summary>
  /// This class helps correlate non message responses back to the calling application.
  /// The method MTopicSubscribeWithFlags requires a Correlation Pointer to ensure that
  /// one can correlate the response. This class helps the caller generate a unique token
  /// and pass it along. Once we get the CallBack, we can use the token to return the
  /// correlation back to the application.
  /// </summary>
  internal class CorrelationKeyHelper {
    /// <summary>
    /// Static, so the counter is shared by all helper instances, while each instance keeps its own
    /// map.
    /// </summary>
    private static uint ID = 0;
    private static readonly object s_idLock = new object();

    object m_mapLock = new object();
    Dictionary<uint, object> m_internalMap =
      new System.Collections.Generic.Dictionary<uint, object>();

    /// <summary>
    /// Releases only when an id was registered (non-zero) and the call failed. On OK or IN_PROGRESS
    /// the reply callback still needs the key.
    /// </summary>
    internal static bool ShouldReleaseCorrelationKey(ReturnCode rc, uint correlationId) {
      if (correlationId == 0) {
        return false; // No correlation
      }
      if ((rc == ReturnCode.TALVOVIO_OK) || (rc == ReturnCode.TALVOVIO_IN_PROGRESS)) {
        return false; // Operation is success or not completed yet, so don't release
      }

      // All other ReturnCodes clean up
      return true;
    }
    private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(CorrelationKeyHelper));

    public CorrelationKeyHelper() {
    }

    /// <summary>
    /// Ids run from 1 up to MAX_DTE_UNSUBSRIBE_CORRELATION_ID and then wrap back to 1. 0 is never
    /// issued, so it can mean "no correlation". If a wrapped id is still registered, Dictionary.Add
    /// throws ArgumentException.
    /// </summary>
    internal uint CreateAndRegisterCorrelation(object correlationKey) {
      lock (m_mapLock) {
        uint newId;
        lock (s_idLock) {
          if (ID == SessionImpl.MAX_DTE_UNSUBSRIBE_CORRELATION_ID) {
            ID = 0;
          }
          newId = ++ID;
        }
        m_internalMap.Add(newId, correlationKey);
        return newId;
      }
    }

    internal void Release(uint id) {
      lock (m_mapLock) {
        try {
          var ignored = m_internalMap[id];
        } catch (System.Collections.Generic.KeyNotFoundException ex) {
          if (logger.IsErrorEnabled) {
            logger.ErrorException("That's not expected", ex);
          }
          return;
        }
        m_internalMap.Remove(id);
      }
    }

    internal object GetCorrelationKey(uint id) {
      lock (m_mapLock) {
        if (!m_internalMap.ContainsKey(id)) return null;
        return m_internalMap[id];
      }
    }

    /// <summary>
    /// Only the listed events carry a correlation; all others return null. The pointer holds the id
    /// itself rather than an address, for example IntPtr 5 gives id 5. The nested calls re-enter
    /// the same lock on this thread.
    /// </summary>
    internal object GetCorrelationKeyAndRelease(Session_EventCallbackInfo sessionEventCallback) {
      lock (m_mapLock) {
        object returnVal = null;
        switch (sessionEventCallback.SessionEvent) {
          case SessionEvent.SubscriptionError:
          case SessionEvent.TEUnsubscribeError:
          case SessionEvent.TEUnsubscribeOk:
          case SessionEvent.ProvisionError:
          case SessionEvent.ProvisionOk:
          case SessionEvent.SubscriptionOk:
          case SessionEvent.ModifyPropertyOk:
          case SessionEvent.ModifyPropertyFail:
            if (sessionEventCallback.Correlation != IntPtr.Zero) {
              uint id = (uint)(int)sessionEventCallback.Correlation;
              object id2 = GetCorrelationKey(id);
              // A missing or null key means there is nothing to release.
              if (id2 != null) {
                returnVal = id2;
                Release(id);
              }
            }
            break;
        }
        return returnVal;
      }
    }
  }
}
