namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Information passed with a received message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RxCallbackInfo
    {
        /// <summary>
        /// Sequential layout must match the native structure field for field, including the padding
        /// before the 64-bit MessageID.
        /// </summary>
        public uint Flags;
        public ulong MessageID;
    }
}
