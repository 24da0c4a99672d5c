/*
 * Implements the adapter's SDT utility interface by checking arguments and then passing the work
 * to InteropUtilities, using the unmanaged handle taken from the message and, for SetSDTContainer,
 * from the container as well. The calls that take a message read or attach text and containers on
 * an existing message. The two overloads that take only a size create standalone map or stream
 * containers. Native error details are read back separately through GetLastSDKErrorInfo, which
 * goes to MAdapter.
 */
using System;
using SDT = BrireRen.Talvovio.Messaging.SDT;
using Adap = BrireRen.Talvovio.Messaging.Adapter;

namespace BrireRen.Talvovio.Messaging.Native {
  internal class SDTUtilsImpl : Adap.ISDTUtils {

    public string GetText(IMessage message) {
      if (message == null) {
        throw new ArgumentNullException("message");
      }
      // The message is cast to BasicMessageImpl to reach its native handle, so any other IMessage
      // implementation throws InvalidCastException here rather than ArgumentNullException.
      string ret = InteropUtilities.SDTGetText(((BasicMessageImpl)message).GetUnmanagedHandle());
      ((BasicMessageImpl)message).GetUnmanagedHandle();
      return ret;
    }

    public void SetText(IMessage message, string text) {
      if (message == null) {
        throw new ArgumentNullException("message");
      }
      // Only null is rejected, so an empty string still reaches the native call.
      if (text == null) {
        throw new ArgumentNullException("text");
      }
      InteropUtilities.SDTSetText(((BasicMessageImpl)message).GetUnmanagedHandle(), text);
      ((BasicMessageImpl)message).GetUnmanagedHandle();
    }

    public SDT.ISDTContainer GetContainer(IMessage message) {
      if (message == null) {
        throw new ArgumentNullException("message");
      }
      SDT.ISDTContainer ret = InteropUtilities.SDTGetContainer(((BasicMessageImpl)message).GetUnmanagedHandle());
      ((BasicMessageImpl)message).GetUnmanagedHandle();
      return ret;
    }

    public SDT.IMapContainer CreateMap(IMessage message, int initialSize) {
      if (message == null) {
        throw new ArgumentNullException("message");
      }
      // Zero is accepted as an initial size here, unlike the message-free overloads below. For
      // example, CreateMap(message, 0) passes this check while CreateMap(0) throws.
      if (initialSize < 0) {
        throw new ArgumentOutOfRangeException("initialSize", "initialSize must greater or equal to zero");
      }
      SDT.IMapContainer ret = InteropUtilities.SDTCreateMap(((BasicMessageImpl)message).GetUnmanagedHandle(), initialSize);
      ((BasicMessageImpl)message).GetUnmanagedHandle();
      return ret;
    }

    public SDT.IStreamContainer CreateStream(IMessage message, int initialSize) {
      if (message == null) {
        throw new ArgumentNullException("message");
      }
      if (initialSize < 0) {
        throw new ArgumentOutOfRangeException("initialSize", "initialSize must greater or equal to zero");
      }

      SDT.IStreamContainer ret = InteropUtilities.SDTCreateStream(((BasicMessageImpl)message).GetUnmanagedHandle(), initialSize);
      ((BasicMessageImpl)message).GetUnmanagedHandle();
      return ret;
    }

    /// <summary>
    /// Creates a stream container not tied to any message. bufferSize must be at least 1, so both 0
    /// and negative values throw ArgumentOutOfRangeException.
    /// </summary>
    public SDT.IStreamContainer CreateStream(int bufferSize) {
      if (bufferSize <= 0) {
        throw new ArgumentOutOfRangeException("bufferSize must be > 0");
      }
      return InteropUtilities.SDTCreateStream(bufferSize);
    }

    public SDT.IMapContainer CreateMap(int bufferSize) {
      if (bufferSize <= 0) {
        throw new ArgumentOutOfRangeException("bufferSize must be > 0");
      }
      return InteropUtilities.SDTCreateMap(bufferSize);
    }

    public void SetSDTContainer(IMessage msg, SDT.ISDTContainer container) {
      if (msg == null) {
        throw new ArgumentNullException("msg");
      }
      if (container == null) {
        throw new ArgumentNullException("container");
      }
      // Both arguments must be the concrete native types, BasicMessageImpl and ContainerBase,
      // because the interop call takes the two unmanaged handles to place the container in the
      // message's binary attachment.
      InteropUtilities.SDTSetContainerInMsgBinaryAttachment(((BasicMessageImpl)msg).GetUnmanagedHandle(), ((ContainerBase)container).GetUnmanagedHandle());
      ((BasicMessageImpl)msg).GetUnmanagedHandle();
      ((ContainerBase)container).GetUnmanagedHandle();
    }

    /// <summary>
    /// Takes no arguments and does no validation; it returns MAdapter's last error instead of
    /// calling InteropUtilities.
    /// </summary>
    public SDKErrorInfo GetLastSDKErrorInfo() {
      return MAdapter.MGetLastError();
    }
  }
}
