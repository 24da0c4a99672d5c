namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Information passed to a session event callback.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Session_EventCallbackInfo
    {
        /// <summary>
        /// Field order and sizes must match the native callback info structure exactly, since it is
        /// passed by reference.
        /// </summary>
        public SessionEvent SessionEvent;
        public uint ResponseCode;
        /// <summary>
        /// Info and Correlation are native pointers; they are not owned by the managed side.
        /// </summary>
        public IntPtr Info;
        public IntPtr Correlation;
    }

    /// <summary>
    /// Information passed to a flow event callback.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Flow_EventCallbackInfo
    {
        /// <summary>
        /// Same layout rule as the session variant, but with no correlation field.
        /// </summary>
        public FlowEvent FlowEvent;
        public uint ResponseCode;
        public IntPtr Info;
    }
}
