/*
 * Sequential mirror of native error info: a subcode, a numeric response code and an error text.
 */
namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 43.34.13.2 talvoVio_errorInfo
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SDKErrorInfoStruct {
        public SDKErrorSubcode SubCode;
        public uint ResponseCode;
        /// <summary>
        /// Marshaled as a fixed 256-character inline buffer, so the struct has a fixed size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
        public string ErrorStr;
    }

}
