/*
 * Sequential mirror of native version info holding three raw pointers, which callers must convert
 * themselves; no managed strings are kept.
 */
namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 45.19.3 talvoVio_versionInfo
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct VersionInfoStruct 
    {
        public IntPtr version;
        public IntPtr dateTime;
        public IntPtr variant;
    }
}
