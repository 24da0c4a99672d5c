/*
 * Wraps a native SDT field pointer and its length as an IUnknownSDTField, rejecting a zero pointer
 * when constructed. The internal getters return both values unchanged.
 */
using System;
using SDT = BrireRen.Talvovio.Messaging.SDT;
using Msg = BrireRen.Talvovio.Messaging;

namespace BrireRen.Talvovio.Messaging.Native {
  internal class UnknownSDTFieldImpl : SDT.IUnknownSDTField {
    private IntPtr m_sdtFieldPtr;
    private uint m_length;

    internal UnknownSDTFieldImpl(IntPtr fieldPtr, uint length) {
      if (fieldPtr == IntPtr.Zero) {
        throw new ArgumentNullException("fieldPtr");
      }
      m_sdtFieldPtr = fieldPtr;
      // The length is stored without any check, so zero is accepted.
      m_length = length;
    }

    internal IntPtr SDTFieldPtr {
      get {
        return this.m_sdtFieldPtr;
      }

    }

    internal uint SDTFieldLength {
      get {
        return this.m_length;
      }
    }
  }
}
