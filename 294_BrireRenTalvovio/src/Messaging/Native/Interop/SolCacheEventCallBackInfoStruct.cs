namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using BrireRen.Talvovio.Messaging.Cache;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 24.8.2.1.2 solCache_eventCallbackFunc_t
    /// </summary>
    /// 
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SolCacheEventCallbackFunc(IntPtr opaqueSession, IntPtr eventInfoPtr, IntPtr user);

    /// <summary>
    /// Field order and sizes must match the native cache event info, which arrives as a raw pointer
    /// to SolCacheEventCallbackFunc. The enum-typed cacheEvent is read from an int-sized native
    /// field, and cacheRequestId is 64 bits so it matches the Int64 requestId given to
    /// SendCacheRequest.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SolcacheEventCallBackInfoStruct
    {
        /** Indicates the type of event the cache responses with to the application. */
        public CacheRequestEvent cacheEvent;

        /**  If #cacheEvent == #SOLCACHE_REQUEST_STATUS_INFO, 
         * a topic destination indicating the topic for which the 
         * status information is provided is provided in this field.
         * */
        public IntPtr topic;

        /**
         *  message indicating the reason for a soliCache request failure
         */
        public ReturnCode rc;

        /**
         * indicate the subcode.
         */
        public SDKErrorSubcode subCode;

        /**
         * indicates the cie cache request identifier for which this event has been issued.
         */
        public UInt64 cacheRequestId;

        /**
         * indicates the number of the cahced messages delieverd
         */
        public uint numCacheMsgDelivered;
    }
}
