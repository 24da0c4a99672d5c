namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Tells the native library whether the receive-message callback took ownership of the message.
    /// </summary>
    internal enum RxMsgCallbackReturnCode
    {
        /// <summary>
        /// With OK the native library keeps ownership of the message after the callback returns.
        /// </summary>
        TALVOVIO_CALLBACK_OK = 0,  //!< The message is not taken. Continue to process any other callbacks.
        /// <summary>
        /// With TAKE_MSG the application owns the message and is responsible for freeing it; no
        /// further callbacks run for it.
        /// </summary>
        TALVOVIO_CALLBACK_TAKE_MSG  //!< The message is taken by the application. Process no other callbacks.
    }

        #region Context C Callback Signatures

        /// <summary>
        /// 9.3.1 talvoVio_context_timerCallbackFunc_t
        /// </summary>
        /// <param name="opaqueContext"></param>
        /// <param name="user"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void Context_Timer_Callback(IntPtr opaqueContext, IntPtr user);

        /// <summary>
        /// 9.3.2 talvoVio_context_fdCallbackFunc_t
        /// </summary>
        /// <param name="opaqueContext"></param>
        /// <param name="fd"></param>
        /// <param name="events"></param>
        /// <param name="user"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void ContextFdCallbackFunc(IntPtr opaqueContext, int fd, uint events, IntPtr user);

        /// <summary>
        /// 9.3.3 talvoVio_context_registerFdFunc_t
        /// </summary>
        /// <param name="app"></param>
        /// <param name="fileDescriptor"></param>
        /// <param name="events"></param>
        /// <param name="callback"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ReturnCode ContextRegisterFdFunc(
            IntPtr app,
            int fileDescriptor,
            uint events, /* bitmask */
            ContextFdCallbackFunc callback,
            IntPtr user);

        /// <summary>
        /// 9.3.4 talvoVio_context_unregisterFdFunc_t
        /// 
        /// </summary>
        /// <param name="app"></param>
        /// <param name="fileDescriptor"></param>
        /// <param name="events"></param>
        /// <returns></returns>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ReturnCode ContextUnregisterFdFunc(
            IntPtr app,
            int fileDescriptor,
            uint events  /* bitmask */
        );
 
       #endregion

        #region Session C Callback Signatures

        /// <summary>
        /// 12.11.3.2 talvoVio_session_eventCallbackFunc_t
        /// </summary>
        /// <param name="opaqueSession"></param>
        /// <param name="eventCallbackInfo"></param>
        /// <param name="user"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void Session_EventCallbackFunc(IntPtr opaqueSession, ref Session_EventCallbackInfo eventCallbackInfo, IntPtr user);

        /// <summary>
        /// 12.11.3.1 talvoVio_session_rxCallbackFunc_t
        /// </summary>
        /// <param name="opaqueSession"></param>
        /// <param name="bufInfoPtrs"></param>
        /// <param name="rxInfo"></param>
        /// <param name="user"></param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void Session_RxCallbackFunc(IntPtr opaqueSession,
                        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeConst = (int)BufInfoIndex.TALVOVIO_BUFINFO_MAX_PARTS)] BufInfo[] bufInfoPtrs,
                        ref RxCallbackInfo rxInfo,
                        IntPtr user);

        /// <summary>
        /// 12.11.3.4 talvoVio_session_rxMsgCallbackFunc_t
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate RxMsgCallbackReturnCode Session_RxCallbackFuncV2(IntPtr opaqueSession, IntPtr opaqueMessage, IntPtr user);

        /// <summary>
        /// Receives the dispatch info by reference when a topic dispatch entry is removed, so its
        /// user pointer can be released.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void SessionTopicDispatchDestroyCallback(IntPtr topic_p, ref Session_rxMsgDispatchFuncInfo dispatchInfo);

        /// <summary>
        /// Layout must match the native dispatch info structure; rfu_p is passed through untouched.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Session_rxMsgDispatchFuncInfo
        {
            /// <summary>
            /// Native code calls the callBack delegate through a function pointer, so the delegate
            /// must stay referenced for as long as it is registered.
            /// </summary>
            public int dispatchType;
            public Session_RxCallbackFuncV2 callBack;
            public IntPtr user_p;
            public IntPtr rfu_p;
        }

        /// <summary>
        /// 12.11.3.3 talvoVio_session_eventCallbackFuncInfo_t
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Session_CreateEventCallbackFuncInfo
        {
            /// <summary>
            ///  Event callback function to invoke. (For a SolCache session, see Session::SendCacheRequest() for this same callback invoked on a per cache request basis.)
            ///  12.11.3.2 talvoVio_session_eventCallbackFunc_t
            /// </summary>
            public Session_EventCallbackFunc Callback;

            /// <summary>
            /// User-supplied pointer passed to the callback when it is invoked.
            /// </summary>
            public IntPtr UserData;

        }

        /// <summary>
        /// 12.11.3.8 talvoVio_session_createRxCallbackInfo_t
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Session_CreateRxCallbackFuncInfo
        {
            /// <summary>
            ///  Receive callback function to invoke.
            ///  12.11.3.1 talvoVio_session_rxCallbackFunc_t
            /// </summary>
            public Session_RxCallbackFunc CallBack;

            /// <summary>
            /// User-supplied pointer passed to the callback when it is invoked.
            /// </summary>
            public IntPtr UserData;

        }

        /// <summary>
        /// Holds the message-pointer receive callback, as opposed to the callback taking a buffer
        /// array in Session_CreateRxCallbackFuncInfo.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Session_CreateRxCallbackFuncInfoV2
        {
            /// <summary>
            /// Marshalled as a function pointer; the delegate instance must be kept alive by the
            /// owner while the session exists.
            /// </summary>
            public Session_RxCallbackFuncV2 CallBack;
            public IntPtr UserData;
        }

        /// <summary>
        /// 12.11.3.15 talvoVio_session_createFuncInfo_t
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Session_CreateFuncInfo
        {
            /// <summary>
            /// 12.11.3.8 talvoVio_session_createRxCallbackInfo_t
            /// </summary>
            public Session_CreateRxCallbackFuncInfo RxInfo;
            /// <summary>
            /// 12.11.3.3 talvoVio_session_eventCallbackFuncInfo_t
            /// </summary>
            public Session_CreateEventCallbackFuncInfo EventInfo;
        }

        /// <summary>
        /// The first two fields keep the same order as Session_CreateFuncInfo, and RxMsgInfo is
        /// appended after them, so the native side reads a prefix-compatible layout.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Session_CreateFuncInfoV2
        {
            public Session_CreateRxCallbackFuncInfo RxInfo;
            public Session_CreateEventCallbackFuncInfo EventInfo;
            public Session_CreateRxCallbackFuncInfoV2 RxMsgInfo;
        }
        #endregion

        #region Context Creation Structures

        /// <summary>
        /// 9.3 talvoVio_context_createRegisterFdFuncInfo_t
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ContextCreateRegisterFdFuncInfo {
            /// <summary>
            /// Used when the application handles file descriptor registration itself rather than
            /// the native library doing it.
            /// </summary>
            public ContextRegisterFdFunc RegFdFunc;
            public ContextUnregisterFdFunc UnregFdFunc;
            public IntPtr UserData;
        }

        /// <summary>
        /// 9.19.11.2 talvoVio_context_createFuncInfo_t
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ContextCreateFuncInfo
        {
            /// <summary>
            /// The only field, so the whole structure has the same layout as the
            /// register/unregister function info.
            /// </summary>
            public ContextCreateRegisterFdFuncInfo RegFdInfo;
        }
        #endregion

        #region FlowTopicDispatch Contructs
        /// <summary>
        /// Flow counterpart of SessionTopicDispatchDestroyCallback, called when a flow topic
        /// dispatch entry is removed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void FlowTopicDispatchDestroyCallback(IntPtr topic_p, ref Flow_rxMsgDispatchFuncInfo dispatchInfo);

        #endregion

        #region Flow Constructs

        /// <summary>
        /// 13.28.3.5 talvoVio_flow_eventCallbackFunc_t
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void Flow_EventCallbackFunc(IntPtr opaqueFlow, 
            ref Flow_EventCallbackInfo eventCallbackInfo,
            IntPtr user);

        /// <summary>
        /// 13.28.3.4 talvoVio_flow_rxCallbackFunc_t
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void Flow_RxCallbackFunc(IntPtr opaqueFlow,
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStruct, SizeConst = (int)BufInfoIndex.TALVOVIO_BUFINFO_MAX_PARTS)] BufInfo[] bufInfoPtrs,
                ref RxCallbackInfo rxInfo,
                IntPtr user);

        /// <summary>
        /// The return code decides whether the application takes ownership of the received message.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate RxMsgCallbackReturnCode Flow_RxCallbackFuncV2(IntPtr opaqueFlow, IntPtr opaqueMessage, IntPtr user);

        /// <summary>
        ///  Defines information used for an event callback function.
        ///  13.28.3.6 talvoVio_flow_eventCallbackFuncInfo_t.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Flow_CreateEventCallbackFuncInfo
        {
            /// <summary>
            /// The delegate is marshalled as a function pointer and must outlive the flow.
            /// </summary>
            public Flow_EventCallbackFunc Callback;
            public IntPtr UserData;
        }

        /// <summary>
        ///  Defines information used for an receive callback function.
        ///  13.28.3.10 talvoVio_flow_rxCallbackFuncInfo_t
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Flow_CreateRxCallbackFuncInfo
        {
            /// <summary>
            /// Receives the buffer array form of the message, sized by
            /// BufInfoIndex.TALVOVIO_BUFINFO_MAX_PARTS.
            /// </summary>
            public Flow_RxCallbackFunc CallBack;
            public IntPtr UserData;
        }

        /// <summary>
        /// Message-pointer form of the flow receive callback.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Flow_CreateRxCallbackFuncInfoV2
        {
            /// <summary>
            /// Keep this delegate referenced for the lifetime of the flow.
            /// </summary>
            public Flow_RxCallbackFuncV2 CallBack;
            public IntPtr UserData;
        }

        /// <summary>
        /// Mirrors Session_rxMsgDispatchFuncInfo field for field; rfu_p is passed through
        /// untouched.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Flow_rxMsgDispatchFuncInfo 
        {
            /// <summary>
            /// Native code calls callBack through a function pointer, so the delegate must stay
            /// referenced while the entry is registered.
            /// </summary>
            public int dispatchType;
            public Flow_RxCallbackFuncV2 callBack;
            public IntPtr user_p;
            public IntPtr rfu_p;
        }


        /// <summary>
        /// 13.28.3.17 talvoVio_flow_createFuncInfo_t
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Flow_CreateFuncInfo
        {
            /// <summary>
            /// Note: rxInfo.callback_p will be executed inline in the context thread.
	        ///	 Hence, it will block other operations like receiving new messages
	        /// 	for the context to which the session firing this callback belongs.
            ///      12.11.3.8 talvoVio_session_createRxCallbackInfo_t
            /// </summary>
            public Flow_CreateRxCallbackFuncInfo RxInfo;

            /// <summary>
            ///  12.11.3.3 talvoVio_session_eventCallbackFuncInfo_t
            /// </summary>
            public Flow_CreateEventCallbackFuncInfo EventInfo;

        }

        /// <summary>
        /// Flow creation callbacks: receive, event and receive-message callback information.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential)]
        internal struct Flow_CreateFuncInfoV2
        {
            /// <summary>
            /// The first two fields keep the same order as Flow_CreateFuncInfo; RxMsgInfo is
            /// appended after them.
            /// </summary>
            public Flow_CreateRxCallbackFuncInfo RxInfo;
            public Flow_CreateEventCallbackFuncInfo EventInfo;
            public Flow_CreateRxCallbackFuncInfoV2 RxMsgInfo;
        }
        #endregion 

}
