/*
 * Lets callers obtain an implementer's unmanaged handle as an IntPtr.
 */
namespace BrireRen.Talvovio.Messaging.Native
{
    using System;

    internal interface IUnmanagedResource
    {
        IntPtr GetUnmanagedHandle();
    }
}
