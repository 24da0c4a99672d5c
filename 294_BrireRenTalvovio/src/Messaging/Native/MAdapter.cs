/*
 * Static adapter between the managed messaging objects and the native client library. Most
 * wrappers forward their arguments to one BrarariaNativeAPI call, sometimes choosing between two,
 * and return the native ReturnCode unchanged. A managed exception raised during the call is passed
 * to HandleInteropException, which logs it and produces the FatalErrorException that gets thrown.
 * Strings going to native code are copied into unmanaged UTF-8 memory that is freed in a finally
 * block. Results come back through 1024-byte buffers, through native pointers that are copied into
 * managed strings and arrays, or through ref and out handles that the caller keeps and later
 * passes to the matching destroy or free wrapper.
 */
using System;
using System.Runtime.InteropServices;
using BrireRen.Talvovio.Messaging.Cache;
using BrireRen.Talvovio.Messaging.Impl;
using Interop = BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Utils.Types;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using System.Diagnostics;

namespace BrireRen.Talvovio.Messaging.Native
{
    /// <summary>
    /// Has no instance state: every member is static. The only shared data are the logger, the
    /// cached struct type and the empty array below, and the methods here only read them.
    /// </summary>
    internal class MAdapter
    {
        #region Constants
        /// <summary>
        /// Size in bytes of each unmanaged buffer allocated for a string that native code writes
        /// back, such as property values, temporary names, the transacted session name and queue
        /// network names. The same number is passed to the native call as that buffer's capacity.
        /// </summary>
        static private readonly int MAX_STRING_SIZE = 1024;

        /// <summary>
        /// Native boolean properties arrive as strings, and only a string equal to this exact value
        /// is read as true.
        /// </summary>
        static private readonly string SDK_ENABLE_VALUE = "1";

        /// <summary>
        /// Shared logger. The error paths check IsErrorEnabled before they build and log a message.
        /// </summary>
        static private ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(MAdapter));

        /// <summary>
        /// Cached Type that MGetLastError uses when it copies the native error structure into
        /// managed memory.
        /// </summary>
        static private Type SDKErrorInfoStructType = typeof(SDKErrorInfoStruct);

        /// <summary>
        /// Zero-length array that replaces null payloads in the binary, user data and XML setters.
        /// Pinning an empty array with fixed yields a null pointer, so in those cases the native
        /// call receives a zero pointer and length 0.
        /// </summary>
        static private byte[] EMPTY_BYTE_ARRAY = new byte[0];
        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the exception that the wrappers throw when a native call raises a managed
        /// exception. It writes the original stack trace to standard error and, if error logging is
        /// on, logs a message with the original exception attached. It then returns a
        /// FatalErrorException that wraps the original, rather than throwing it. Callers write
        /// "throw HandleInteropException(ex)", so each catch block visibly ends in a throw.
        /// </summary>
        static private System.Exception HandleInteropException(Exception ex) 
        {
            // The stack trace is captured inside this method. Frame 0 is this method and frame 1
            // is the wrapper whose catch block called it, so frame 2 names the method one level
            // above that wrapper.
            StackTrace stackTrace = new StackTrace();
            string logMessage = "Error encountered in interop adapter " + ex.Message + " In method: " + stackTrace.GetFrame(2).GetMethod().Name;

            // Writes to standard error whatever the logger's level is, so the trace still appears
            // when error logging is disabled.
            System.Console.Error.WriteLine(ex.StackTrace);
            if(logger.IsErrorEnabled)
            {
                logger.ErrorException(logMessage, ex);                
            }
            return new FatalErrorException(logMessage,ex);            
        }
       
        /// <summary>
        /// Exact, case-sensitive comparison: "1" gives true, while "0", "true" and "01" all give
        /// false. Equals is called on the value itself, so the value must not be null.
        /// </summary>
        static internal bool SdkStringToBool(string value)
        {
            if (value.Equals(SDK_ENABLE_VALUE)) return true;
            return false;
        }

        #endregion
      
        #region Public Methods

        /// <summary>
        /// Converts the native string for a session property into the managed type that property
        /// uses, chosen by the group the property belongs to. String properties pass through
        /// unchanged. Numeric ones go through Convert.ToInt32, so "5000" gives 5000. Boolean ones
        /// go through SdkStringToBool, and the three enum properties are parsed by
        /// CustomMarshaller. A property not listed here returns null, and so does an enum string
        /// the marshaller rejects. The result alone therefore cannot tell an unlisted property from
        /// a failed enum parse.
        /// </summary>
        static internal object SessionPropertyToObject(SessionProperties.PROPERTY property, String value) {
            switch (property) {
                // Strings
                case SessionProperties.PROPERTY.UserName:
                case SessionProperties.PROPERTY.Password:
                case SessionProperties.PROPERTY.ClientName:
                case SessionProperties.PROPERTY.Host:
                case SessionProperties.PROPERTY.ClientDescription:
                case SessionProperties.PROPERTY.BindIP:
                case SessionProperties.PROPERTY.VPNName:
                case SessionProperties.PROPERTY.VPNNameInUse:
                case SessionProperties.PROPERTY.UserIdentification:
                case SessionProperties.PROPERTY.P2PInboxInUse:
                case SessionProperties.PROPERTY.VirtualRouterName:
                case SessionProperties.PROPERTY.SSLProtocol:
                case SessionProperties.PROPERTY.SSLExcludedProtocols:
                case SessionProperties.PROPERTY.SSLCipherSuites:
                case SessionProperties.PROPERTY.SSLTrustStoreDir:
                case SessionProperties.PROPERTY.SSLTrustedCommonNameList:
                case SessionProperties.PROPERTY.SSLClientCertificateFile:
                case SessionProperties.PROPERTY.SSLClientPrivateKeyFile:
                case SessionProperties.PROPERTY.SSLClientPrivateKeyFilePassword:
                case SessionProperties.PROPERTY.KRBServiceName:
                    // String-typed properties, including credentials and file paths, are returned
                    // as they were received, with no trimming or validation.
                    return value;

                // Ints
                case SessionProperties.PROPERTY.Port:
                case SessionProperties.PROPERTY.SdkBufferSize:
                case SessionProperties.PROPERTY.BlockingWriteTimeoutInMsecs:
                case SessionProperties.PROPERTY.ConnectTimeoutInMsecs:
                case SessionProperties.PROPERTY.SocketSendBufferSizeInBytes:
                case SessionProperties.PROPERTY.SocketReceiveBufferSizeInBytes:
                case SessionProperties.PROPERTY.KeepAliveIntervalInMsecs:
                case SessionProperties.PROPERTY.KeepAliveIntervalsLimit:
                case SessionProperties.PROPERTY.MaxFlowsPerSession:
                case SessionProperties.PROPERTY.ADPublishWindowSize:
                case SessionProperties.PROPERTY.ADPublishAckTimerInMsecs:
                case SessionProperties.PROPERTY.SubscribeConfirmTimeoutInMsecs:
                case SessionProperties.PROPERTY.SubscriberLocalPriority:
                case SessionProperties.PROPERTY.SubscriberNetworkPriority:
                case SessionProperties.PROPERTY.CompressionLevel:
                case SessionProperties.PROPERTY.ConnectRetries:
                case SessionProperties.PROPERTY.ReconnectRetries:
                case SessionProperties.PROPERTY.ReconnectRetriesWaitInMsecs:
                case SessionProperties.PROPERTY.ProvisionTimeoutInMsecs:
                case SessionProperties.PROPERTY.ConnectRetriesPerHost:
                case SessionProperties.PROPERTY.ModifyPropertyTimeoutInMsecs:
                    // Convert.ToInt32 returns 0 for a null string, throws FormatException for a
                    // non-numeric one and throws OverflowException above 2147483647. Nothing in
                    // this method catches these exceptions.
                    return Convert.ToInt32(value);

                // Bools
                case SessionProperties.PROPERTY.ConnectBlocking:
                case SessionProperties.PROPERTY.SendBlocking:
                case SessionProperties.PROPERTY.SubscribeBlocking:
                case SessionProperties.PROPERTY.IgnoreDuplicateSubscriptionError:
                case SessionProperties.PROPERTY.TcpNoDelay:
                case SessionProperties.PROPERTY.ClientMode:
                case SessionProperties.PROPERTY.BlockWhileConnecting:
                case SessionProperties.PROPERTY.GenerateReceiveTimestamps:
                case SessionProperties.PROPERTY.GenerateSendTimestamps:
                case SessionProperties.PROPERTY.IncludeSenderId:
                case SessionProperties.PROPERTY.GenerateSequenceNumber:
                case SessionProperties.PROPERTY.ReapplySubscriptions:
                case SessionProperties.PROPERTY.TopicDispatch:
                case SessionProperties.PROPERTY.CalculateMessageExpiration:
                case SessionProperties.PROPERTY.NoLocal:
                case SessionProperties.PROPERTY.SSLValidateCertificate:
                case SessionProperties.PROPERTY.SSLValidateCertificateDate:
                case SessionProperties.PROPERTY.SSLConnectionDowngradeTo:
                    // SdkStringToBool calls Equals on the value, so these properties need a
                    // non-null string.
                    return SdkStringToBool(value);

                // C# Enums
                case SessionProperties.PROPERTY.AckEventMode:
                    // The out value is nullable. Boxing a nullable that holds a value boxes the
                    // enum itself, so callers receive an AckMode object, not a nullable wrapper.
                    SessionProperties.AckMode? aeValue;
                    // A string the marshaller cannot map returns null instead of a default enum
                    // value.
                    if (!CustomMarshaller.ToCSCSMPEnum(value, out aeValue))
                        return null;

                    return aeValue;

                case SessionProperties.PROPERTY.AuthenticationScheme:
                    // Uses the same parse-or-null pattern as the acknowledgement mode above,
                    // applied to the authentication scheme enum.
                    AuthenticationSchemes? asValue;
                    if (!CustomMarshaller.ToCSCSMPEnum(value, out asValue))
                        return null;

                    return asValue;

                case SessionProperties.PROPERTY.GdReconnectFailAction:
                    // Uses the same parse-or-null pattern, applied to the reconnect-failure action
                    // enum.
                    SessionProperties.GuaranteedDeliveryReconnectFailAction? gdValue;
                    if (!CustomMarshaller.ToCSCSMPEnum(value, out gdValue))
                        return null;

                    return gdValue;

                // All others just return null in string
                default:
                    // A property that exists in the enum but sits in none of the groups above ends
                    // up here and reads as null.
                    return null;
            }
        }

        /// <summary>
        /// Flow-side counterpart of SessionPropertyToObject. It checks the property against each
        /// known key in turn and converts the native string to an int, bool, string or enum for the
        /// first key that matches. Keys that match nothing return null. A null value is logged at
        /// Info level and returns null before any conversion runs, so Convert.ToInt32 and
        /// SdkStringToBool below never receive null.
        /// </summary>
        static internal object FlowInternalPropertyToObject(FlowProperties.CSDKPROPERTY property, string value)
        {
            if (value == null)
            {
                logger.Info(string.Format("In FlowInternalPropertyToObject, for property {0} value is null", property));
                return null;
            }

            // Integer keys use Convert.ToInt32: "20" gives 20, while a non-numeric string throws
            // FormatException out of this method.
            if (property == FlowProperties.CSDKPROPERTY.FLOW_ACK_THRESHOLD) return Convert.ToInt32(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_ACK_TIMER_MS) return Convert.ToInt32(value);

            // Boolean keys are true only for the exact string "1", following SdkStringToBool.
            if (property == FlowProperties.CSDKPROPERTY.FLOW_AUTOACK) return SdkStringToBool(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_ACTIVE_FLOW_IND) return SdkStringToBool(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_BIND_ENTITY_DURABLE) return SdkStringToBool(value);

            // Enum-valued keys leave the parsing to Utilities.ToEnum, which decides how an unknown
            // string is treated.
            if (property == FlowProperties.CSDKPROPERTY.FLOW_BIND_ENTITY_ID) 
                return Utilities.ToEnum<FlowProperties.BIND_ENTITY>(value);

            // Name, topic and selector keys return the native string unchanged.
            if (property == FlowProperties.CSDKPROPERTY.FLOW_BIND_NAME) return value;

            if (property == FlowProperties.CSDKPROPERTY.FLOW_BIND_TIMEOUT_MS) return Convert.ToInt32(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_MAX_BIND_TRIES) return Convert.ToInt32(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_TOPIC) return value;

            if (property == FlowProperties.CSDKPROPERTY.FLOW_WINDOWSIZE) return Convert.ToInt32(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_START_STATE) return SdkStringToBool(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_SELECTOR) return value;

            if (property == FlowProperties.CSDKPROPERTY.FLOW_ACKMODE)
                return Utilities.ToEnum<MessageAckMode>(value);

            // Permissions are held natively as strings. The value is looked up in
            // EndpointPermissionToCSDKValues, and its position in that array becomes the enum's
            // numeric value. For example, a value that matches the element at index 2 converts to
            // whichever EndpointPermission member has the numeric value 2. The lookup table and
            // the enum must therefore list permissions in the same order.
            if (property == FlowProperties.CSDKPROPERTY.ENDPOINT_PERMISSION)
            {
                if (value == null)
                {
                    return null;
                }
                
                // Array.IndexOf compares strings by equality, so the match is exact and
                // case-sensitive. When nothing matches, it returns -1 and the method returns null.
                int index = Array.IndexOf(EndpointProperties.EndpointPermissionToCSDKValues, value);
                if (index != -1)
                {
                    EndpointProperties.EndpointPermission permission = Utilities.ToEnum<EndpointProperties.EndpointPermission>(index);
                    // Covers a table that is longer than the enum: an index with no matching enum
                    // member is logged and returns null instead of an undefined enum value.
                    if (!Enum.IsDefined(typeof(EndpointProperties.EndpointPermission), permission))
                    {
                        if (logger.IsErrorEnabled)
                        {
                            logger.Error("Failed to convert to EndpointProperties.EndpointPermission " + value);
                        }
                        return null;
                    }
                    return permission;
                }
                return null;
            }

            if (property == FlowProperties.CSDKPROPERTY.ENDPOINT_ACCESSTYPE)
                return Utilities.ToEnum<EndpointProperties.EndpointAccessType>(value);

            // Both size keys are parsed as Int32, so a value above 2147483647 throws
            // OverflowException.
            if (property == FlowProperties.CSDKPROPERTY.ENDPOINT_QUOTA_MB || 
                property == FlowProperties.CSDKPROPERTY.ENDPOINT_MAXMSG_SIZE) 
                return Convert.ToInt32(value);

            if (property == FlowProperties.CSDKPROPERTY.FLOW_NO_LOCAL) return SdkStringToBool(value);

            // Any key not handled above, including keys added to the enum later, returns null.
            return null;
        }

        /// <summary>
        /// Creates a native flow on an existing session. The wrapper takes the session first, but
        /// the native call takes the property array first, so keep that reordering when editing.
        /// The new handle is returned in opaqueFlow. funcInfo goes by ref and funcInfoSize goes
        /// through unchanged. A failure code is returned as is; only a managed exception is
        /// converted into FatalErrorException.
        /// </summary>
        static internal ReturnCode MFlowCreate(IntPtr opaqueSession, IntPtr[] props, out IntPtr opaqueFlow, ref Interop.Flow_CreateFuncInfoV2 funcInfo, uint funcInfoSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowCreate(props, opaqueSession, out opaqueFlow, ref funcInfo, funcInfoSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the start request for the flow handle. A non-OK result comes back as a return
        /// code, not as an exception, so callers must check it.
        /// </summary>
        static internal ReturnCode MFlowStart(IntPtr opaqueFlow)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowStart(opaqueFlow);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the stop request for the flow handle; the result is reported only through the
        /// return code.
        /// </summary>
        static internal ReturnCode MFlowStop(IntPtr opaqueFlow)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowStop(opaqueFlow);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Takes the handle by ref so the native call can write back to the caller's variable.
        /// Callers must pass the variable that actually holds the handle, not a copy, for any such
        /// write to reach them.
        /// </summary>
        static internal ReturnCode MFlowDestroy(ref IntPtr opaqueFlow)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowDestroy(ref opaqueFlow);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The message id is cast from long to ulong. In an unchecked context a negative id such as
        /// -1 reaches native code as 18446744073709551615, so ids should be non-negative.
        /// </summary>
        static internal ReturnCode MFlowSendMessageAck(IntPtr opaqueFlow, long msgId)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowSendAck(opaqueFlow, (ulong)msgId);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Allocates one ulong slot per member of Stats_Rx, passes the array and its length to
        /// native code to fill, and returns it through stats. The size is read from the enum at run
        /// time, so adding a member to Stats_Rx also enlarges the array.
        /// </summary>
        static internal ReturnCode MFlowGetRxStats(IntPtr opaqueFlow, out ulong[] stats)
        {
            try
            {
                ulong[] _stats = new ulong[Enum.GetValues(typeof(Stats_Rx)).Length];
                // stats is assigned before the native call so that it points to the same array
                // that native code fills.
                stats = _stats;
                ReturnCode rc = BrarariaNativeAPI.FlowGetRxStats(opaqueFlow, _stats, (uint)_stats.Length);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the timeout to native code unchanged; its units and any special values are
        /// defined by the native call. msg_p receives a native message handle, which the MMessage*
        /// wrappers take.
        /// </summary>
        static internal ReturnCode MFlowReceiveMsg(IntPtr opaqueFlow, out IntPtr msg_p, int timeout)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowReceiveMsg(opaqueFlow, out msg_p, timeout);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the request to reset the flow's counters; the result is reported only through
        /// the return code.
        /// </summary>
        static internal ReturnCode MFlowClearStats(IntPtr opaqueFlow)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.FlowClearStats(opaqueFlow);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Reads a flow property as a string. The property name is copied into unmanaged UTF-8
        /// memory and a 1024-byte buffer is allocated for the answer. The native call writes into
        /// that buffer with that capacity, and the text is then decoded from UTF-8. The decode runs
        /// before anyone looks at the return code, so callers should use propertyValue only when
        /// the code is OK.
        /// </summary>
        static internal ReturnCode MFlowGetProperty(IntPtr opaqueFlow, string propertyName, out string propertyValue)
        {
            // Both pointers start at zero so the finally block can tell which allocations happened
            // if a step throws partway through.
            IntPtr propertyNameNative = IntPtr.Zero;
            IntPtr valueNative = IntPtr.Zero;

            try
            {
                int propertyNameSize = 0;
                propertyNameNative = Utilities.StringToHGlobalUTF8(propertyName, out propertyNameSize);
                valueNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
                ReturnCode rc = BrarariaNativeAPI.FlowGetProperty(opaqueFlow, propertyNameNative, valueNative, (uint)MAX_STRING_SIZE);
                propertyValue = Utilities.PtrToStringUTF8(valueNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                // Both buffers are freed on every path, including while the FatalErrorException is
                // propagating. The decoded value is a managed string, so freeing valueNative does
                // not affect propertyValue.
                if (propertyNameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(propertyNameNative);
                }
                
                if (valueNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(valueNative);
                }                
            }
        }

        /// <summary>
        /// The topic string pointer and the correlation tag pointer come from the caller and must
        /// remain valid until the call returns; this wrapper allocates and frees nothing.
        /// funcInfo_p goes by ref, so native code works on the caller's struct itself.
        /// </summary>
        static internal ReturnCode MFlowTopicUnsubscribeWithDispatch(IntPtr opaqueFlow, uint flags,
                IntPtr topicSubscriptionStr_p, ref Flow_rxMsgDispatchFuncInfo funcInfo_p,
                IntPtr correlationTag_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.FlowTopicUnsubscribeWithDispatch(opaqueFlow, flags,
                        topicSubscriptionStr_p, ref funcInfo_p, correlationTag_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Counterpart of the unsubscribe wrapper above. It reaches the native subscribe entry
        /// point with the same argument order and the same ownership of pointers.
        /// </summary>
        static internal ReturnCode MFlowTopicSubscribeWithDispatch(IntPtr opaqueFlow, uint flags,
                 IntPtr topicSubscriptionStr_p, ref Flow_rxMsgDispatchFuncInfo funcInfo_p,
                 IntPtr correlationTag_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.FlowTopicSubscribeWithDispatch(opaqueFlow, flags,
                        topicSubscriptionStr_p, ref funcInfo_p, correlationTag_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The callback parameter is declared by ref but is passed to native code by value, so
        /// native code receives the current value and cannot replace the caller's variable.
        /// </summary>
        static internal ReturnCode MFlowRegisterForDispatchTargetDestroy(IntPtr opaqueFlow,
                ref FlowTopicDispatchDestroyCallback callback_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.FlowRegisterForTopicDispatchDestroy(opaqueFlow,
                        callback_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Copies the topic into unmanaged UTF-8 memory, asks native code to validate it for the
        /// session, and frees the copy in finally. The result is reported only through the return
        /// code.
        /// </summary>
        static internal ReturnCode MSessionValidateTopic(IntPtr opaqueSession,
                string topicToValidate) {
            IntPtr topicToValidateNative = IntPtr.Zero;

            try {
                topicToValidateNative = Utilities.StringToHGlobalUTF8(topicToValidate);
                ReturnCode rc =
                        BrarariaNativeAPI.SessionValidateTopic(opaqueSession,
                                topicToValidateNative);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
            finally {
                if (topicToValidateNative != IntPtr.Zero) {
                    Marshal.FreeHGlobal(topicToValidateNative);
                }
            }
        }

        /// <summary>
        /// Uses the same buffer scheme as MFlowGetProperty, applied to a session handle: a
        /// 1024-byte buffer for the value, decoded before the return code is checked, with both
        /// buffers freed in finally.
        /// </summary>
        static internal ReturnCode MSessionGetProperty(IntPtr opaqueSession, string propertyName, out string propertyValue) {
            IntPtr propertyNameNative = IntPtr.Zero;
            IntPtr valueNative = IntPtr.Zero;

            try
            {
                int propertyNameSize = 0;
                propertyNameNative = Utilities.StringToHGlobalUTF8(propertyName, out propertyNameSize);
                valueNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
                ReturnCode rc = BrarariaNativeAPI.SessionGetProperty(opaqueSession, propertyNameNative, valueNative, (uint)MAX_STRING_SIZE);
                propertyValue = Utilities.PtrToStringUTF8(valueNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (propertyNameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(propertyNameNative);
                }

                if (valueNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(valueNative);
                }
            }
        }
      
        /// <summary>
        /// Takes the handle by ref so the native destroy call can write back to the caller's
        /// variable.
        /// </summary>
        static internal ReturnCode MSessionDestroy(ref IntPtr opaqueSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionDestroy(ref opaqueSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Calls the same native ModifyProperties function as MSessionModifyProperty. The property
        /// array alone decides what changes, so at this layer the two wrappers behave identically.
        /// </summary>
        static internal ReturnCode MSessionSetClientDescription(IntPtr opaqueSession, IntPtr[] props)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.ModifyProperties(opaqueSession, props);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// props is a native property array that the caller builds; this wrapper neither reads nor
        /// frees it.
        /// </summary>
        static internal ReturnCode MSessionModifyProperty(IntPtr opaqueSession, IntPtr[] props) {
            try {
                ReturnCode rc = BrarariaNativeAPI.ModifyProperties(opaqueSession, props);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// flags is converted from int to UInt32, so a negative value reaches native code as its
        /// two's-complement bit pattern; for example, -1 arrives as 0xFFFFFFFF.
        /// </summary>
        static internal ReturnCode MSessionModifyClientInfo(IntPtr opaqueSession, IntPtr[] props, int flags, IntPtr correlationTag_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.ModifyClientInfo(opaqueSession, props, (UInt32)flags, correlationTag_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The argument order differs again: the wrapper takes the context first, while the native
        /// call takes the property array first. opaqueSession receives the new session handle,
        /// which is the handle the other MSession* wrappers take.
        /// </summary>
        static internal ReturnCode MSessionCreate(IntPtr opaqueContext, IntPtr[] props, out IntPtr opaqueSession, ref Session_CreateFuncInfoV2 funcInfo, uint funcInfoSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionCreate(props, opaqueContext, out opaqueSession, ref funcInfo, funcInfoSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Session-level version of the flow dispatch subscribe. The topic and correlation tag are
        /// caller-owned pointers, and funcInfo_p is passed by ref.
        /// </summary>
        static internal ReturnCode MSessionTopicSubscribeWithDispatch(IntPtr opaqueSession, uint flags,
                IntPtr topicSubscriptionStr_p, ref Session_rxMsgDispatchFuncInfo funcInfo_p,
                IntPtr correlationTag_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.SessionTopicSubscribeWithDispatch(opaqueSession,
                        flags, topicSubscriptionStr_p, ref funcInfo_p, correlationTag_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Session-level counterpart of the dispatch subscribe above, using the same parameters in
        /// the same order.
        /// </summary>
        static internal ReturnCode MSessionTopicUnsubscribeWithDispatch(IntPtr opaqueSession, uint flags,
                IntPtr topicSubscriptionStr_p, ref Session_rxMsgDispatchFuncInfo funcInfo_p,
                IntPtr correlationTag_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.SessionTopicUnsubscribeWithDispatch(opaqueSession,
                        flags, topicSubscriptionStr_p, ref funcInfo_p, correlationTag_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Like the flow version, receives the callback by ref but passes it to native code by
        /// value.
        /// </summary>
        static internal ReturnCode MSessionRegisterForDispatchTargetDestroy(IntPtr opaqueSession, 
                ref SessionTopicDispatchDestroyCallback callback_p) {
            try {
                ReturnCode rc = BrarariaNativeAPI.SessionRegisterForTopicDispatchDestroy(opaqueSession, callback_p);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Adds a topic subscription to the endpoint described by props. The wrapper's parameter
        /// order already matches the native call, properties first and session second.
        /// </summary>
        static internal ReturnCode MSessionEndpointSubscribe(IntPtr[] props, IntPtr opaqueSession, uint flags, IntPtr topicSubscriptionStr_p, IntPtr correlationTag_p)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionTopicSubscribeToEndpoint(props, opaqueSession,  flags,  topicSubscriptionStr_p,  correlationTag_p);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Removes a topic subscription from an endpoint. Ownership of the pointers and the
        /// parameter order are the same as in MSessionEndpointSubscribe.
        /// </summary>
        static internal ReturnCode MSessionEndpointUnsubscribe(IntPtr[] props, IntPtr opaqueSession, uint flags, IntPtr topicSubscriptionStr_p, IntPtr correlationTag_p)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionTopicUnsubscribeFromEndpoint(props, opaqueSession, flags, topicSubscriptionStr_p, correlationTag_p);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the connect request for the session handle. Failures come back as a return
        /// code; only managed exceptions are converted.
        /// </summary>
        static internal ReturnCode MSessionConnect(IntPtr opaqueSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionConnect(opaqueSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the disconnect request; like connect, failures are reported through the return
        /// code.
        /// </summary>
        static internal ReturnCode MSessionDisconnect(IntPtr opaqueSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionDisconnect(opaqueSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Sends one message through the native V2 send function; the result is reported only
        /// through the return code.
        /// </summary>
        static internal ReturnCode MSessionSend(IntPtr opaqueSession, IntPtr opaqueMessage)
        {            
                try
                {
                    ReturnCode rc = BrarariaNativeAPI.SessionSendV2(opaqueSession, opaqueMessage);
                    return rc;
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }           
        }

        /// <summary>
        /// length is passed separately from the array and cast to uint, so a negative length
        /// becomes a very large count. Keep it between 0 and msgsOpaqueReferences.Length.
        /// messagesSent is passed by ref to the native call.
        /// </summary>
        static internal ReturnCode MSessionSendMultiple(IntPtr opaqueSession, IntPtr[] msgsOpaqueReferences, int length, ref uint messagesSent)
        {
            try {
                ReturnCode rc = BrarariaNativeAPI.SessionSendV2Multiple(opaqueSession, msgsOpaqueReferences, (uint)length, ref messagesSent);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }           
        }

        /// <summary>
        /// opaqueReplyMessage is an out handle that native code fills. timeoutInMsecs is passed
        /// through as an unsigned value without any check here.
        /// </summary>
        static internal ReturnCode MSessionSendRequest(IntPtr opaqueSession, IntPtr opaqueMessage, out IntPtr opaqueReplyMessage, uint timeoutInMsecs)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionSendRequest(opaqueSession, opaqueMessage, out opaqueReplyMessage, timeoutInMsecs);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Takes the received message handle and the reply message handle as two separate
        /// arguments, in that order, and forwards both unchanged.
        /// </summary>
        static internal ReturnCode MSessionSendReply(IntPtr opaqueSession,IntPtr opaqueMessage,IntPtr opaqueReplyMessage)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionSendReply(opaqueSession, opaqueMessage, opaqueReplyMessage);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// isFilter is passed as an int and consumerId as a uint, both unchanged. namespaces is an
        /// array of native pointers that the caller prepares and keeps.
        /// </summary>
        static internal ReturnCode MSessionXpeSubscribe(IntPtr opaqueSession,
                                                        IntPtr xmlSubscription,
                                                        IntPtr[] namespaces,
                                                        int isFilter,
                                                        uint consumerId) {
            try {
                ReturnCode rc = BrarariaNativeAPI.XmlSubscribe(opaqueSession, xmlSubscription, namespaces, isFilter, consumerId);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Removal counterpart of MSessionXpeSubscribe, with the same parameters and ownership.
        /// </summary>
        static internal ReturnCode MSessionXpeUnSubscribe(IntPtr opaqueSession, IntPtr xmlSubscription, IntPtr[] namespaces, int isFilter, uint consumerId)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.XmlUnSubscribe(opaqueSession, xmlSubscription, namespaces, isFilter, consumerId);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Chooses the native entry point by flags. A value of 0 calls the two-argument
        /// TopicSubscribe; any other value, for example 1, calls TopicSubscribeExt with flags
        /// placed before the topic.
        /// </summary>
        static internal ReturnCode MSessionTopicSubscribe(IntPtr opaqueSession, IntPtr topic, int flags) {
            try {
                // K11197: avoid sending a "flags" value when no flags are needed
                if (flags == 0) {
                    return BrarariaNativeAPI.TopicSubscribe(opaqueSession, topic);
                }
                else {
                    return BrarariaNativeAPI.TopicSubscribeExt(opaqueSession, flags, topic);
                }
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Uses the same 0-versus-nonzero choice as MSessionTopicSubscribe, between
        /// TopicUnSubscribe and TopicUnSubscribeExt.
        /// </summary>
        static internal ReturnCode MSessionTopicUnSubscribe(IntPtr opaqueSession, IntPtr topic, int flags) {
            try {
                // K11197: avoid sending a "flags" value when no flags are needed
                if (flags == 0) {
                    return BrarariaNativeAPI.TopicUnSubscribe(opaqueSession, topic);
                }
                else {
                    return BrarariaNativeAPI.TopicUnSubscribeExt(opaqueSession, flags, topic);
                }
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the request to start AD publishing on the session; the result is reported only
        /// through the return code.
        /// </summary>
        static internal ReturnCode MSessionStartAssuredPublishing(IntPtr opaqueSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionStartADPublishing(opaqueSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The array length is CustomMarshaller.RX_STATS_NUM, not an enum count, and that length is
        /// passed to native code as the capacity. The session and flow receive arrays can therefore
        /// differ in size.
        /// </summary>
        static internal ReturnCode MSessionGetRxStats(IntPtr opaqueSession, out ulong[] stats)
        {
            try
            {
                ulong[] _stats = new ulong[CustomMarshaller.RX_STATS_NUM];
                stats = _stats;
                ReturnCode rc = BrarariaNativeAPI.SessionGetRxStats(opaqueSession, _stats, (uint)_stats.Length);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Transmit counterpart of MSessionGetRxStats, sized by CustomMarshaller.TX_STATS_NUM. The
        /// array is assigned to stats before native code fills it.
        /// </summary>
        static internal ReturnCode MSessionGetTxStats(IntPtr opaqueSession, out ulong[] stats)
        {
            try
            {
                ulong[] _stats = new ulong[CustomMarshaller.TX_STATS_NUM];
                stats = _stats;
                ReturnCode rc = BrarariaNativeAPI.SessionGetTxStats(opaqueSession, _stats, (uint)_stats.Length);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the request to clear the session's counters.
        /// </summary>
        static internal ReturnCode MSessionClearStats(IntPtr opaqueSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionClearStats(opaqueSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// dteName is an unmanaged string that the caller has already prepared and frees. The
        /// correlation tag here is a plain uint, unlike the pointer-sized tags in the subscribe
        /// wrappers.
        /// </summary>
        static internal ReturnCode MSessionDTEUnsubscribe(IntPtr opaqueSession, IntPtr dteName, uint correlationTag)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionDTEUnsubscribe(opaqueSession, dteName, correlationTag);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Builds the native capability key from the enum member's name. The six peer-information
        /// members get the prefix SESSION_, so PEER_PLATFORM becomes SESSION_PEER_PLATFORM. Every
        /// other member gets SESSION_CAPABILITY_, so a member named X becomes SESSION_CAPABILITY_X.
        /// Renaming an enum member therefore changes the key sent to native code.
        /// </summary>
        static internal string Helper_GetCapabilityString(CapabilityType capabilityType)
        {
            switch(capabilityType)
            {
                case CapabilityType.PEER_SOFTWARE_VERSION:
                case CapabilityType.PEER_SOFTWARE_DATE:
                case CapabilityType.PEER_PLATFORM:
                case CapabilityType.PEER_PORT_SPEED:
                case CapabilityType.PEER_PORT_TYPE:
                case CapabilityType.PEER_ROUTER_NAME:
                    return "SESSION_" + capabilityType.ToString();                
                default:
                    return "SESSION_CAPABILITY_" + capabilityType.ToString();               
            }            
        }

        /// <summary>
        /// Returns the native answer as a bool rather than a ReturnCode. The key from
        /// Helper_GetCapabilityString is copied into UTF-8 for the call and freed in finally.
        /// </summary>
        static internal bool MSessionIsCapable(IntPtr opaqueSession, CapabilityType capabilityType)
        {           
            IntPtr capability = IntPtr.Zero;
            try
            {
                capability = Utilities.StringToHGlobalUTF8(Helper_GetCapabilityString(capabilityType));               
                bool rc = BrarariaNativeAPI.SessionIsCapable(opaqueSession, capability);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex); 
            }
            finally
            {
                if (capability != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(capability);
                }
            }
        }

        /// <summary>
        /// Reads a capability's value into a native field structure whose capacity is the
        /// marshalled size of SDTField_Struct. On OK, that struct is wrapped first in SDTFieldImpl
        /// and then in CapabilityImpl together with the capability type. For any other code,
        /// capability is null.
        /// </summary>
        static internal ReturnCode MSessionGetCapability(IntPtr opaqueSession, CapabilityType capabilityType, out Messaging.ICapability capability)
        {
            IntPtr capabilityNative = IntPtr.Zero;
            Interop.SDTField_Struct valueNative = new Interop.SDTField_Struct();

            try
            {
                capabilityNative = Utilities.StringToHGlobalUTF8(Helper_GetCapabilityString(capabilityType));

                ReturnCode rc = BrarariaNativeAPI.SessionGetCapability(opaqueSession, capabilityNative, ref valueNative, (uint)Marshal.SizeOf(typeof(Interop.SDTField_Struct)));
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    ISDTField field = new SDTFieldImpl(valueNative);
                    capability = new CapabilityImpl(capabilityType, field);
                }
                else
                {
                    capability = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (capabilityNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(capabilityNative);
                }                
            }
        }

        /// <summary>
        /// Allocates the 1024-byte result buffer, lets native code write the generated name into
        /// it, decodes it as UTF-8 and frees the buffer in finally. The decode happens before the
        /// code is checked, so use tempQueueName only when the code is OK.
        /// </summary>
        static internal ReturnCode MSessionCreateTemporaryQueueName(IntPtr opaqueSession, out String tempQueueName) {
            IntPtr tempQueueNameNative = IntPtr.Zero;
            try {
                tempQueueNameNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
                ReturnCode rc = BrarariaNativeAPI.SessionCreateTemporaryQueueName(opaqueSession, tempQueueNameNative, (uint)MAX_STRING_SIZE);
                tempQueueName = Utilities.PtrToStringUTF8(tempQueueNameNative);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
            finally {
                if (tempQueueNameNative != IntPtr.Zero) {
                    Marshal.FreeHGlobal(tempQueueNameNative);
                }
            }
        }

        /// <summary>
        /// Overload that also takes a name. A non-null name is copied into unmanaged UTF-8 and
        /// freed in finally. The result buffer is handled the same way as in the overload above.
        /// </summary>
        static internal ReturnCode MSessionCreateTemporaryQueueName(IntPtr opaqueSession, string name, out String tempQueueName)
        {
            IntPtr tempQueueNameNative = IntPtr.Zero;
            IntPtr nameNative = IntPtr.Zero;

            try
            {
                if (name != null)
                {
                    nameNative = Utilities.StringToHGlobalUTF8(name);
                }
                    
                tempQueueNameNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
                ReturnCode rc = BrarariaNativeAPI.SessionCreateTemporaryQueueName(opaqueSession, tempQueueNameNative, (uint)MAX_STRING_SIZE);
                tempQueueName = Utilities.PtrToStringUTF8(tempQueueNameNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (tempQueueNameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(tempQueueNameNative);
                }   
                
                if (nameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nameNative);
                }                
            }
        }

        /// <summary>
        /// Same buffer scheme as the temporary queue name: 1024 bytes, decoded as UTF-8 before the
        /// code is checked, and freed in finally.
        /// </summary>
        static internal ReturnCode MSessionCreateTemporaryTopicName(IntPtr opaqueSession, out String tempTopicName)
        {
            IntPtr tempTopicNameNative = IntPtr.Zero;
            try
            {
                tempTopicNameNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
                ReturnCode rc = BrarariaNativeAPI.SessionCreateTemporaryTopicName(opaqueSession, tempTopicNameNative, (uint)MAX_STRING_SIZE);
                tempTopicName = Utilities.PtrToStringUTF8(tempTopicNameNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if(tempTopicNameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(tempTopicNameNative);
                }                
            }
        }        

        /// <summary>
        /// flags is converted from int to uint. The last two native arguments are fixed by this
        /// wrapper to a zero pointer and 0, so callers cannot set them.
        /// </summary>
        static internal ReturnCode MSessionProvisionEndpoint(IntPtr opaqueSession, IntPtr[] props, int flags, IntPtr correlationPtr)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionProvision(props, opaqueSession, (uint)flags, correlationPtr, IntPtr.Zero, 0);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
      
        /// <summary>
        /// Counterpart of MSessionProvisionEndpoint, with the same props-first native order and the
        /// same int-to-uint flags conversion.
        /// </summary>
        static internal ReturnCode MSessionDeprovisionEndpoint(IntPtr opaqueSession, IntPtr[] props, int flags, IntPtr correlationPtr)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionDeprovision(props, opaqueSession, (uint)flags, correlationPtr);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Creates a transacted session on an existing session. The last native argument is always
        /// a zero pointer here, and the new handle is returned in opaqueTransactedSession for the
        /// MTransactedSession* wrappers.
        /// </summary>
        static internal ReturnCode MSessionCreateTransactedSession(IntPtr opaqueSession, IntPtr[] props, out IntPtr opaqueTransactedSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SessionCreateTransactedSession(props, opaqueSession, out opaqueTransactedSession, IntPtr.Zero);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        static internal ReturnCode MTransactedSessionDestroy(ref IntPtr opaqueTransactedSession)
        {
            return BrarariaNativeAPI.TransactedSessionDestroy(ref opaqueTransactedSession);
        }

        /// <summary>
        /// Sends one message within the transaction. The result is reported only through the return
        /// code.
        /// </summary>
        static internal ReturnCode MTransactedSessionSend(IntPtr opaqueTransactedSession, IntPtr opaqueMsg)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.TransactedSessionSend(opaqueTransactedSession, opaqueMsg);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The commit outcome is reported only through the return code; a failed commit does not
        /// throw here.
        /// </summary>
        static internal ReturnCode MTransactedSessionCommit(IntPtr opaqueTransactedSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.TransactedSessionCommit(opaqueTransactedSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The rollback outcome is likewise reported only through the return code.
        /// </summary>
        static internal ReturnCode MTransactedSessionRollback(IntPtr opaqueTransactedSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.TransactedSessionRollback(opaqueTransactedSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same shape as MFlowCreate, but applied to a transacted session handle. The property
        /// array again moves to the front for the native call.
        /// </summary>
        static internal ReturnCode MTransactedSessionCreateFlow(IntPtr opaqueSession, IntPtr[] props, out IntPtr opaqueFlow, ref Flow_CreateFuncInfoV2 funcInfo, uint funcInfoSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.TransactedSessionCreateFlow(props,  opaqueSession, out opaqueFlow, ref funcInfo, funcInfoSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Reads the transacted session's name through a 1024-byte buffer that is decoded before
        /// the code is checked and freed in finally.
        /// </summary>
        static internal ReturnCode MTransactedSessionGetSessionName(IntPtr opaqueTransactedSession, out String name)
        {
            IntPtr nameNative = IntPtr.Zero;
            try
            {
                nameNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
                ReturnCode rc = BrarariaNativeAPI.TransactedSessionGetSessionName(opaqueTransactedSession, nameNative, (uint)MAX_STRING_SIZE);
                name = Utilities.PtrToStringUTF8(nameNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nameNative);
                }                
            }
        }

        /// <summary>
        /// Needs the concrete ContextImpl to reach its unmanaged handle. A null context, or any
        /// other IContext implementation, fails the "as" cast and throws
        /// ArgumentOutOfRangeException before the try block, so that exception is not wrapped. The
        /// duration is cast from long to uint, so pass a value between 0 and 4294967295 ms. timerId
        /// is passed by ref to the native call.
        /// </summary>
        static internal ReturnCode MContextStartTimer(IContext context, TimerMode timerMode, long durationInMsecs, Context_Timer_Callback sdkTimerCallback, IntPtr userP, ref uint timerId)
        {
            ContextImpl cxt = context as ContextImpl;
            if (cxt == null) throw new ArgumentOutOfRangeException("Expecting a non-null IContext");

            try
            {
                ReturnCode rc = BrarariaNativeAPI.ContextStartTimer(cxt.GetUnmanagedHandle(), timerMode, (uint)durationInMsecs, sdkTimerCallback, userP, ref timerId);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same ContextImpl requirement and unwrapped ArgumentOutOfRangeException as
        /// MContextStartTimer. timerId goes by ref to the native stop call.
        /// </summary>
        static internal ReturnCode MContextStopTimer(IContext context, ref uint timerId)
        {
            ContextImpl cxt = context as ContextImpl;
            if (cxt == null)
                throw new ArgumentOutOfRangeException("Expecting a non-null IContext");

            try
            {
                return BrarariaNativeAPI.ContextStopTimer(cxt.GetUnmanagedHandle(), ref timerId);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
                
        /// <summary>
        /// Creates the native context whose handle MSessionCreate later takes as its first
        /// argument.
        /// </summary>
        static internal ReturnCode MContextCreate(IntPtr[] props, out IntPtr opaqueContext, ref ContextCreateFuncInfo funcInfo, uint funcInfoSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.ContextCreate(props, out opaqueContext, ref funcInfo, funcInfoSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Takes the context handle by ref so the native destroy call can write back to the
        /// caller's variable.
        /// </summary>
        static internal ReturnCode MContextDestroy(ref IntPtr opaqueContext)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.ContextDestroy(ref opaqueContext);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the initial native log level and the global property array to native
        /// initialisation, both unchanged.
        /// </summary>
        static internal ReturnCode MTalvoVioInit(SolLogLevel initialSDKLogLevel, IntPtr[] properties)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.ClientInitialize(initialSDKLogLevel, properties);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the library-wide cleanup call and returns its code.
        /// </summary>
        static internal ReturnCode MTalvoVioCleanup()
        {
            try
            {
                return BrarariaNativeAPI.ClientCleanup();
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Registers the log callback together with an opaque user pointer, both passed through
        /// unchanged.
        /// </summary>
        static internal ReturnCode MTalvoVioSetLogCallback(Interop.LogCallbackHandler callback, IntPtr user)
        {
            try
            {
                return BrarariaNativeAPI.LogSetCallback(callback, user);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Always targets SDKLogCategory.Application; this wrapper changes no other log category.
        /// </summary>
        static internal ReturnCode MTalvoVioSetLogLevel(SolLogLevel sdkLogLevel)
        {
            try
            {
                return BrarariaNativeAPI.LogSetFilterLevel(SDKLogCategory.Application, sdkLogLevel);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Copies the structure behind the native last-error pointer into a managed
        /// SDKErrorInfoStruct. It then builds an SDKErrorInfo from the subcode, the response code
        /// cast to int, and the error text. Unlike most wrappers, an exception here is logged and
        /// produces a null result instead of FatalErrorException, so callers must handle null.
        /// </summary>
        static internal SDKErrorInfo MGetLastError()
        {
            try
            {
                SDKErrorInfoStruct s = (SDKErrorInfoStruct)Marshal.PtrToStructure(BrarariaNativeAPI.GetLastError(), SDKErrorInfoStructType);
                return new SDKErrorInfo(s.SubCode, (int)s.ResponseCode, s.ErrorStr);
            }
            catch (Exception ex)
            {
                if(logger.IsErrorEnabled)
                {
                    logger.ErrorException("Failed to get Last error", ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Exceptions are logged and swallowed, so the caller gets no sign that the reset failed.
        /// </summary>
        static internal void MResetLastError()
        {
            try
            {
                BrarariaNativeAPI.ResetLastError();
            }
            catch (Exception ex)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorException("Failed to Reset Last error", ex);
                }                
            }
        }

        /// <summary>
        /// Gets a pointer to the native version structure and copies it into v. The native call's
        /// own result is not checked, so the method returns OK whenever no exception occurs.
        /// </summary>
        static internal ReturnCode GetVersionInfo(ref VersionInfoStruct v)
        {
            IntPtr sdkVersion = IntPtr.Zero;
            try
            {
                BrarariaNativeAPI.GetVersion(ref sdkVersion);
                v = (VersionInfoStruct)Marshal.PtrToStructure(sdkVersion, typeof(VersionInfoStruct));
                return ReturnCode.TALVOVIO_OK;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Allocates a native message. The handle returned in opaqueMessagePtr is the one the
        /// MMessage* wrappers below take.
        /// </summary>
        static internal ReturnCode MMessageAllocate(out IntPtr opaqueMessagePtr)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageAlloc(out opaqueMessagePtr);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }          
        }

        /// <summary>
        /// adMessageId goes by ref; whether native code writes to it is reported through the return
        /// code.
        /// </summary>
        static internal ReturnCode MMessageGetADMessageId(IntPtr opaqueMessagePtr, ref ulong adMessageId)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetADMessageId(opaqueMessagePtr, ref adMessageId);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
      
        /// <summary>
        /// Gets a pointer into the message's binary attachment together with its length. It then
        /// copies that many bytes into a new managed array, so the result remains usable after the
        /// message is freed. The array is sized before the return code is checked. If the call
        /// fails, nothing is copied, and with length still 0 the caller receives an empty array
        /// rather than null.
        /// </summary>
        static internal ReturnCode MMessageGetBinaryPayload(IntPtr opaqueMessagePtr, out byte[] _binaryPayload)
        {
            try
            {                
                IntPtr buffer = IntPtr.Zero;
                uint length = 0;                
                ReturnCode rc = BrarariaNativeAPI.MessageGetBinaryAttachmentPtr(opaqueMessagePtr, out buffer, ref length);

                _binaryPayload = new byte[(int)length];
                if (rc == ReturnCode.TALVOVIO_OK)
                {                                                         
                    Marshal.Copy(buffer, _binaryPayload, 0, (int)length);
                }                
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
      
        /// <summary>
        /// Same copy-out pattern as MMessageGetBinaryPayload, applied to the correlation tag bytes.
        /// </summary>
        static internal ReturnCode MMessageGetCorrelationTag(IntPtr opaqueMessagePtr, out byte[] correlationTags)
        {
            try
            {
                IntPtr buffer = IntPtr.Zero;
                uint length = 0;        
                ReturnCode rc = BrarariaNativeAPI.MessageGetCorrelationTagPtr(opaqueMessagePtr, out buffer, ref length);

                correlationTags = new byte[(int)length];
                if (rc == ReturnCode.TALVOVIO_OK)
                {                                       
                    Marshal.Copy(buffer, correlationTags, 0, (int)length);                    
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Starts from Direct, so the out parameter is set even when the native call fails. On
        /// success the raw number goes through Enum.ToObject, which does not validate it. A number
        /// with no matching MessageDeliveryMode member therefore still comes back as that numeric
        /// enum value.
        /// </summary>
        static internal ReturnCode MMessageGetDeliveryMode(IntPtr opaqueMessagePtr, out MessageDeliveryMode _deliveryMode)
        {
            try
            {
                uint del = 0;
                _deliveryMode = MessageDeliveryMode.Direct;
                ReturnCode rc = BrarariaNativeAPI.MessageGetDeliveryMode(opaqueMessagePtr, ref del);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    _deliveryMode = (MessageDeliveryMode)Enum.ToObject(typeof(MessageDeliveryMode), del);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Sends the enum's numeric value as a uint, so the enum's values must match the ones
        /// native code expects.
        /// </summary>
        static internal ReturnCode MMessageSetDeliveryMode(IntPtr opaqueMessagePtr, MessageDeliveryMode value)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetDeliveryMode(opaqueMessagePtr, (uint)value);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// A null destination removes the reply-to from the message. Any other destination is
        /// converted to a DestinationStruct and passed by ref together with its marshalled size.
        /// </summary>
        static internal ReturnCode MMessageSetReplyTo(IntPtr opaqueMessagePtr, IDestination value)
        {
            ReturnCode returnCode;
            if (value == null)
            {
                try
                {
                    returnCode = BrarariaNativeAPI.MessageDeleteReplyToDestination(opaqueMessagePtr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                try
                {
                    DestinationStruct destStruct = InteropUtilities.CreateStructFromIDestination(value);
                    returnCode = BrarariaNativeAPI.MessageSetReplyToDestination(opaqueMessagePtr, ref destStruct, (UInt32)Marshal.SizeOf(typeof(DestinationStruct)));
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            return returnCode;
        }

        /// <summary>
        /// Has no null branch: the destination always goes through CreateStructFromIDestination,
        /// which decides how a null destination is handled.
        /// </summary>
        static internal ReturnCode MMessageSetDestination(IntPtr opaqueMessagePtr, IDestination value)
        {
            try
            {
                DestinationStruct dest = InteropUtilities.CreateStructFromIDestination(value);
                ReturnCode rc = BrarariaNativeAPI.MessageSetDestination(opaqueMessagePtr, ref dest, (UInt32)Marshal.SizeOf(typeof(DestinationStruct)));
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }      

        /// <summary>
        /// _destination starts as null and is replaced only when the call succeeds and the returned
        /// struct's type is not NullDestination. An OK result carrying a NullDestination struct
        /// therefore still yields null.
        /// </summary>
        static internal ReturnCode MMessageGetReplyTo(IntPtr opaqueMessagePtr, out IDestination _destination)
        {
            _destination = null;
            try
            {
                DestinationStruct destinationStruct = new DestinationStruct();
                ReturnCode rc = BrarariaNativeAPI.MessageGetReplyToDestination(opaqueMessagePtr, ref destinationStruct, (UInt32)Marshal.SizeOf(destinationStruct));
                if (rc == ReturnCode.TALVOVIO_OK && destinationStruct.destType != DestType.NullDestination)
                {
                    _destination = InteropUtilities.CreateIDestinationFromStruct(destinationStruct);
                }               
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Unlike MMessageGetReplyTo, this converts any struct returned with OK, without checking
        /// for NullDestination.
        /// </summary>
        static internal ReturnCode MMessageGetDestination(IntPtr opaqueMessagePtr, out IDestination _destination)
        {
            _destination = null;
            try
            {
                DestinationStruct destinationStruct = new DestinationStruct();
                ReturnCode rc = BrarariaNativeAPI.MessageGetDestination(opaqueMessagePtr, ref destinationStruct, (UInt32)Marshal.SizeOf(destinationStruct));
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    _destination = InteropUtilities.CreateIDestinationFromStruct(destinationStruct);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Returns the native flag directly as a bool, with no ReturnCode.
        /// </summary>
        static internal bool MMessageGetDiscardIndication(IntPtr opaqueMessagePtr)
        {
            try
            {
                return BrarariaNativeAPI.MessageIsDiscardIndication(opaqueMessagePtr);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Starts from Cos1, so the out parameter is set even on failure. As with the delivery
        /// mode, Enum.ToObject does not validate, so an unexpected number still comes back as an
        /// enum value.
        /// </summary>
        static internal ReturnCode MMessageGetUserCos(IntPtr opaqueMessagePtr, out UserCos _userCos)
        {
            try
            {
                uint message_cos = 0;
                _userCos = UserCos.Cos1; //Default
                ReturnCode rc = BrarariaNativeAPI.MessageGetClassOfService(opaqueMessagePtr, ref message_cos);
                if(rc == ReturnCode.TALVOVIO_OK)
                {
                    _userCos = (UserCos)Enum.ToObject(typeof(UserCos), message_cos);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Sends the numeric value of the UserCos member as a uint.
        /// </summary>
        static internal ReturnCode MMessageSetUserCos(IntPtr opaqueMessagePtr, UserCos value)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetClassOfService(opaqueMessagePtr, (uint)value);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same copy-out pattern as MMessageGetBinaryPayload, applied to the user data bytes: the
        /// result is sized before the code is checked and filled only on OK.
        /// </summary>
        static internal ReturnCode MMessageGetUserData(IntPtr opaqueMessagePtr, out byte[] userDataPayload)
        {
            try
            {
                IntPtr buffer = IntPtr.Zero;
                uint length = 0;                
                ReturnCode rc = BrarariaNativeAPI.MessageGetUserDataPtr(opaqueMessagePtr, out buffer, ref length);

                userDataPayload = new byte[(int)length];
                if (rc == ReturnCode.TALVOVIO_OK)
                {               
                    Marshal.Copy(buffer, userDataPayload, 0, (int)length);
                }                                        
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same copy-out pattern applied to the XML content. The managed copy does not depend on
        /// the message after the method returns.
        /// </summary>
        static internal ReturnCode MMessageGetXmlContent(IntPtr opaqueMessagePtr, out byte[] xmlPayload)
        {
            try
            {
                IntPtr buffer = IntPtr.Zero;
                uint length = 0;               
                ReturnCode rc = BrarariaNativeAPI.MessageGetXmlPtr(opaqueMessagePtr, out buffer, ref length);

                xmlPayload = new byte[(int)length];
                if (rc == ReturnCode.TALVOVIO_OK)
                {                  
                    Marshal.Copy(buffer, xmlPayload, 0, (int)length);
                }                
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same copy-out pattern applied to the raw consumer id bytes.
        /// </summary>
        static internal ReturnCode MMessageGetConsumerIdPtr(IntPtr opaqueMessagePtr, out byte[] consumerIdTags)
        {
            try
            {
                IntPtr buffer = IntPtr.Zero;
                uint length = 0;               
                ReturnCode rc = BrarariaNativeAPI.MessageGetConsumerIdPtr(opaqueMessagePtr, out buffer, ref length);

                consumerIdTags = new byte[(int)length];
                if (rc == ReturnCode.TALVOVIO_OK)
                {                    
                    Marshal.Copy(buffer, consumerIdTags, 0, (int)length);                    
                }
                
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// index is cast to uint, so a negative index arrives as a large one. The native uint
        /// result is widened to long, so no value is lost. consumerId is assigned whatever the
        /// code, which is 0 unless native code wrote a value.
        /// </summary>
        static internal ReturnCode MMessageGetConsumerIdAt(IntPtr opaqueMessagePtr, int index, out long consumerId)
        {
            try
            {
                uint value = 0;                
                ReturnCode rc = BrarariaNativeAPI.MessageGetConsumerIAtIndex(opaqueMessagePtr, (uint)index, ref value);
                consumerId = value;
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The count is widened from uint to long and assigned whatever the return code.
        /// </summary>
        static internal ReturnCode MMessageGetConsumerIdCount(IntPtr opaqueMessagePtr, out long consumerIdCount)
        {
            try
            {
                uint value = 0;               
                ReturnCode rc = BrarariaNativeAPI.MessageGetConsumerIdCount(opaqueMessagePtr, ref value);
                consumerIdCount = value;
                return rc;               
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }     
             
        /// <summary>
        /// Pins the array with fixed so the garbage collector cannot move it while native code
        /// reads through the pointer. The pin ends when the fixed block exits, so the pointer is
        /// only guaranteed valid for the duration of this call.
        /// </summary>
        static internal ReturnCode MMessageSetCorrelationTag(IntPtr opaqueMessagePtr, byte[] correlationTagArray)
        {                       
            unsafe {
                fixed (byte* arrMarshal = correlationTagArray) {
                    try {
                        ReturnCode rc = BrarariaNativeAPI.MessageSetCorrelationTag(opaqueMessagePtr, new IntPtr(arrMarshal), (uint)correlationTagArray.Length);
                        return rc;
                    }
                    catch (Exception ex) {
                        throw HandleInteropException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// A null payload is replaced by the shared empty array, so the native call gets a zero
        /// pointer and length 0. Otherwise the pinned array and its length are passed, and that
        /// pointer is valid only for this call.
        /// </summary>
        static internal ReturnCode MMessageSetBinaryPayload(IntPtr opaqueMessagePtr, byte[] binaryPayloadArray)
        {
            if (binaryPayloadArray == null)
            {
                binaryPayloadArray = EMPTY_BYTE_ARRAY;
            }    
                  
            unsafe
            {
               fixed (byte* arrMarshal = binaryPayloadArray)
               {
                   try
                   {
                       ReturnCode rc = BrarariaNativeAPI.MessageSetBinaryAttachment(opaqueMessagePtr, new IntPtr(arrMarshal), (UInt32)binaryPayloadArray.Length);
                       return rc;
                   }
                   catch (Exception ex)
                   {
                       throw HandleInteropException(ex);
                   }
               }
            }
        }

        /// <summary>
        /// Same null-to-empty substitution and pinning as MMessageSetBinaryPayload, applied to the
        /// user data.
        /// </summary>
        static internal ReturnCode MMessageSetUserData(IntPtr opaqueMessagePtr, byte[] userDataArray)
        {
            if (userDataArray == null)
            {
                userDataArray = EMPTY_BYTE_ARRAY;
            }

            unsafe
            {
                fixed (byte* arrMarshal = userDataArray)
                {
                    try
                    {
                        ReturnCode rc = BrarariaNativeAPI.MessageSetUserData(opaqueMessagePtr, new IntPtr(arrMarshal), (UInt32)userDataArray.Length);
                        return rc;
                    }
                    catch (Exception ex)
                    {
                        throw HandleInteropException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Same null-to-empty substitution and pinning, applied to the XML content.
        /// </summary>
        static internal ReturnCode MMessageSetXmlContent(IntPtr opaqueMessagePtr, byte[] xmlContentArray)
        {
            if (xmlContentArray == null)
            {
                xmlContentArray = EMPTY_BYTE_ARRAY;
            }

            unsafe
            {
                fixed (byte* arrMarshal = xmlContentArray)
                {
                    try
                    {
                        ReturnCode rc = BrarariaNativeAPI.MessageSetXml(opaqueMessagePtr, new IntPtr(arrMarshal), (UInt32)xmlContentArray.Length);
                        return rc;
                    }
                    catch (Exception ex)
                    {
                        throw HandleInteropException(ex);
                    }
                }
            }
        }
        
        /// <summary>
        /// Takes the handle by ref so the native free call can write back to the caller's variable.
        /// </summary>
        static internal ReturnCode MMessageFree(ref IntPtr opaqueMessagePtr)
        {            
            try
            {
                 ReturnCode rc = BrarariaNativeAPI.MessageFree(ref opaqueMessagePtr);
                 return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Returns the native redelivered flag directly as a bool.
        /// </summary>
        static internal bool MMessageGetRedelivered(IntPtr opaqueMessagePtr)
        {
            try
            {
                return BrarariaNativeAPI.MessageIsRedelivered(opaqueMessagePtr);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The native call returns a pointer to the id text. It is decoded into a managed string
        /// only on OK; otherwise str stays null. This wrapper allocates nothing for the pointer and
        /// frees nothing.
        /// </summary>
        static internal ReturnCode MMessageGetApplicationMessageId(IntPtr ptr, out string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetApplicationMessageId(ptr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same read pattern as the application message id: decoded only on OK, otherwise null.
        /// </summary>
        static internal ReturnCode MMessageGetCorrelationId(IntPtr ptr, out string str)
        {            
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetCorrelationId(ptr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// A null value deletes the field from the message. Any other value is copied into
        /// unmanaged UTF-8, passed to the native setter and freed in finally, so that copy exists
        /// only for the duration of the call.
        /// </summary>
        static internal ReturnCode MMessageSetApplicationMessageId(IntPtr ptr, string value)
        {
            if (value == null)
            {
                try
                {
                    return BrarariaNativeAPI.MessageDeleteApplicationMessageId(ptr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                IntPtr nativeValue = IntPtr.Zero;
                try
                {
                    int length = 0;
                    nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                    return BrarariaNativeAPI.MessageSetApplicationMessageId(ptr, nativeValue);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Same read pattern: the native pointer is decoded only on OK, and str is null otherwise.
        /// </summary>
        static internal ReturnCode MMessageGetApplicationMessageType(IntPtr ptr, out string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetApplicationMessageType(ptr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same null-means-delete rule as MMessageSetApplicationMessageId, applied to the message
        /// type.
        /// </summary>
        static internal ReturnCode MMessageSetApplicationMessageType(IntPtr ptr, string value)
        {           
            if (value == null)
            {
                try
                {
                    return BrarariaNativeAPI.MessageDeleteApplicationMessageType(ptr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                IntPtr nativeValue = IntPtr.Zero;
                try
                {
                    int length = 0;
                    nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                    return BrarariaNativeAPI.MessageSetApplicationMessageType(ptr, nativeValue);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Same read pattern applied to the sender id.
        /// </summary>
        static internal ReturnCode MMessageGetSenderId(IntPtr ptr, out string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetSenderId(ptr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Unlike the other string getters, this also needs the session handle. The suffix is
        /// decoded only on OK.
        /// </summary>
        static internal ReturnCode MMessageGetDestinationTopicSuffix(IntPtr ptr, IntPtr sessionPtr, out string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetDestinationTopicSuffix(ptr, sessionPtr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// cacheRequestId goes by ref straight to native code with no conversion.
        /// </summary>
        static internal ReturnCode MMessageGetCacheRequestId(IntPtr opaqueMessagePtr, ref long cacheRequestId)
        {           
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetCacheRequestId(opaqueMessagePtr, ref cacheRequestId);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Any non-zero native result counts as true.
        /// </summary>
        static internal bool MMessageGetIsReplyMsg(IntPtr opaqueMessagePtr)
        {
            try
            {
                int rc = BrarariaNativeAPI.MessageIsReply(opaqueMessagePtr);
                return rc != 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the bool straight through to the native setter.
        /// </summary>
        static internal ReturnCode MMessageSetAsReplyMessage(IntPtr opaqueMessagePtr, bool isReplyMsg)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetAsReplyMsg(opaqueMessagePtr, isReplyMsg);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Returns the native cache status enum directly, with no ReturnCode.
        /// </summary>
        static internal MessageCacheStatus MMessageGetCacheStatus(IntPtr opaqueMessagePtr)
        {
            try
            {
                return BrarariaNativeAPI.MessageGetCacheMsgStatus(opaqueMessagePtr);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// sequenceNumber keeps the caller's value unless the call succeeds. The native ulong is
        /// cast to long, so a value above 9223372036854775807 becomes negative.
        /// </summary>
        static internal ReturnCode MMessageGetSequenceNumber(IntPtr opaqueMessagePtr, ref long sequenceNumber)
        {
            try
            {
                ulong seq = 0;
                ReturnCode rc = BrarariaNativeAPI.MessageGetSequenceNumber(opaqueMessagePtr, ref seq);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    sequenceNumber = (long)seq;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same OK-only update and ulong-to-long cast as MMessageGetSequenceNumber, applied to the
        /// topic sequence number.
        /// </summary>
        static internal ReturnCode MMessageGetTopicSequenceNumber(IntPtr opaqueMessagePtr, ref long topicSequenceNumber)
        {
            try
            {
                ulong topicSeq = 0;
                ReturnCode rc = BrarariaNativeAPI.MessageGetTopicSequenceNumber(opaqueMessagePtr, ref topicSeq);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    topicSequenceNumber = (long)topicSeq;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// A null value removes the sequence number. Any other value is cast to ulong, so a
        /// negative number arrives as a large unsigned one.
        /// </summary>
        static internal ReturnCode MMessageSetSequenceNumber(IntPtr opaqueMessagePtr, long? value)
        {
            try
            {
                if (value == null)
                {
                    return BrarariaNativeAPI.MessageDeleteSequenceNumber(opaqueMessagePtr);
                }
                else
                {
                    return BrarariaNativeAPI.MessageSetSequenceNumber(opaqueMessagePtr, (ulong)value);
                }
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The value -1 means remove: it deletes the sender timestamp instead of setting it. Every
        /// other value, other negatives included, is written as given.
        /// </summary>
        static internal ReturnCode MMessageSetSenderTimestamp(IntPtr opaqueMessagePtr, long value)
        {
            try
            {
                if (value == -1)
                {
                    return BrarariaNativeAPI.MessageDeleteSenderTimestamp(opaqueMessagePtr);
                }
                else
                {
                    return BrarariaNativeAPI.MessageSetSenderTimestamp(opaqueMessagePtr, value);
                }
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same null-means-delete rule and UTF-8 copy freed in finally, applied to the sender id.
        /// </summary>
        static internal ReturnCode MMessageSetSenderId(IntPtr opaqueMessagePtr, string value)
        {            
            if (value == null)
            {
                try
                {
                    return BrarariaNativeAPI.MessageDeleteSenderId(opaqueMessagePtr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                IntPtr nativeValue = IntPtr.Zero;
                try
                {
                    int length = 0;
                    nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                    return BrarariaNativeAPI.MessageSetSenderId(opaqueMessagePtr, nativeValue);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Needs the session handle as well as the message. The suffix is copied into UTF-8 for the
        /// call and freed in finally.
        /// </summary>
        static internal ReturnCode MMessageSetReplyToSuffix(IntPtr opaqueMessagePtr, IntPtr opaqueSessionPtr, string value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                int length = 0;
                nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                return BrarariaNativeAPI.MessageSetReplyToSuffix(opaqueMessagePtr, opaqueSessionPtr, nativeValue);
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                Marshal.FreeHGlobal(nativeValue);
            }
        }
        
        /// <summary>
        /// Same null-means-delete rule applied to the correlation id.
        /// </summary>
        static internal ReturnCode MMessageSetCorrelationId(IntPtr opaqueMessagePtr, string value)
        {
            if (value == null)
            {
                try
                {
                    return BrarariaNativeAPI.MessageDeleteCorrelationId(opaqueMessagePtr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                IntPtr nativeValue = IntPtr.Zero;
                try
                {
                    int length = 0;
                    nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                    return BrarariaNativeAPI.MessageSetCorrelationId(opaqueMessagePtr, nativeValue);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// The bool becomes the byte 1 or 0 for the native call.
        /// </summary>
        static internal ReturnCode MMessageSetDeliverToOne(IntPtr opaqueMessagePtr, bool value)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetDeliverToOne(opaqueMessagePtr, (byte)(value ? 1 : 0));
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }       
 
        /// <summary>
        /// Any non-zero native result counts as true.
        /// </summary>
        static internal bool MMessageGetDeliverToOne(IntPtr opaqueMessagePtr)
        {
            try
            {
                int rc = BrarariaNativeAPI.MessageIsDeliverToOne(opaqueMessagePtr);
                return rc != 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// timestamp is updated only on OK; otherwise it keeps the caller's value.
        /// </summary>
        static internal ReturnCode MMessageGetSenderTimestamp(IntPtr opaqueMessagePtr, ref long timestamp)
        {
            try
            {
                long messageTimestamp = 0;
                ReturnCode rc = BrarariaNativeAPI.MessageGetTxTimestamp(opaqueMessagePtr, ref messageTimestamp);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    timestamp = messageTimestamp;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same OK-only update as the sender timestamp, applied to the receive timestamp.
        /// </summary>
        static internal ReturnCode MMessageGetReceiverTimestamp(IntPtr opaqueMessagePtr, ref long timestamp)
        {
            try
            {
                long messageTimestamp = 0;
                ReturnCode rc = BrarariaNativeAPI.MessageGetRxTimestamp(opaqueMessagePtr, ref messageTimestamp);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    timestamp = messageTimestamp;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the reset for the given message handle and returns the native code.
        /// </summary>
        static internal ReturnCode MMessageReset(IntPtr opaqueMessagePtr)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageReset(opaqueMessagePtr);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The caller supplies the unmanaged buffer and its size; this wrapper allocates and frees
        /// nothing.
        /// </summary>
        static internal ReturnCode MMessageDump(IntPtr opaqueMessagePtr, IntPtr unmanagedBufferPtr, uint unmanagedBufferSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageDump(opaqueMessagePtr, unmanagedBufferPtr, unmanagedBufferSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same as MMessageDump, with the dump mode sent as its numeric uint value.
        /// </summary>
        static internal ReturnCode MMessageDumpExt(IntPtr opaqueMessagePtr, IntPtr unmanagedBufferPtr, uint unmanagedBufferSize, MessageDump mode)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageDumpExt(opaqueMessagePtr, unmanagedBufferPtr, unmanagedBufferSize, (uint)mode);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same read pattern: the content type is decoded only on OK, and str is null otherwise.
        /// </summary>
        static internal ReturnCode MMessageGetHttpContentType(IntPtr ptr, out string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetHttpContentType(ptr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same null-means-delete rule applied to the HTTP content type.
        /// </summary>
        static internal ReturnCode MMessageSetHttpContentType(IntPtr opaqueMessagePtr, string value)
        {
            if (value == null)
            {
                try
                {
                    return BrarariaNativeAPI.MessageDeleteHttpContentType(opaqueMessagePtr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                IntPtr nativeValue = IntPtr.Zero;
                try
                {
                    int length = 0;
                    nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                    return BrarariaNativeAPI.MessageSetHttpContentType(opaqueMessagePtr, nativeValue);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Same read pattern applied to the HTTP content encoding.
        /// </summary>
        static internal ReturnCode MMessageGetHttpContentEncoding(IntPtr ptr, out string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            str = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetHttpContentEncoding(ptr, ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    str = Utilities.PtrToStringUTF8(strPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Same null-means-delete rule applied to the HTTP content encoding.
        /// </summary>
        static internal ReturnCode MMessageSetHttpContentEncoding(IntPtr opaqueMessagePtr, string value)
        {           
            if (value == null)
            {
                try
                {
                    return BrarariaNativeAPI.MessageDeleteHttpContentEncoding(opaqueMessagePtr);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
            }
            else
            {
                IntPtr nativeValue = IntPtr.Zero;
                try
                {
                    int length = 0;
                    nativeValue = Utilities.StringToHGlobalUTF8(value, out length);
                    return BrarariaNativeAPI.MessageSetHttpContentEncoding(opaqueMessagePtr, nativeValue);
                }
                catch (Exception ex)
                {
                    throw HandleInteropException(ex);
                }
                finally
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// priority goes by ref straight to native code.
        /// </summary>
        static internal ReturnCode MMessageGetPriority(IntPtr opaqueMessagePtr, ref int priority)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetPriority(opaqueMessagePtr, ref priority);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the priority to native code unchanged.
        /// </summary>
        static internal ReturnCode MMessageSetPriority(IntPtr opaqueMessagePtr, int value)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetPriority(opaqueMessagePtr, (int)value);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the time-to-live to native code as a 64-bit value, unchanged.
        /// </summary>
        static internal ReturnCode MMessageSetTimeToLive(IntPtr opaqueMessagePtr, Int64 timeToLive)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetTimeToLive(opaqueMessagePtr, timeToLive);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the expiration to native code as a 64-bit value, unchanged.
        /// </summary>
        static internal ReturnCode MMessageSetExpiration(IntPtr opaqueMessagePtr, Int64 expiration)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetExpiration(opaqueMessagePtr, expiration);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// timeToLive is assigned whatever the code, which is 0 unless native code wrote a value.
        /// </summary>
        static internal ReturnCode MMessageGetTimeToLive(IntPtr opaqueMessagePtr, out Int64 timeToLive)
        {
            try
            {
                Int64 _timeToLive = 0;
                ReturnCode rc = BrarariaNativeAPI.MessageGetTimeToLive(opaqueMessagePtr, ref _timeToLive);
                timeToLive = _timeToLive;
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// expiration is assigned whatever the code, which is 0 unless native code wrote a value.
        /// </summary>
        static internal ReturnCode MMessageGetExpiration(IntPtr opaqueMessagePtr, out Int64 expiration)
        {
            try
            {
                Int64 _expiration = 0;
                ReturnCode rc = BrarariaNativeAPI.MessageGetExpiration(opaqueMessagePtr, ref _expiration);
                expiration = _expiration;
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Any non-zero native result counts as true.
        /// </summary>
        static internal bool MMessageGetIsDMQEligible(IntPtr opaqueMessagePtr)
        {
            try
            {
                int rc = BrarariaNativeAPI.MessageIsDMQEligible(opaqueMessagePtr);
                return rc != 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the bool straight through.
        /// </summary>
        static internal ReturnCode MMessageSetDMQEligible(IntPtr opaqueMessagePtr, bool DMQEligible)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetDMQEligible(opaqueMessagePtr, DMQEligible);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Any non-zero native result counts as true.
        /// </summary>
        static internal bool MMessageGetIsElidingEligible(IntPtr opaqueMessagePtr)
        {
            try
            {
                int rc = BrarariaNativeAPI.MessageIsElidingEligible(opaqueMessagePtr);
                return rc != 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Passes the bool straight through.
        /// </summary>
        static internal ReturnCode MMessageSetElidingEligible(IntPtr opaqueMessagePtr, bool ElidignEligible)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetElidingEligible(opaqueMessagePtr, ElidignEligible);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Passes the bool straight through.
        /// </summary>
        static internal ReturnCode MMessageSetAckImmediately(IntPtr opaqueMessagePtr, bool AckImmediately)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetAckImmediately(opaqueMessagePtr, AckImmediately);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Any non-zero native result counts as true.
        /// </summary>
        static internal bool MMessageGetIsAckImmediately(IntPtr opaqueMessagePtr)
        {
            try
            {
                int rc = BrarariaNativeAPI.MessageGetIsAckImmediately(opaqueMessagePtr);
                return rc != 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// On OK, wraps the native map pointer in a new SDTMapContainerImpl; on failure map stays
        /// null.
        /// </summary>
        static internal ReturnCode MMessageGetUserPropertyMap(IntPtr ptr, out IMapContainer map)
        {
            IntPtr mapptr = IntPtr.Zero;
            map = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetUserPropertyMap(ptr, ref mapptr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    map = new SDTMapContainerImpl(mapptr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        /// <summary>
        /// Creates a user property map on the message and wraps the returned pointer. map stays
        /// null on failure.
        /// </summary>
        static internal ReturnCode MMessageCreateUserPropertyMap(IntPtr ptr, out IMapContainer map)
        {
            IntPtr mapptr = IntPtr.Zero;
            map = null;
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageCreateUserPropertyMap(ptr, ref mapptr, 1000u);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    map = new SDTMapContainerImpl(mapptr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// map is a native container handle that the caller already holds; it is attached as given.
        /// </summary>
        static internal ReturnCode MMessageSetUserPropertyMap(IntPtr ptr, IntPtr map)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetUserPropertyMap(ptr, map);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Unlike most SDT wrappers, the name is converted without a null check, so a name must be
        /// supplied.
        /// </summary>
        static internal ReturnCode MSDTDeleteField(IntPtr opaqueMapContainer, string name)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                nativeValue = Utilities.StringToHGlobalUTF8(name);
                ReturnCode rc = BrarariaNativeAPI.SDTDeleteField(opaqueMapContainer, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }                
            }            
        }

        /// <summary>
        /// A null name reaches native code as a zero pointer. On OK the filled field struct is
        /// wrapped in SDTFieldImpl; otherwise field is null.
        /// </summary>
        static internal ReturnCode MSDTGetField(IntPtr opaqueMapContainer, string name, out ISDTField field)
        {
            IntPtr nativeValue = IntPtr.Zero;
            Interop.SDTField_Struct fieldStruct = new Interop.SDTField_Struct();
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }                

                ReturnCode rc = BrarariaNativeAPI.SDTGetFieldByName(opaqueMapContainer, ref fieldStruct, (uint)Marshal.SizeOf(typeof(Interop.SDTField_Struct)), nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    field = new SDTFieldImpl(fieldStruct);
                }
                else
                {
                    field = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }                
            }
        }

        /// <summary>
        /// Converts the name without a null check, so here too a name must be supplied.
        /// </summary>
        static internal ReturnCode MSDTAddInt32(IntPtr opaqueMapContainer, String name, Int32 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                int nativeValueLength = 0;
                nativeValue = Utilities.StringToHGlobalUTF8(name, out nativeValueLength);
                ReturnCode rc = BrarariaNativeAPI.SDTAddInt32(opaqueMapContainer, (int)value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }                
            }            
        }
        
        /// <summary>
        /// Takes the container handle by ref so the native close call can write back to the
        /// caller's variable.
        /// </summary>
        static internal ReturnCode MSDTContainerClose(ref IntPtr opaqueMapContainer)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTCloseContainer(ref opaqueMapContainer);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
      
        /// <summary>
        /// Creates a map container inside the message's binary attachment. expectedSize is cast to
        /// uint, so it should not be negative.
        /// </summary>
        static internal ReturnCode MSDTCreateMapContainerInMessage(IntPtr opaqueMessage, out IntPtr opaqueMapContainer, int expectedSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTCreateBinaryAttachmentMapInMessage(opaqueMessage, out opaqueMapContainer, (uint)expectedSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
       
        /// <summary>
        /// Stream counterpart of MSDTCreateMapContainerInMessage, with the same int-to-uint size
        /// conversion.
        /// </summary>
        static internal ReturnCode MSDTCreateStreamContainerInMessage(IntPtr opaqueMessage, out IntPtr opaqueStreamContainer, int expectedSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTCreateBinaryAttachmentStreamInMessage(opaqueMessage, out opaqueStreamContainer, (uint)expectedSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }       
    
        /// <summary>
        /// Creates a stream container over an unmanaged buffer that the caller provides and keeps.
        /// </summary>
        static internal ReturnCode MSDTCreateStreamContainer(out IntPtr opaqueStreamContainer, IntPtr unmanagedByteBuffer, int unmanagedByteBufferSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTCreateStream(out opaqueStreamContainer, unmanagedByteBuffer, (uint)unmanagedByteBufferSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Map counterpart of MSDTCreateStreamContainer, also built over a caller-provided
        /// unmanaged buffer.
        /// </summary>
        static internal ReturnCode MSDTCreateMapContainer(out IntPtr opaqueMapContainer, IntPtr unmanagedByteBuffer, int unmanagedByteBufferSize)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTCreateMap(out opaqueMapContainer, unmanagedByteBuffer, (uint)unmanagedByteBufferSize);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Attaches an existing container handle to the message as its binary attachment.
        /// </summary>
        static internal ReturnCode MSDTSetBinaryAttachmentContainer(IntPtr opaqueMessage, IntPtr opaqueContainer) 
        {
            try {
                ReturnCode rc = BrarariaNativeAPI.SDTSetBinaryAttachmentContainer(opaqueMessage, opaqueContainer);
                return rc;
            }
            catch (Exception ex) {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// The name is converted before the try block, so an exception during conversion is not
        /// wrapped. A null name is sent as a zero pointer.
        /// </summary>
        static internal ReturnCode MSDTCreateSubMap(IntPtr container, out IntPtr mapContainer, string name)
        {
            IntPtr nameNative = IntPtr.Zero;
            if (name != null)
            {
                nameNative = Utilities.StringToHGlobalUTF8(name);
            }
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTOpenSubMap(container, out mapContainer, nameNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nameNative);
                }                
            }
        }

        /// <summary>
        /// Same pre-try name conversion and zero pointer for a null name as MSDTCreateSubMap.
        /// </summary>
        static internal ReturnCode MSDTCreateSubStream(IntPtr container, out IntPtr streamContainer, string name)
        {
            IntPtr nameNative = IntPtr.Zero;
            if (name != null)
            {
                nameNative = Utilities.StringToHGlobalUTF8(name);
            }            
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTOpenSubStream(container, out streamContainer, nameNative);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nameNative);
                }
            }
        }

        /// <summary>
        /// Pattern shared by the SDT getters and adders below: a name, when given, is copied into
        /// unmanaged UTF-8 and freed in finally, and a null name reaches native code as a zero
        /// pointer.
        /// </summary>
        static internal ReturnCode MSDTGetUInt8(IntPtr opaqueContainer, string name, out byte value)
        {
            IntPtr nativeValue = IntPtr.Zero;            
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetUint8(opaqueContainer, out value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// The native signed 8-bit value is widened to Int16, so -128..127 arrive unchanged. On
        /// failure value is 0.
        /// </summary>
        static internal ReturnCode MSDTGetInt8(IntPtr opaqueContainer, String name, out Int16 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                SByte _value;
                ReturnCode rc = BrarariaNativeAPI.SDTGetInt8(opaqueContainer, out _value, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = _value;
                }
                else
                {
                    value = 0;
                }

                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }              
            }
        }

        /// <summary>
        /// Widens the native UInt16 to Int32, so 65535 stays 65535 instead of wrapping to a
        /// negative value. On failure value is 0.
        /// </summary>
        static internal ReturnCode MSDTGetUInt16(IntPtr opaqueContainer, String name, out Int32 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                UInt16 _value;
                ReturnCode rc = BrarariaNativeAPI.SDTGetUint16(opaqueContainer, out _value, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = _value;
                }
                else
                {
                    value = 0;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Writes the native Int16 straight into the out parameter, with no widening.
        /// </summary>
        static internal ReturnCode MSDTGetInt16(IntPtr opaqueContainer, String name, out Int16 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetInt16(opaqueContainer, out value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Widens the native UInt32 to Int64, so 4294967295 arrives intact. On failure value is 0.
        /// </summary>
        static internal ReturnCode MSDTGetUInt32(IntPtr opaqueContainer, String name, out Int64 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                UInt32 _value;
                ReturnCode rc = BrarariaNativeAPI.SDTGetUint32(opaqueContainer, out _value, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = _value;
                }
                else
                {
                    value = 0;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Writes the native Int32 straight into the out parameter.
        /// </summary>
        static internal ReturnCode MSDTGetInt32(IntPtr opaqueContainer, String name, out Int32 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if(name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetInt32(opaqueContainer, out value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Writes the native Int64 straight into the out parameter.
        /// </summary>
        static internal ReturnCode MSDTGetInt64(IntPtr opaqueContainer, String name, out Int64 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetInt64(opaqueContainer, out value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Int64 cannot hold every UInt64 value. Values up to 9223372036854775807 convert, while
        /// anything larger, such as 9223372036854775808, throws OverflowException. The catch block
        /// lets that exception pass out as itself instead of wrapping it, so callers can tell a
        /// value that is too large from an interop failure.
        /// </summary>
        static internal ReturnCode MSDTGetUInt64(IntPtr opaqueContainer, String name, out Int64 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                UInt64 _value;
                ReturnCode rc = BrarariaNativeAPI.SDTGetUint64(opaqueContainer, out _value, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    if (_value <= Convert.ToUInt64(Int64.MaxValue))
                    {
                        value = Convert.ToInt64(_value);
                    }
                    else
                    {
                        throw new System.OverflowException("Unable to safely cast a UInt64 of value: " + _value + " to Int64");
                    }
                }
                else
                {
                    value = 0;
                }
                return rc;
            }
            catch (Exception ex)
            {
                if (ex is System.OverflowException)
                    throw ex;

                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// The native wide character arrives as an int, and Convert.ToChar turns it into a UTF-16
        /// code unit, so 65 becomes 'A'. A value outside 0..65535 throws OverflowException, which
        /// the catch block wraps into FatalErrorException. On a failure code, value is the
        /// placeholder '-'.
        /// </summary>
        static internal ReturnCode MSDTGetChar(IntPtr opaqueContainer, String name, out Char value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                int _value;
                ReturnCode rc = BrarariaNativeAPI.SDTGetIntWChar(opaqueContainer, out _value, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = Convert.ToChar(_value);
                }
                else
                {
                    value = '-';
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Writes the native float straight into the out parameter.
        /// </summary>
        static internal ReturnCode MSDTGetFloat(IntPtr opaqueContainer, String name, out Single value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetFloat(opaqueContainer, out value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Writes the native double straight into the out parameter.
        /// </summary>
        static internal ReturnCode MSDTGetDouble(IntPtr opaqueContainer, String name, out Double value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetDouble(opaqueContainer, out value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// The native call returns a pointer to the string's bytes. On OK they are decoded as UTF-8
        /// into a managed string; otherwise value is null. Only the name copy is freed here.
        /// </summary>
        static internal ReturnCode MSDTGetString(IntPtr opaqueContainer, string name, out String value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }

                IntPtr strPtr;
                ReturnCode rc = BrarariaNativeAPI.SDTGetStringPtr(opaqueContainer, out strPtr, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = Utilities.PtrToStringUTF8(strPtr);
                }
                else
                {
                    value = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }                
            }
        }

        /// <summary>
        /// The destination struct is filled by native code, with the marshalled size of
        /// DestinationStruct as its capacity, and converted through InteropUtilities only on OK.
        /// </summary>
        static internal ReturnCode MSDTGetDestination(IntPtr opaqueContainer, String name, out IDestination value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                DestinationStruct _value = new DestinationStruct();
                ReturnCode rc = BrarariaNativeAPI.SDTGetDestination(opaqueContainer, ref _value, (uint)Marshal.SizeOf(typeof(DestinationStruct)), nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = InteropUtilities.CreateIDestinationFromStruct(_value);
                }
                else
                {
                    value = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// On OK the result is a new array of the reported length. Bytes are copied only when the
        /// length is non-zero and the pointer is set, so a zero-length field gives an empty array,
        /// not null. On failure value is null.
        /// </summary>
        static internal ReturnCode MSDTGetByteArray(IntPtr opaqueContainer, String name, out byte[] value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                IntPtr p;
                UInt32 u = 0;
                ReturnCode rc = BrarariaNativeAPI.SDTGetByteArrayPtr(opaqueContainer, out p, out u, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = new byte[(int)u];
                    if (u != 0 && p != IntPtr.Zero)
                    {                      
                        Marshal.Copy(p, value, 0, value.Length);
                    }
                }
                else
                {
                    value = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// There is no value to return; the return code alone says whether the field holds a null.
        /// </summary>
        static internal ReturnCode MSDTGetNull(IntPtr opaqueContainer, string name)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetNull(opaqueContainer, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Passes the embedded message's pointer and length to SMFMessageImpl without copying them
        /// here; value is null on failure.
        /// </summary>
        static internal ReturnCode MSDTGetSmfMsg(IntPtr opaqueContainer, string name, out ISmfMessage value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                IntPtr p;
                UInt32 u = 0;
                ReturnCode rc = BrarariaNativeAPI.SDTGetSmfPtr(opaqueContainer, out p, out u, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = new SMFMessageImpl(p, u);
                }
                else
                {
                    value = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Any non-zero byte is true. On failure value is false, which looks the same as a stored
        /// false, so check the return code.
        /// </summary>
        static internal ReturnCode MSDTGetBool(IntPtr opaqueContainer, String name, out Boolean value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                byte _value;
                ReturnCode rc = BrarariaNativeAPI.SDTGetBoolean(opaqueContainer, out _value, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = _value == 0 ? false : true;
                }
                else
                {
                    value = false;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }   
        }

        /// <summary>
        /// The cast to byte leaves the value unchanged, since the parameter is already a byte.
        /// </summary>
        static internal ReturnCode MSDTAddUInt8(IntPtr opaqueContainer, String name, byte value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddUint8(opaqueContainer, (byte)value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }            
        }

        /// <summary>
        /// Takes an Int64 and casts it to ulong, so negative input is reinterpreted: -1 is stored
        /// as 18446744073709551615.
        /// </summary>
        static internal ReturnCode MSDTAddUInt64(IntPtr opaqueContainer, String name, Int64 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddUint64(opaqueContainer, (ulong)value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// In an unchecked context the cast keeps only the low 32 bits: 4294967296 is stored as 0
        /// and -1 as 4294967295. Pass 0..4294967295 to store the value exactly.
        /// </summary>
        static internal ReturnCode MSDTAddUInt32(IntPtr opaqueContainer, String name, Int64 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddUint32(opaqueContainer, (uint)value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }           
        }

        /// <summary>
        /// The cast keeps only the low 16 bits, so 65536 is stored as 0; pass 0..65535 to store the
        /// value exactly.
        /// </summary>
        static internal ReturnCode MSDTAddUInt16(IntPtr opaqueContainer, String name, Int32 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddUint16(opaqueContainer, (UInt16)value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// The name (when given) and the value are copied into separate unmanaged UTF-8 buffers,
        /// and both are freed in finally. The native call takes the value before the name.
        /// </summary>
        static internal ReturnCode MSDTAddString(IntPtr opaqueContainer, String name, String value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            IntPtr nativeNameValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeNameValue = Utilities.StringToHGlobalUTF8(name);
                }
                nativeValue = Utilities.StringToHGlobalUTF8(value);
                ReturnCode rc = BrarariaNativeAPI.SDTAddString(opaqueContainer, nativeValue, nativeNameValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeNameValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeNameValue);
                }
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Requires the concrete SMFMessageImpl, whose pointer and length are passed on. Any other
        /// ISmfMessage implementation fails the cast, and the resulting InvalidCastException is
        /// wrapped into FatalErrorException by the catch block.
        /// </summary>
        static internal ReturnCode MSDTAddSmfMsg(IntPtr opaqueContainer, string name, ISmfMessage message)
        {
            IntPtr nativeNameValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeNameValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddSmfMessage(opaqueContainer, ((SMFMessageImpl)message).SMFMessagePtr, ((SMFMessageImpl)message).SMFMessageLength, nativeNameValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeNameValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeNameValue);
                }
            }
        }

        /// <summary>
        /// Same concrete-type requirement as MSDTAddSmfMsg, here UnknownSDTFieldImpl, whose pointer
        /// and length are forwarded.
        /// </summary>
        static internal ReturnCode MSDTAddUnkownField(IntPtr opaqueContainer, string name, IUnknownSDTField field)
        {
            IntPtr nativeNameValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeNameValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddUnknownField(opaqueContainer, ((UnknownSDTFieldImpl)field).SDTFieldPtr, ((UnknownSDTFieldImpl)field).SDTFieldLength, nativeNameValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeNameValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeNameValue);
                }
            }
        }

        /// <summary>
        /// subContainer is a native container handle that has already been built; it is added under
        /// the given name.
        /// </summary>
        static internal ReturnCode MSDTAddSDTContainer(IntPtr opaqueContainer, string name, IntPtr subContainer)
        {
            IntPtr nativeNameValue = IntPtr.Zero;                       
            try
            {
                if (name != null)
                {
                    nativeNameValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddContainer(opaqueContainer, subContainer, nativeNameValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeNameValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeNameValue);
                }
            }
        }

        /// <summary>
        /// On OK, wraps the sub-map pointer in a new SDTMapContainerImpl; on failure value stays
        /// null.
        /// </summary>
        static internal ReturnCode MSDTGetMap(IntPtr container, string name, out IMapContainer value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            IntPtr mapPtr = IntPtr.Zero;
            value = null;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetSubMap(container, out mapPtr, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = new SDTMapContainerImpl(mapPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Stream counterpart of MSDTGetMap, wrapping the pointer in SDTStreamContainerImpl only on
        /// OK.
        /// </summary>
        static internal ReturnCode MSDTGetStream(IntPtr container, string name, out IStreamContainer value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            IntPtr streamPtr = IntPtr.Zero;
            value = null;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTGetSubStream(container, out streamPtr, nativeValue);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    value = new SDTStreamContainerImpl(streamPtr);
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Adds a null-valued field; only the name needs converting.
        /// </summary>
        static internal ReturnCode MSDTAddNull(IntPtr opaqueContainer, string name)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddNull(opaqueContainer, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// In an unchecked context the cast to sbyte keeps only the low 8 bits, so only -128..127
        /// are stored exactly; 200, for example, becomes -56.
        /// </summary>
        static internal ReturnCode MSDTAddInt8(IntPtr opaqueContainer, String name, Int16 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddInt8(opaqueContainer, (sbyte)value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Passes the Int64 through without conversion.
        /// </summary>
        static internal ReturnCode MSDTAddInt64(IntPtr opaqueContainer, String name, Int64 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddInt64(opaqueContainer, value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Passes the Int16 through without conversion.
        /// </summary>
        static internal ReturnCode MSDTAddInt16(IntPtr opaqueContainer, String name, Int16 value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddInt16(opaqueContainer, value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Passes the float through without conversion.
        /// </summary>
        static internal ReturnCode MSDTAddFloat(IntPtr opaqueContainer, String name, Single value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddFloat(opaqueContainer, value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Passes the double through without conversion.
        /// </summary>
        static internal ReturnCode MSDTAddDouble(IntPtr opaqueContainer, String name, Double value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddDouble(opaqueContainer, value, nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Converts the destination to a DestinationStruct and passes it by ref together with its
        /// marshalled size.
        /// </summary>
        static internal ReturnCode MSDTAddDestination(IntPtr opaqueContainer, string name, IDestination destination)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                DestinationStruct dest = InteropUtilities.CreateStructFromIDestination(destination);
                ReturnCode rc = BrarariaNativeAPI.SDTAddDestination(opaqueContainer, ref dest, (uint)Marshal.SizeOf(dest), nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Sends the char as its UTF-16 code unit, so 'A' goes as 65. This matches the conversion
        /// back in MSDTGetChar.
        /// </summary>
        static internal ReturnCode MSDTAddChar(IntPtr opaqueContainer, String name, Char value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddWChar(opaqueContainer, Convert.ToInt32(value), nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// An empty array is sent as a zero pointer with length 0 and is not pinned. Otherwise the
        /// array is pinned only for the native call. values must not be null, because its Length is
        /// read first.
        /// </summary>
        static internal ReturnCode MSDTAddByteArray(IntPtr opaqueContainer, String name, byte[] values)
        {
            IntPtr nameNative = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nameNative = Utilities.StringToHGlobalUTF8(name);
                }

                if (values.Length == 0)
                {
                    return BrarariaNativeAPI.SDTAddByteArray(opaqueContainer, IntPtr.Zero, 0, nameNative);
                }
                
                unsafe 
                {
                    fixed (byte* arrMarshal = values)
                    {
                        ReturnCode rc = BrarariaNativeAPI.SDTAddByteArray(opaqueContainer, new IntPtr(arrMarshal), (uint)values.Length, nameNative);
                        return rc;
                    }
                }
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nameNative);
                }
            }
        }

        /// <summary>
        /// The bool becomes the byte 1 or 0 for the native call.
        /// </summary>
        static internal ReturnCode MSDTAddBool(IntPtr opaqueContainer, String name, Boolean value)
        {
            IntPtr nativeValue = IntPtr.Zero;
            try
            {
                if (name != null)
                {
                    nativeValue = Utilities.StringToHGlobalUTF8(name);
                }
                ReturnCode rc = BrarariaNativeAPI.SDTAddBoolean(opaqueContainer, (byte)(value ? 1 : 0), nativeValue);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nativeValue != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nativeValue);
                }
            }
        }

        /// <summary>
        /// Reads the next field of the container together with its name. On OK the field struct is
        /// wrapped in SDTFieldImpl and the name is decoded from UTF-8. On any other code both
        /// outputs are null.
        /// </summary>
        static internal ReturnCode MSDTGetNextField(IntPtr opaqueMapContainer, out string name, out ISDTField field)
        {
            IntPtr strPtr = IntPtr.Zero;
            Interop.SDTField_Struct fieldStruct = new Interop.SDTField_Struct(); 
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTGetNextField(opaqueMapContainer, ref fieldStruct, (uint)Marshal.SizeOf(typeof(Interop.SDTField_Struct)), ref strPtr);
                if (rc == ReturnCode.TALVOVIO_OK)
                {                    
                    field = new SDTFieldImpl(fieldStruct);
                    name = Utilities.PtrToStringUTF8(strPtr);
                }
                else
                {
                    field = null;
                    name = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Forwards the rewind for the container handle and returns the native code.
        /// </summary>
        static internal ReturnCode MSDTContainerRewind(IntPtr opaqueContainer)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SDTRewindContainer(opaqueContainer);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Any non-zero native result counts as true.
        /// </summary>
        static internal bool MSDTContainerHasNext(IntPtr opaqueContainer)
        {
            try
            {
                int rc = BrarariaNativeAPI.SDTContainerHasNext(opaqueContainer);
                return rc != 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Reads the binary attachment as a single field struct, whose capacity is the marshalled
        /// size of SDTField_Struct. On OK it is wrapped in SDTFieldImpl; otherwise field is null.
        /// </summary>
        static internal ReturnCode MSDTGetFieldFromBinaryAttachment(IntPtr mesageOpaqueContainer, out ISDTField field)
        {
            Interop.SDTField_Struct fieldStruct = new Interop.SDTField_Struct();
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetBinaryAttachmentField(mesageOpaqueContainer, ref fieldStruct, (uint)Marshal.SizeOf(typeof(Interop.SDTField_Struct)));
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    field = new SDTFieldImpl(fieldStruct);
                }
                else
                {
                    field = null;
                }
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// textPtr receives a native pointer. This wrapper neither decodes nor frees it; the caller
        /// does the decoding.
        /// </summary>
        static internal ReturnCode MSDTGetTextFromBinaryAttachment(IntPtr message, ref IntPtr textPtr)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageGetBinaryAttachmentString(message, ref textPtr);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            
        }

        /// <summary>
        /// The UTF-8 copy is made before the try block, so an exception during conversion is not
        /// wrapped. Once made, the copy is freed in finally after the native call.
        /// </summary>
        static internal ReturnCode MSDTSetTextToBinaryAttachment(IntPtr message, string s)
        {
            IntPtr textPtr = Utilities.StringToHGlobalUTF8(s);
            try
            {
                ReturnCode rc = BrarariaNativeAPI.MessageSetBinaryAttachmentString(message, textPtr);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if(textPtr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(textPtr);
                }
            }
        }

        static internal ReturnCode MCacheSessionCancelRequests(IntPtr opaqueCacheSession)
        {
            ReturnCode rc = BrarariaNativeAPI.SolcacheCancelCacheRequests(opaqueCacheSession);
            return rc;
        }

        /// <summary>
        /// Builds the request flags from three inputs: the action's numeric value, plus 1 when
        /// subscribeToo is false, plus 16 when a callback is given. For example, with subscribeToo
        /// false, a callback and an action whose value is 0, the flags are 1 or 16, which is 17. A
        /// separate value of 4 is passed when the topic is receive-all deliver-to-one. The topic
        /// must be a TopicImpl. Having exactly one sequence bound throws
        /// ArgumentOutOfRangeException, which the catch block wraps.
        /// </summary>
        static internal ReturnCode MCacheSessionSendRequest(IntPtr opaqueCacheSession,  ulong cacheRequestId, ITopic topic, bool subscribeToo, CacheLiveDataAction action, SolCacheEventCallbackFunc callbackFunc, long? startSeqNumber, long? endSeqNumber)
        {
            try
            {
                uint flags = (uint)((int)action | (subscribeToo ? 0 : 1) | (callbackFunc != null ? 16 : 0));
                uint setConsumerBit = topic.IsReceiveAllDeliverToOne ? 4u : 0u;
                ReturnCode rc;
                // With neither bound set, the plain request is sent; with both bounds set, the
                // sequence variant carries them to native code.
                if (!startSeqNumber.HasValue && !endSeqNumber.HasValue)
                {
                    rc = BrarariaNativeAPI.SolcacheSendCacheRequest(opaqueCacheSession, ((TopicImpl)topic).GetUnmanagedHandle(), cacheRequestId, callbackFunc, IntPtr.Zero, flags, setConsumerBit);
                }
                else
                if(startSeqNumber.HasValue && endSeqNumber.HasValue)
                {
                    rc = BrarariaNativeAPI.SolcacheSendCacheRequestSequence(opaqueCacheSession, ((TopicImpl)topic).GetUnmanagedHandle(), cacheRequestId, callbackFunc, IntPtr.Zero, flags, setConsumerBit, startSeqNumber.Value, endSeqNumber.Value);

                }
                else
                {
                    throw new ArgumentOutOfRangeException("startSeqNumber and endSequenceNumber must be both null or both non-null");
                }
                return rc;
            }
            catch (Exception ex)
            {

                throw HandleInteropException(ex);
            }            

        }

        /// <summary>
        /// The native call takes the property array first and the session second.
        /// </summary>
        static internal ReturnCode MCacheSessionCreate(IntPtr opaqueSession, IntPtr[] props , out IntPtr opaqueCacheSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SolcacheCreateSession(props, opaqueSession, out opaqueCacheSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }

        /// <summary>
        /// Takes the cache session handle by ref so the native destroy call can write back to the
        /// caller's variable.
        /// </summary>
        static internal ReturnCode MCacheSessionDestroy(ref IntPtr opaqueCacheSession)
        {
            try
            {
                ReturnCode rc = BrarariaNativeAPI.SolcacheDestroySession(ref opaqueCacheSession);
                return rc;
            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
        
        /// <summary>
        /// Rewrites the native version record so that it describes both layers. The date, version
        /// and variant strings each take the form ".NET API &lt;build date&gt; / C API &lt;native
        /// build date&gt;". If the native variant already contains ".NET", the method returns OK at
        /// once, so a second call does not add the prefix twice. The strings are ANSI copies in
        /// unmanaged memory, packed into an unmanaged struct whose pointer is handed to SetVersion.
        /// </summary>
        static internal ReturnCode MTalvoVioAppendToVersion(IVersion v)
        {
            if (v.NativeTalvoVioVariant.Contains(".NET")) { return ReturnCode.TALVOVIO_OK; }
            try
            {
                VersionInfoStruct nativeVersionInfo = new VersionInfoStruct();
                nativeVersionInfo.dateTime = Marshal.StringToHGlobalAnsi(".NET API " + v.AssemblyBuildDate + " / C API " + v.NativeTalvoVioBuildDate);
                nativeVersionInfo.version =  Marshal.StringToHGlobalAnsi(".NET API " + v.AssemblyInformationalVersion + " / C API " + v.NatvieTalvoVioVersion);
                nativeVersionInfo.variant =  Marshal.StringToHGlobalAnsi(".NET API / " + v.NativeTalvoVioVariant);
                IntPtr nativeVersionInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(nativeVersionInfo.GetType()));
                Marshal.StructureToPtr(nativeVersionInfo, nativeVersionInfoPtr, false);
                return BrarariaNativeAPI.SetVersion(nativeVersionInfoPtr);
            }  
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
        }
                 
        /// <summary>
        /// Reads one statistic at index 0. A non-OK code becomes -1, so -1 means the value was not
        /// available. The ulong result is cast to long.
        /// </summary>
        static internal long MGetMessageLevelStat(MessageLevelStatistic statEnum)
        {
            ulong stat = 0;
            try
            {
                if (BrarariaNativeAPI.GetMessgeLevelStat((int)statEnum, 0, ref stat) == ReturnCode.TALVOVIO_OK)
                {
                    return (long)stat;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex) {
                    throw HandleInteropException(ex);
            }
        }

      

        /// <summary>
        /// Calls the same native statistics function as MGetMessageLevelStat, but with a
        /// QuantaLevelStatistic id and an index chosen by the caller. It uses the same -1 result
        /// for a failure code.
        /// </summary>
        static internal long MGetQuantaLevelStat(QuantaLevelStatistic statEnum, uint index)
        {
            ulong stat = 0;
            try
            {
                if (BrarariaNativeAPI.GetMessgeLevelStat((int)statEnum, index, ref stat) == ReturnCode.TALVOVIO_OK)
                {
                    return (long)stat;
                }
                else
                {
                    return -1;
                }
            }
            catch(Exception ex)
            {
                throw HandleInteropException(ex);
            }

        }

        /// <summary>
        /// Asks native code for a queue's network name, built from the queue name, the virtual
        /// router name, the session and the durable flag. Null names reach native code as zero
        /// pointers. The 1024-byte result buffer is allocated before the try block and decoded only
        /// on OK, leaving qnn null otherwise. All three unmanaged buffers are freed in finally.
        /// </summary>
        static internal ReturnCode MCreateQueueNetworkName(String name, String virtualRouterName, IntPtr opaqueSession, bool durable, out String qnn)
        {            
            qnn = null;
            IntPtr nameNative = IntPtr.Zero;
            IntPtr virtualRouterNameNative = IntPtr.Zero;
            IntPtr queueNetworkNameNative = Marshal.AllocHGlobal(MAX_STRING_SIZE);
            try
            {
                int length = 0;
                if (name != null)
                {
                    nameNative = Utilities.StringToHGlobalUTF8(name, out length);
                }

                if (virtualRouterName != null)
                {
                    virtualRouterNameNative = Utilities.StringToHGlobalUTF8(virtualRouterName, out length);
                }

                ReturnCode rc = BrarariaNativeAPI.CreateQueueNetworkName(nameNative, virtualRouterNameNative,  opaqueSession,  durable,  queueNetworkNameNative, (uint)MAX_STRING_SIZE);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    qnn = Utilities.PtrToStringUTF8(queueNetworkNameNative);
                }
                return rc;

            }
            catch (Exception ex)
            {
                throw HandleInteropException(ex);
            }
            finally
            {
                if (nameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(nameNative);
                }

                if (virtualRouterNameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(virtualRouterNameNative);
                }

                if (queueNetworkNameNative != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(queueNetworkNameNative);
                }
            }            
        }
        #endregion        
    }
}
