/*
 * Gives each message a numeric internal id and maps that id to the caller's correlation key until
 * the message is released, so later events carrying the id can be traced back to the key.
 */
using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;


namespace BrireRen.Talvovio.Messaging.Native {
  internal class MessageManager {
    static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(MessageManager));

    object m_mapLock = new object();

    public MessageManager() { }

    internal static BasicMessageImpl CreateBasicMessage() {
      return new BasicMessageImpl();
    }

    internal object GetCorrelationKeyForMsgId(long internalMessageId) {
      lock (m_mapLock) {
        // Returns null for an unknown id and also for a key that was stored as null.
        if (!m_internalMap.ContainsKey(internalMessageId)) return null;
        return m_internalMap[internalMessageId];
      }
    }

    /// <summary>
    /// Assigning the id and adding it to the map happen under one lock, and NextId runs inside that
    /// lock here. Successive calls get ids 0, 1, 2 and so on.
    /// </summary>
    internal long TagMsgAtomically(BasicMessageImpl msg, object correlationKey) {
      lock (m_mapLock) {
        long id = NextId();
        msg.InternalMessageId = id;
        m_internalMap.Add(id, correlationKey);
        return id;
      }
    }

    /// <summary>
    /// An unknown id is logged as an error and ignored rather than thrown.
    /// </summary>
    internal void ReleaseMsg(long internalMessageId) {
      lock (m_mapLock) {
        try {
          var ignored = m_internalMap[internalMessageId];
        } catch (System.Collections.Generic.KeyNotFoundException ex) {
          if (logger.IsErrorEnabled) {
            logger.ErrorException("That's not expected", ex);
          }
          return;
        }
        m_internalMap.Remove(internalMessageId);
      }
    }

    internal long NextId() {
      return MESSAGE_ID++;
    }

    long MESSAGE_ID = 0;
    System.Collections.Generic.Dictionary<long, object> m_internalMap =
      new System.Collections.Generic.Dictionary<long, object>();

  }

}
