namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Category of a native log entry.
    /// </summary>
    internal enum SDKLogCategory : int
    {
        /// <summary>
        /// The numeric values must match the native log category codes.
        /// </summary>
        All = 0,
        Sdk = 1,
        Application = 2,
    }

    /// <summary>
    /// Callback invoked by the native library for each log entry.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LogCallbackHandler(ref LogCallbackInfo logInfo, IntPtr user);

    /// <summary>
    /// 45.12.2 talvoVio_log_callbackInfo
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    internal struct LogCallbackInfo {
        /// <summary>
        /// Passed by reference to the callback; message is a native string pointer valid only
        /// during the call.
        /// </summary>
        public SDKLogCategory category;
        public SolLogLevel level;
        public IntPtr message;
    }
}
