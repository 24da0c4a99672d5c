/*
 * Wraps a native SMF message pointer and its length as an ISmfMessage, rejecting a zero pointer
 * when constructed. The internal getters return both values unchanged.
 */
using System;
using SDT = BrireRen.Talvovio.Messaging.SDT;
using Msg = BrireRen.Talvovio.Messaging;

namespace BrireRen.Talvovio.Messaging.Native {
  internal class SMFMessageImpl : SDT.ISmfMessage {
    private IntPtr m_smfMsgPtr;
    private uint m_length;

    internal SMFMessageImpl(IntPtr smfMsgPtr, uint length) {
      if (smfMsgPtr == IntPtr.Zero) {
        throw new ArgumentNullException("smfMsgPtr");
      }

      m_smfMsgPtr = smfMsgPtr;
      // The length is stored without any check, so zero is accepted.
      m_length = length;
    }

    internal IntPtr SMFMessagePtr {
      get {
        return this.m_smfMsgPtr;
      }

    }

    internal uint SMFMessageLength {
      get {
        return this.m_length;
      }
    }
  }
}
