namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Address and size of one part of a received message buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BufInfo
    {
        /// <summary>
        /// Points into memory owned by the native library and is only valid during the callback
        /// that supplied it.
        /// </summary>
        public IntPtr Buffer;
        public uint BufferSize;
    }
}
