/*
 * Declares the managed entry points into the native libtalvovio library: every member is a
 * P/Invoke stub, a constant or a static value, and none holds logic. Native objects are opaque
 * nint handles. A context comes from ContextCreate, a session is built on a context, and flows,
 * cache sessions and transacted sessions are built on a session; messages and containers are
 * allocated separately and passed to the send, get and set calls. Creation mostly writes handles
 * through out parameters, and the free, destroy and close calls take them by ref. Apart from the
 * private LogOutput, strings and buffers travel as raw pointers, so callers own their allocation,
 * pinning and lifetime.
 */
using System;
using System.Runtime.InteropServices;
using BrireRen.Talvovio.Messaging.Native.Interop;
using System.Security.Permissions;
using System.Security;

namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    /// <summary>
    /// Under .NET Framework code access security, a Demand for UnmanagedCode makes every caller up
    /// the stack prove that permission before members of this class run. Runtimes that do not
    /// enforce code access security, such as .NET Core and later, ignore these attributes. The
    /// SuppressUnmanagedCodeSecurity on each import drops only the call-time stack walk for the
    /// native transition itself.
    /// </summary>
    [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
    [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
    [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
    [SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode )]
    
    internal static class BrarariaNativeAPI
    {

        /// <summary>
        /// Name of the CCSMP library that will be marshalled to.
        /// </summary>
        internal const string BRARARIA_DLL_NAME = @"libtalvovio";

        /// <summary>
        /// Switch-type properties are written as the strings "1" and "0" rather than as bool. This
        /// matches the string-typed defaults below; for example, the multi-thread default has the
        /// same text as this enable value.
        /// </summary>
        public const string TALVOVIO_PROP_ENABLE_VAL = "1";
        public const string TALVOVIO_PROP_DISABLE_VAL = "0";

        #region TALVOVIO_CONTEXT_PROP string defines
        /// <summary>
        /// Context property keys are given as their literal names. Each pairs with the default of
        /// the same suffix in the next region; for example, CONTEXT_TIME_RES_MS pairs with "50".
        /// </summary>
        public const string TALVOVIO_CONTEXT_PROP_MAX_SESSIONS = "CONTEXT_MAX_SESSIONS";
        public const string TALVOVIO_CONTEXT_PROP_MAX_APP_FDS = "CONTEXT_MAX_APP_FDS";
        public const string TALVOVIO_CONTEXT_PROP_MAX_APP_TIMERS = "CONTEXT_MAX_APP_TIMERS";
        public const string TALVOVIO_CONTEXT_PROP_MULTI_THREAD = "CONTEXT_MULTI_THREAD";
        public const string TALVOVIO_CONTEXT_PROP_TIME_RES_MS = "CONTEXT_TIME_RES_MS";
        #endregion TALVOVIO_CONTEXT_PROP string defines

        #region TALVOVIO default values for context properties
        /// <summary>
        /// Defaults are strings even where numeric. As their names state, they read 1 session, 0
        /// application file descriptors, 0 application timers, multi-threading on and a 50 ms time
        /// resolution.
        /// </summary>
        public const string TALVOVIO_CONTEXT_PROP_DEFAULT_MAX_SESSIONS = "1";
        public const string TALVOVIO_CONTEXT_PROP_DEFAULT_MAX_APP_FDS = "0";
        public const string TALVOVIO_CONTEXT_PROP_DEFAULT_MAX_APP_TIMERS = "0";
        public const string TALVOVIO_CONTEXT_PROP_DEFAULT_MULTI_THREAD = "1";
        public const string TALVOVIO_CONTEXT_PROP_DEFAULT_TIME_RES_MS = "50";
        #endregion TALVOVIO default values for context properties

        #region TALVOVIO_RECEIVED_MESSAGE PROPERIES defines
        // Rx flags
        public const uint TALVOVIO_RX_FLAGS_DISCARD_INDICATOR_MASK = 0x01;
        #endregion

        #region Message handling
        /****************************
        * MESSAGE HANDLING FUNCTIONS
        ****************************/
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_alloc", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageAlloc( out nint opaqueMessage );

        /// <summary>
        /// The handle is passed by ref, so the native side receives the address of the caller's own
        /// variable and can both read it and write a new value into it. The variable that
        /// MessageAlloc filled through its out parameter is the one to pass here.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_free", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageFree( ref nint opaqueMessage );

        
        /// <summary>
        /// The original handle goes in by value and the duplicate comes back through out. After a
        /// successful call the caller holds two separate nint values, one per message.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_dup", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDup( nint opaqueMessage, out nint opaqueDupMessage );

        /// <summary>
        /// Unlike MessageFree, the handle goes by value, so the caller's variable still holds the
        /// same handle after the call.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_reset", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageReset( nint opaqueMessage );

        
        /// <summary>
        /// The out nint receives an address in native memory and the ref uint carries a length both
        /// ways. Copying the bytes, for example with Marshal.Copy into a byte array of bufferSize
        /// bytes, happens at the call site. The MessageGet...Ptr imports share this shape, while
        /// SDTGetSmfPtr and SDTGetByteArrayPtr return the length through an out uint instead.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getUserDataPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetUserDataPtr( nint opaqueMessage, out nint opaqueBuffer, ref uint bufferSize );
 
        
        /// <summary>
        /// Takes the same handle, out pointer and ref length as MessageGetUserDataPtr, so the same
        /// copy step applies to the XML part.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getXmlPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetXmlPtr( nint opaqueMessage, out nint opaqueBuffer, ref uint bufferSize );

        /// <summary>
        /// The Ptr setter and the plain setter below have identical managed signatures and differ
        /// only in the export they bind. The compiler therefore cannot catch a call that swaps
        /// them. The same holds for the user data, XML and correlation tag pairs.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setBinaryAttachmentPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetBinaryAttachmentPtr( nint opaqueMessage, nint opaqueBuffer, uint bufferSize );

        
        /// <summary>
        /// The buffer is a raw nint, so the marshaller does no pinning or copying. If the pointer
        /// refers to managed memory, the caller keeps it pinned, for example with GCHandle.Alloc
        /// and GCHandleType.Pinned or a fixed block, for the length of the call.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setBinaryAttachment", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetBinaryAttachment( nint opaqueMessage, nint opaqueBuffer, uint bufferSize );

        /// <summary>
        /// The string arrives as an nint rather than a string. The caller converts it first, for
        /// example with Marshal.StringToHGlobalAnsi, and later releases that copy with
        /// Marshal.FreeHGlobal; this declaration neither allocates nor frees it.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setBinaryAttachmentString", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetBinaryAttachmentString( nint opaqueMessage, nint opaqueString );

        
        /// <summary>
        /// bufferSize is a uint, so a length held in an int is cast before the call. In an
        /// unchecked context a negative int wraps to a large unsigned value; for example, -1
        /// becomes 4294967295.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setUserDataPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetUserDataPtr( nint opaqueMessage, nint opaqueBuffer, uint bufferSize );

        
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setUserData", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetUserData( nint opaqueMessage, nint opaqueBuffer, uint bufferSize );

        /// <summary>
        /// The XML setters take the same message, pointer and uint length as the user data pair
        /// above.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setXmlPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetXmlPtr( nint opaqueMessage, nint opaqueBuffer, uint bufferSize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setXml", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetXml( nint opaqueMessage, nint opaqueBuffer, uint bufferSize );

        /// <summary>
        /// The map container comes back through ref rather than out, so C# requires the caller's
        /// variable to be assigned before the call, and its value goes in as well as coming back.
        /// Starting it at IntPtr.Zero keeps the input well defined.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getUserPropertyMap", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetUserPropertyMap( System.IntPtr opaqueMessage, ref System.IntPtr opaqueMapContainer );

        /// <summary>
        /// The stream handle written through out is the same nint kind that the container imports
        /// in the Container methods region take as their first argument.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getBinaryAttachmentStream", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetBinaryAttachmentStream( nint opaqueMessage, out nint opaqueStream );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getBinaryAttachmentPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetBinaryAttachmentPtr( nint opaqueMessage, out nint opaqueBuffer, ref uint bufferSize );

        /// <summary>
        /// Reads back an address in native memory through ref. Turning it into a managed string,
        /// for example with Marshal.PtrToStringAnsi, copies the bytes up to the first zero byte.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getBinaryAttachmentString", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetBinaryAttachmentString( nint opaqueMessage, ref nint opaqueString );
        #endregion

        #region Message dump
        /// <summary>
        /// The caller supplies the output buffer as a raw pointer plus its size. A usual pattern is
        /// Marshal.AllocHGlobal of that many bytes, reading the result back, then
        /// Marshal.FreeHGlobal.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_dump", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDump( nint opaqueMessage, nint unmanagedBufferPtr, uint unmanagedBufferSize );

        /// <summary>
        /// Takes MessageDump's arguments plus a uint flags word, which is passed through unchanged.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_dumpExt", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDumpExt( nint opaqueMessage, nint unmanagedBufferPtr, uint unmanagedBufferSize, uint flags );
        #endregion

        #region Message type checking
        /// <summary>
        /// Returns the enum directly rather than a ReturnCode, so this call has no separate result
        /// code. The native integer is reinterpreted as MessageCacheStatus, and a number outside
        /// its named members still converts, so a switch over the result keeps a default branch.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isCacheMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern MessageCacheStatus MessageGetCacheMsgStatus( System.IntPtr opaqueMessage );

        /// <summary>
        /// The id comes back as a signed long, while SolcacheSendCacheRequest takes its
        /// cacheRequestId as ulong. Values up to long.MaxValue match after a cast; for example,
        /// 42UL and 42L are equal. Above that, the same bits read as a negative long.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getCacheRequestId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetCacheRequestId( System.IntPtr opaqueMessage, ref long cacheRequestId );

        /// <summary>
        /// MarshalAs I1 tells the marshaller the native result is one byte, with nonzero read as
        /// true. A plain bool return would otherwise be read as a four-byte value.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isDiscardIndication", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs( UnmanagedType.I1 )]
        public static extern bool MessageIsDiscardIndication( System.IntPtr opaqueMessage );

        /// <summary>
        /// Returned as a raw byte, so the conversion to bool happens at the call site, for example
        /// by testing the result against zero.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isReplyMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern byte MessageIsReply( System.IntPtr opaqueMessage );

        /// <summary>
        /// Same raw byte result as MessageIsReply, so the caller applies the same zero test.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isDeliverToOne", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern byte MessageIsDeliverToOne( System.IntPtr opaqueMessage );

        /// <summary>
        /// A bool parameter without MarshalAs is marshalled as a four-byte value, 1 for true and 0
        /// for false. MessageSetDeliverToOne below takes a byte instead, so these two flag setters
        /// use different managed types.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setAsReplyMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetAsReplyMsg( System.IntPtr opaqueMessage, bool isReplyMsg );

        /// <summary>
        /// The caller chooses the byte; converting a bool takes an explicit step such as flag ?
        /// (byte)1 : (byte)0.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setDeliverToOne", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetDeliverToOne( System.IntPtr opaqueMessage, byte deliverToOne );

        /// <summary>
        /// ReturnCode value returned by the function. Possible values are:
        /// TALVOVIO_OK: The message contained a binary attachment and the value was returned in the structure provided.
        /// TALVOVIO_FAIL: The message did not contain a binary attachment.
        /// TALVOVIO_PARAMETER_OUT_OF_RANGE: The message contains at least one field whose size is larger than the caller's structure size.
        /// TALVOVIO_PARAMETER_NULL: The message was NULL.
        /// </summary>
        /// <param name="opaqueMessage">The message to be inspected (created using talvoVio_msg_alloc()).</param>
        /// <param name="fieldValue">The structure into which the field value will be placed (for the possible structure layouts, see SDT Field Structures in CCSMP reference).</param>
        /// <param name="sdtFieldStructSize">The size of the caller's structure. If the message contains any fields which will not fit in the structure, only the first max(sdtFieldStructSize-8,8) bytes of those fields will be returned. In this case, they would be truncated.</param>
        /// <returns>ReturnCode enum.</returns>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getBinaryAttachmentField", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessgeGetBinaryAttachmentField( System.IntPtr opaqueMessage, ref SDTField_Struct fieldValue, uint sdtFieldStructSize );

        /// <summary>
        /// This import mixes System.IntPtr for the message and nint for the buffer. Both names
        /// denote the same runtime type, so values pass between them without conversion.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setCorrelationTagPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetCorrelationTagPtr( System.IntPtr opaqueMessage, nint opaqueBuffer, uint bufferSize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setCorrelationTag", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetCorrelationTag( System.IntPtr opaqueMessage, nint opaqueBuffer, uint bufferSize );

        /// <summary>
        /// The managed name adds Name while the export is talvoVio_msg_setTopicPtr. With
        /// ExactSpelling set, the runtime does not search for spelling variants, so the EntryPoint
        /// string alone decides which export binds.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setTopicPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetTopicNamePtr( System.IntPtr opaqueMessage, nint opaqueBuffer, uint bufferSize );

        /// <summary>
        /// Takes the same message, pointer and uint length as the topic setter above.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setQueueNamePtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetQueueNamePtr( System.IntPtr opaqueMessage, nint opaqueBuffer, uint bufferSize );

        /// <summary>
        /// ref passes the address of the caller's DestinationStruct. For a blittable layout, native
        /// writes land straight in that variable; otherwise they go through a marshalled copy that
        /// is written back. bufferSize gives the caller's struct size, for example
        /// Marshal.SizeOf(typeof(DestinationStruct)).
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getReplyTo", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetReplyToDestination( System.IntPtr opaqueMessage, ref DestinationStruct opaqueDestinationStruct, uint bufferSize );

        /// <summary>
        /// Declared ref like the getter even though the struct is input here. The caller must
        /// therefore pass an assigned variable rather than a temporary value; MessageSetDestination
        /// works the same way.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setReplyTo", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetReplyToDestination( System.IntPtr opaqueMessage, ref DestinationStruct opaqueDestinationStruct, uint bufferSize );

        /// <summary>
        /// Takes only the message, like the other delete imports, so no buffer or size goes with
        /// it.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteReplyTo", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteReplyToDestination( System.IntPtr opaqueMessage );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setDestination", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetDestination( System.IntPtr opaqueMessage, ref DestinationStruct opaqueDestinationStruct, uint bufferSize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getDestination", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetDestination( System.IntPtr opaqueMessage, ref DestinationStruct opaqueDestinationStruct, uint bufferSize );

        /// <summary>
        /// The sender id, application message type, application message id and correlation id
        /// getters all return an nint by ref. Each matching setter also takes an nint, so these
        /// values travel as pointers in both directions.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getSenderId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetSenderId( System.IntPtr opaqueMessage, ref nint opaqueSenderId );

        /// <summary>
        /// The nint goes by value. This declaration neither copies nor frees the memory it points
        /// to, so that memory stays the caller's to manage.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setSenderId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetSenderId( System.IntPtr opaqueMessage, nint senderId );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteSenderId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteSenderId( System.IntPtr opaqueMessage );

        /// <summary>
        /// Same ref nint shape as MessageGetSenderId, so the caller's variable is assigned before
        /// the call.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getApplicationMsgType", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetApplicationMessageType( System.IntPtr opaqueMessage, ref nint opaqueApplicationMessageType );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setApplicationMsgType", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetApplicationMessageType( System.IntPtr opaqueMessage, nint applicationMessageType );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteApplicationMsgType", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteApplicationMessageType( System.IntPtr opaqueMessage );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getApplicationMessageId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetApplicationMessageId( System.IntPtr opaqueMessage, ref nint opaqueApplicationMessageId );

        /// <summary>
        /// Unlike the other getters, this one also takes a session handle, so it needs a live
        /// session as well as the message. MessageSetReplyToSuffix likewise takes a message, a
        /// session and a pointer.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getDestinationTopicSuffix", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetDestinationTopicSuffix( System.IntPtr opaqueMessage, System.IntPtr opaqueSession, ref nint destinationTopicSuffix );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setApplicationMessageId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetApplicationMessageId( System.IntPtr opaqueMessage, nint applicationMessageId );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteApplicationMessageId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteApplicationMessageId( System.IntPtr opaqueMessage );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getCorrelationId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetCorrelationId( System.IntPtr opaqueMessage, ref nint opaqueCorrelationId );

        /// <summary>
        /// This is the only import in the class with an explicit CallingConvention; the rest use
        /// the DllImport default, Winapi. Winapi means StdCall on 32-bit Windows and the platform
        /// default elsewhere. On 64-bit targets the conventions coincide, so the difference shows
        /// only on 32-bit Windows.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setCorrelationId", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetCorrelationId( System.IntPtr opaqueMessage, nint correlationId );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteCorrelationId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteCorrelationId( System.IntPtr opaqueMessage );

        /// <summary>
        /// The sequence number getters fill a ulong by reference and the setter takes one by value.
        /// The full 64-bit range passes without a sign change; for example, ulong.MaxValue is
        /// 18446744073709551615 on both sides.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getSequenceNumber", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetSequenceNumber( System.IntPtr opaqueMessage, ref ulong opaqueSequenceNumber );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getTopicSequenceNumber", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetTopicSequenceNumber( System.IntPtr opaqueMessage, ref ulong opaqueSequenceNumber );

        /// <summary>
        /// The ulong goes by value, matching the type the getters above return.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setSequenceNumber", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetSequenceNumber( System.IntPtr opaqueMessage, ulong sequenceNumber );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteSequenceNumber", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteSequenceNumber( System.IntPtr opaqueMessage );

        /// <summary>
        /// The managed names say Rx and Tx while the exports say Rcv and Sender. Both timestamps
        /// are signed 64-bit values read through ref. MessageGetTxTimestamp pairs by export name
        /// with MessageSetSenderTimestamp.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getRcvTimestamp", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetRxTimestamp( System.IntPtr opaqueMessage, ref long opaqueTimeStamp );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getSenderTimestamp", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetTxTimestamp( System.IntPtr opaqueMessage, ref long opaqueTimeStamp );

        /// <summary>
        /// The class of service is a uint read through ref and set by value, like the delivery mode
        /// below.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getClassOfService", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetClassOfService( System.IntPtr opaqueMessage, ref uint opaqueClassOfService );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setClassOfService", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetClassOfService( System.IntPtr opaqueMessage, uint classOfService );

        /// <summary>
        /// Delivery mode travels as a raw uint rather than an enum, so the managed signature
        /// accepts any 32-bit value.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getDeliveryMode", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetDeliveryMode( System.IntPtr opaqueMessage, ref uint opaqueDeliveryMode );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setDeliveryMode", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetDeliveryMode( System.IntPtr opaqueMessage, uint deliveryMode );

        /// <summary>
        /// The ulong id read here has the same type as the msgId that FlowSendAck takes, so it can
        /// be handed on without conversion.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getMsgId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetADMessageId( System.IntPtr opaqueMessage, ref ulong opaqueMessageId );

        /// <summary>
        /// Like MessageIsDiscardIndication, MarshalAs I1 reads a one-byte native result as bool.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isRedelivered", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs( UnmanagedType.I1 )]
        public static extern bool MessageIsRedelivered( System.IntPtr opaqueMessage );

        /// <summary>
        /// The count bounds the index passed to MessageGetConsumerIAtIndex. With a uint count of 0,
        /// count - 1 wraps to 4294967295, so loops test index &lt; count rather than index &lt;=
        /// count - 1.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getConsumerIdCount", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetConsumerIdCount( System.IntPtr opaqueMessage, ref uint consumerIdCount );

        /// <summary>
        /// The index goes by value and the id comes back through ref uint, so each call reads one
        /// id.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getConsumerId", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetConsumerIAtIndex( System.IntPtr opaqueMessage, uint index, ref uint consumerId );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getConsumerIdPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetConsumerIdPtr( System.IntPtr opaqueMessage, out nint opaqueBuffer, ref uint bufferSize );

        /// <summary>
        /// Same out pointer and ref uint length as the other MessageGet...Ptr imports, written with
        /// IntPtr rather than nint.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getCorrelationTagPtr", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetCorrelationTagPtr( IntPtr opaqueMessage, out IntPtr opaqueBuffer, ref uint bufferSize );

        /// <summary>
        /// The timestamp is a signed long passed by value, the same type MessageGetTxTimestamp
        /// returns.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setSenderTimestamp", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetSenderTimestamp( System.IntPtr opaqueMessage, long sequenceNumber );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteSenderTimestamp", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteSenderTimestamp( System.IntPtr opaqueMessage );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setReplyToSuffix", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetReplyToSuffix( nint opaqueMessage, nint opaqueSession, nint applicationMessageId );

        /// <summary>
        /// hintSize is forwarded as given, and the new map handle comes back through the ref
        /// argument. MessageSetUserPropertyMap takes a map handle by value to attach it to a
        /// message.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_createUserPropertyMap", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageCreateUserPropertyMap( System.IntPtr opaqueMessage, ref System.IntPtr opaqueMapContainer, uint hintSize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setUserPropertyMap", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetUserPropertyMap( System.IntPtr opaqueMessage, System.IntPtr opaqueMapContainer );

        /// <summary>
        /// Content type and encoding are passed as nint in both directions: the getters use ref and
        /// the setters pass by value. Each has a delete import that takes only the message.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getHttpContentType", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetHttpContentType( nint opaqueMessage, ref nint type );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setHttpContentType", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetHttpContentType( nint opaqueMessage, nint type );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteHttpContentType", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteHttpContentType( nint opaqueMessage );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getHttpContentEncoding", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetHttpContentEncoding( System.IntPtr opaqueMessage, ref nint encoding );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setHttpContentEncoding", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetHttpContentEncoding( System.IntPtr opaqueMessage, nint encoding );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_deleteHttpContentEncoding", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageDeleteHttpContentEncoding( nint opaqueMessage );

        /// <summary>
        /// Priority is a signed int in both directions, so the signature itself does not restrict
        /// the range; negative values type-check.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getPriority", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetPriority( System.IntPtr opaqueMessage, ref int priority );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setPriority", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetPriority( nint opaqueMessage, int priority );
        #endregion

        #region Container methods

        /// <summary>
        /// Closing takes the handle by ref like the other release calls, so the library sees the
        /// caller's own variable. The container imports set no CharSet, which changes nothing
        /// because none of them passes a managed string.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_closeMapStream", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTCloseContainer( ref System.IntPtr opaqueMapContainer );

        /// <summary>
        /// Takes the handle by value, so the caller's variable is unchanged.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_rewind", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTRewindContainer( System.IntPtr opaqueMapContainer );

        /// <summary>
        /// A raw byte result, tested against zero at the call site like the message flag getters.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_hasNextField", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern byte SDTContainerHasNext( System.IntPtr opaqueMapContainer );

        /// <summary>
        /// Creates the container inside a message and returns its handle through out, with size
        /// passed as a uint. SDTCreateMap and SDTCreateStream take a caller-supplied buffer and
        /// size instead of a message.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_createBinaryAttachmentMap", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTCreateBinaryAttachmentMapInMessage( System.IntPtr opaqueMessage, out System.IntPtr opaqueMapContainer, uint size );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_createBinaryAttachmentStream", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTCreateBinaryAttachmentStreamInMessage( System.IntPtr opaqueMessage, out System.IntPtr opaqueMapContainer, uint size );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_createStream", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTCreateStream( out nint opaqueStreamContainer, nint buffer, uint bufferSize );

        /// <summary>
        /// The new handle comes first, as an out parameter, followed by the raw buffer pointer and
        /// its uint size. The argument order here differs from the message-based creators above.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_createMap", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTCreateMap( out System.IntPtr opaqueMapContainer, nint buffer, uint bufferSize );

        /// <summary>
        /// Both handles go by value, so neither of the caller's variables changes.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setBinaryAttachmentContainer", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTSetBinaryAttachmentContainer( System.IntPtr opaqueMessage, System.IntPtr opaqueContainer );

        /// <summary>
        /// Fills the caller's struct in place and returns the field's name as an address through
        /// the last ref argument. fieldStructSize gives the size of the caller's struct, for
        /// example Marshal.SizeOf(typeof(SDTField_Struct)).
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getNextField", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetNextField( nint opaqueMapContainer, ref SDTField_Struct fieldValue, uint fieldStructSize, ref nint fieldNameStr );

        /// <summary>
        /// Compared with SDTGetNextField, the name goes in rather than coming out. It is a pointer
        /// the caller prepares, for example with Marshal.StringToHGlobalAnsi.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getField", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetFieldByName( nint opaqueMapContainer, ref SDTField_Struct fieldValue, uint fieldStructSize, nint fieldNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_deleteField", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTDeleteField( nint opaqueMapContainer, nint fieldNameStr );
         
        /// <summary>
        /// SDTOpenSubMap and SDTGetSubMap, and likewise the two sub-stream imports, have identical
        /// managed signatures and differ only in the export they bind. The compiler will not flag a
        /// call that uses one in place of the other.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_openSubMap", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTOpenSubMap( System.IntPtr opaqueParentContainer, out System.IntPtr opaqueMapContainer, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_openSubStream", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTOpenSubStream( System.IntPtr opaqueParentContainer, out System.IntPtr opaqueStreamContainer, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getSubMap", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetSubMap( System.IntPtr opaqueParentContainer, out System.IntPtr opaqueMapContainer, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getSubStream", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetSubStream( System.IntPtr opaqueParentContainer, out System.IntPtr opaqueStreamContainer, nint mapNameStr );

        /// <summary>
        /// Every SDTAdd import takes the parent container first and the field name pointer last.
        /// The value, when there is one, sits between them.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addNull", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddNull( System.IntPtr opaqueParentContainer, nint mapNameStr );

        /// <summary>
        /// Booleans go in as a byte, for example 1 for true and 0 for false. SDTGetBoolean returns
        /// the same byte type through out.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addBoolean", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddBoolean( nint opaqueParentContainer, byte boolean, nint mapNameStr );

        /// <summary>
        /// Each integer width has its own export and a managed parameter of matching size, so
        /// exactly 1, 2, 4 or 8 bytes are passed. For example, ushort goes with addUint16 and long
        /// with addInt64.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addUint8", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddUint8( nint opaqueParentContainer, byte uint8, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addInt8", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddInt8( nint opaqueParentContainer, sbyte int8, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addUint16", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddUint16( nint opaqueParentContainer, ushort _uint16, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addInt16", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddInt16( nint opaqueParentContainer, short _int16, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addUint32", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddUint32( nint opaqueParentContainer, uint _uint32, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addInt32", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddInt32( System.IntPtr opaqueParentContainer, int _int32, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addUint64", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddUint64( System.IntPtr opaqueParentContainer, ulong _uint64, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addInt64", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddInt64( System.IntPtr opaqueParentContainer, long _int64, nint mapNameStr );

        /// <summary>
        /// The wide character is a four-byte int, not a two-byte C# char. A char such as 'A'
        /// converts implicitly to 65, and code points above 0xFFFF also fit.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addWchar", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddWChar( nint opaqueParentContainer, int wchar, nint mapNameStr );

        /// <summary>
        /// The bytes come from a raw pointer plus a uint length, so a managed byte[] is pinned or
        /// copied to native memory first. For a 16-byte array, byteArrayLength is 16.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addByteArray", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddByteArray( nint opaqueParentContainer, nint byteArray, uint byteArrayLength, nint mapNameStr );

        /// <summary>
        /// Same pointer and uint length shape as SDTAddByteArray, as is SDTAddUnknownField below.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addSmf", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddSmfMessage( System.IntPtr opaqueParentContainer, nint smfMessage, uint smfMessageLength, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addAppDefinedField", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddUnknownField( nint opaqueParentContainer, nint unknownField, uint length, nint mapNameStr );

        /// <summary>
        /// The sub-container handle goes by value and stays in the caller's variable after the
        /// call.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addContainer", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddContainer( nint opaqueParentContainer, nint opaqueSubContainer, nint mapNameStr );

        /// <summary>
        /// Float and double pass as 4-byte and 8-byte values without conversion. An int argument
        /// converts implicitly to float and is exact only up to 16777216 in magnitude.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addFloat", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddFloat( nint opaqueParentContainer, float _float, nint mapNameStr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addDouble", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddDouble( nint opaqueParentContainer, double _double, nint mapNameStr );

        /// <summary>
        /// The string value, like the name, is a pointer the caller prepares.
        /// Marshal.StringToHGlobalAnsi, for example, produces a zero-terminated copy.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addString", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddString( nint opaqueParentContainer, nint _string, nint mapNameStr );

        /// <summary>
        /// Same ref struct plus size pattern as the message destination imports, followed by the
        /// name pointer.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_addDestination", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTAddDestination( nint opaqueParentContainer, ref DestinationStruct destination, uint destinationStructSize, nint mapNameStr );

        /// <summary>
        /// Returns only a ReturnCode, so the code is the whole result for a null field.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getNull", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetNull( nint opaqueMapContainer, nint name );

        /// <summary>
        /// Each getter writes through an out parameter, which C# lets the caller pass without
        /// assigning first. Check the ReturnCode before using the out value.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getBoolean", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetBoolean( nint opaqueMapContainer, out byte _bool, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getUint8", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetUint8( nint opaqueMapContainer, out byte _uint8, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getInt8", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetInt8( nint opaqueMapContainer, out sbyte _int8, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getInt16", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetInt16( nint opaqueMapContainer, out short _int16, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getUint16", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetUint16( nint opaqueMapContainer, out ushort _uint16, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getUint32", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetUint32( nint opaqueMapContainer, out uint _uint32, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getInt32", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetInt32( nint opaqueMapContainer, out int _int32, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getUint64", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetUint64( nint opaqueMapContainer, out ulong _int8, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getInt64", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetInt64( nint opaqueMapContainer, out long _int8, nint name );

        /// <summary>
        /// Returns the wide character as an int, matching SDTAddWChar.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getWchar", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetIntWChar( nint opaqueMapContainer, out int _wchar, nint name );

        /// <summary>
        /// The length comes back through out rather than ref. Unlike the message Ptr getters, the
        /// caller passes no capacity in.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getSmfPtr", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetSmfPtr( nint opaqueMapContainer, out nint smfMsgPtr, out uint smfMsgLength, nint name );

        /// <summary>
        /// Returns a native pointer and its length. Marshal.Copy(ptr, array, 0, (int)length) makes
        /// a managed copy, which is an empty array for a length of 0.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getByteArrayPtr", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetByteArrayPtr( nint opaqueMapContainer, out nint arrayOfBytes, out uint arrayLength, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getFloat", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetFloat( nint opaqueMapContainer, out float _float, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getDouble", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetDouble( nint opaqueMapContainer, out double _double, nint name );

        /// <summary>
        /// No length comes back, so the string's end is found from its content, for example the
        /// zero byte at which Marshal.PtrToStringAnsi stops.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getStringPtr", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetStringPtr( nint opaqueMapContainer, out nint stringPtr, nint name );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_container_getDestination", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SDTGetDestination( nint opaqueMapContainer, ref DestinationStruct destPtr, uint destinationStructSize, nint name );

        /// <summary>
        /// Binds the same export as MessgeGetBinaryAttachmentField in the message region, with the
        /// same argument types, so either name reaches talvoVio_msg_getBinaryAttachmentField.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getBinaryAttachmentField", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetBinaryAttachmentField( System.IntPtr opaqueMessage,  ref SDTField_Struct fieldValue, uint fieldStructSize );

        #endregion Container methods

        #region Stat

        /// <summary>
        /// Takes the statistic selector as a plain int and an index as a uint, and writes the
        /// counter through ref ulong. No message handle is passed, so the value is not tied to any
        /// one message.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getStat", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode GetMessgeLevelStat( int enumValue, uint index, ref ulong value );

        #endregion

        #region TTL/Expiration/DMQ/Elidiing methods

        /// <summary>
        /// Time to live and expiration are both signed 64-bit values, set by value and read through
        /// ref. The signature allows 0 and negative values.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setTimeToLive", ExactSpelling = true ), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetTimeToLive( System.IntPtr opaqueMessagePtr, long timeToLive );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getTimeToLive", ExactSpelling = true ), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetTimeToLive( System.IntPtr opaqueMessagePtr, ref long _timeToLive );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setExpiration", ExactSpelling = true ), SuppressUnmanagedCodeSecurity ]
        public static extern ReturnCode MessageSetExpiration( System.IntPtr opaqueMessagePtr, long expiration );

        /// <summary>
        /// Read through ref long like MessageGetTimeToLive, so the caller's variable is assigned
        /// first.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_getExpiration", ExactSpelling = true ), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageGetExpiration( System.IntPtr opaqueMessagePtr, ref long _expiration );

        /// <summary>
        /// The getter returns a raw byte, while MessageSetDMQEligible takes a bool marshalled as
        /// four bytes. The eliding and ack-immediately pairs below have the same split.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isDMQEligible", ExactSpelling = true ), SuppressUnmanagedCodeSecurity ]
        public static extern byte MessageIsDMQEligible( System.IntPtr opaqueMessagePtr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setDMQEligible", ExactSpelling = true ), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetDMQEligible( System.IntPtr opaqueMessagePtr, bool isReplyMsg );

        /// <summary>
        /// Raw byte result, tested against zero at the call site.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isElidingEligible", ExactSpelling = true), SuppressUnmanagedCodeSecurity ]
        public static extern byte MessageIsElidingEligible( System.IntPtr opaqueMessagePtr );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setElidingEligible", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetElidingEligible( System.IntPtr opaqueMessagePtr, bool isReplyMsg );

        /// <summary>
        /// The bool is marshalled as a four-byte value, like the other bool setters without
        /// MarshalAs.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_setAckImmediately", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode MessageSetAckImmediately( System.IntPtr opaqueMessagePtr, bool ackImmediately );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_msg_isAckImmediately", ExactSpelling = true), SuppressUnmanagedCodeSecurity]
        public static extern byte MessageGetIsAckImmediately( System.IntPtr opaqueMessagePtr );

        #endregion TTL/Expiration/DMQ/Elidiing methods

        #region Cache API
        
        /// <summary>
        /// The property array is marshalled as a pointer to its first element and is only
        /// guaranteed to stay in place during the call. The new cache session handle comes back
        /// through out and pairs by name with SolcacheDestroySession, which takes it by ref.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_createCacheSession", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SolcacheCreateSession( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueSession, out nint opaqueCacheSession );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_cacheSession_destroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SolcacheDestroySession( ref nint opaqueCacheSession );

        /// <summary>
        /// The callback delegate must stay referenced until every event for this request has been
        /// delivered. If it is collected earlier, the native side ends up calling into freed
        /// memory. The library name is written as a literal here and matches BRARARIA_DLL_NAME; keep
        /// the two equal if either is renamed.
        /// </summary>
        [DllImport("libtalvovio", EntryPoint = "talvoVio_cacheSession_sendCacheRequest", ExactSpelling = true, CharSet = CharSet.Ansi), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SolcacheSendCacheRequest(
            nint opaqueCacheSession, nint topic, ulong cacheRequestId, SolCacheEventCallbackFunc callback,
            nint user, uint cacheRequestFlags, uint cacheSubscribeFlags);

        /// <summary>
        /// Same arguments as SolcacheSendCacheRequest, plus start and end sequence ids as signed
        /// longs. The callback is marshalled to a function pointer in the same way, so the same
        /// delegate lifetime rule applies; this import names the library through BRARARIA_DLL_NAME.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_cacheSession_sendCacheRequestSequence", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SolcacheSendCacheRequestSequence( 
            nint opaqueCacheSession, nint topic, ulong cacheRequestId, SolCacheEventCallbackFunc callback,
            nint user, uint cacheRequestFlags, uint cacheSubscribeFlags, long startSeqId, long endSeqId );
        /// <summary>
        /// Takes only the cache session, with no cacheRequestId, so it does not target one request.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_cacheSession_cancelCacheRequests", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SolcacheCancelCacheRequests( nint opaqueCacheSession );


        #endregion Cache API

        #region Timer

        /// <summary>
        /// The timer id comes back through ref uint, updating the caller's variable in place. Keep
        /// the delegate referenced for as long as the timer can fire, because the function pointer
        /// the marshaller hands over does not keep the delegate alive.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_context_startTimer", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ContextStartTimer( nint opaqueContext, TimerMode timerMode, uint durationMsecs,
                                                          Context_Timer_Callback callback, nint user, ref uint timerId );

        /// <summary>
        /// Stopping also takes the id by ref, which lets the native side write to the caller's
        /// variable. A copy of the id taken beforehand is unaffected.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_context_stopTimer", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ContextStopTimer( nint opaqueContext, ref uint timerId );

        #endregion Timer

        #region Version and logging

        /// <summary>
        /// The version arrives as an address through ref. Converting it to a managed string is a
        /// separate step at the call site.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_version_get", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode GetVersion( ref nint version );

        /// <summary>
        /// Binds an export whose name starts with an underscore. Because ExactSpelling is set, the
        /// runtime looks up that literal name; the same applies to the log output and the two
        /// dispatch-destroy registrations.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "_talvoVio_version_set", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SetVersion( nint version );

        /// <summary>
        /// The delegate becomes a native function pointer that does not keep it alive. The delegate
        /// object must stay referenced for as long as the native side can call it.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_log_setCallback", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode LogSetCallback( LogCallbackHandler callback, nint user );

        /// <summary>
        /// Both enums are passed as their underlying integer values.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_log_setFilterLevel", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode LogSetFilterLevel( SDKLogCategory category, SolLogLevel level );

        /// <summary>
        /// Both strings are marshalled as LPStr: for each call, the marshaller makes a
        /// zero-terminated ANSI copy, passes its address and frees it after the call returns, so
        /// the pointers are valid only during the call. A null string becomes a null pointer. Being
        /// private, it is reachable only from inside this class.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "_talvoVio_log_output", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        private static extern ReturnCode LogOutput( SDKLogCategory category, SolLogLevel level, [MarshalAs( UnmanagedType.LPStr )] string format, [MarshalAs( UnmanagedType.LPStr )] string arglist );

        #endregion Version and logging

        #region Client and context

        /// <summary>
        /// Takes the initial log level and a property array. As with the other nint[] arguments, a
        /// null array is marshalled as a null pointer.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_initialize", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ClientInitialize( SolLogLevel initialSDKLogLevel, [MarshalAs( UnmanagedType.LPArray )] nint[] properties );

        /// <summary>
        /// Takes no handle, so it works on library-wide state rather than on one context or
        /// session.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_cleanup", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ClientCleanup();

        /// <summary>
        /// funcInfo goes by ref with its size as a uint, for example
        /// Marshal.SizeOf(typeof(ContextCreateFuncInfo)). The new context handle is written through
        /// out and is the handle SessionCreate takes.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_context_create", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ContextCreate( [MarshalAs( UnmanagedType.LPArray )] nint[] props, out nint opaqueContext, ref ContextCreateFuncInfo funcInfo, uint funcInfoSize );

        /// <summary>
        /// Release by ref, so the native side sees the caller's own variable.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_context_destroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ContextDestroy( ref nint opaqueContext );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_context_processEvents", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ContextProcessEvents( nint opaqueContext );

        #endregion Client and context

        #region Session

        /// <summary>
        /// The caller supplies a name pointer plus an output buffer and its size in sizet. For
        /// example, with a 256-byte buffer from Marshal.AllocHGlobal(256), sizet is 256.
        /// FlowGetProperty has the same shape.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_getProperty", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionGetProperty( nint opaqueSession, nint propertyName, nint buffer, uint sizet );

        /// <summary>
        /// Here the name comes before the struct, unlike SDTGetFieldByName. Both take a name
        /// pointer, a ref SDTField_Struct and a uint size, but the argument order differs.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_getCapability", ExactSpelling = true ), SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionGetCapability( nint opaqueSession, nint fieldNameStr, ref SDTField_Struct fieldValue, uint fieldStructSize );

        /// <summary>
        /// Writes into the caller's buffer of sizet bytes, like SessionGetProperty without a name
        /// argument; the temporary topic variant below is the same.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_createTemporaryQueueName", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionCreateTemporaryQueueName( nint opaqueSession, nint buffer, uint sizet );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_createTemporaryTopicName", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionCreateTemporaryTopicName( nint opaqueSession, nint buffer, uint sizet );

        /// <summary>
        /// MarshalAs I1 reads the one-byte native result as bool.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_isCapable", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs( UnmanagedType.I1 )]
        public static extern bool SessionIsCapable( nint opaqueSession, nint fieldNameStr );

        /// <summary>
        /// Takes the context handle from ContextCreate and writes the new session through out. The
        /// callback info goes by ref with its size, as with ContextCreate.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_create", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionCreate( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueContext, out nint opaqueSession, ref Session_CreateFuncInfoV2 funcInfo, uint funcInfoSize );

        /// <summary>
        /// Passes the property array, a uint flags word, a correlation tag pointer and an output
        /// buffer, qnnNamePtr, with its length. SessionDeprovision takes the same leading arguments
        /// without the buffer.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_endpointProvision", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionProvision( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueSession, uint provisionFlags, nint correlationTag, nint qnnNamePtr, uint qnnNameSize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_endpointDeprovision", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionDeprovision( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueSession, uint provisionFlags, nint correlationTag );

        /// <summary>
        /// Binds the same talvoVio_session_modifyProperties export, with the same parameters, as
        /// SessionModifyProperties further down, so the two managed names are interchangeable.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_modifyProperties", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ModifyProperties( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray )] nint[] props );

        /// <summary>
        /// Takes a property array, a uint flags word and a correlation tag pointer.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_modifyClientInfo", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode ModifyClientInfo( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray )] nint[] props, uint flags, nint correlationTag_p );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_destroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionDestroy( ref nint opaqueSession );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_modifyProperties", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionModifyProperties( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray )] nint[] props );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_connect", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionConnect( nint opaqueSession );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_startAssuredPublishing", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionStartADPublishing( nint opaqueSession );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_disconnect", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionDisconnect( nint opaqueSession );

        /// <summary>
        /// The ulong array is marshalled as a pointer to its first element. Being blittable, it is
        /// pinned, so native writes land directly in the managed array. arraySize travels
        /// separately, for example 64 for a new ulong[64], and should not exceed the array's
        /// length, because the marshaller passes no length of its own.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_getRxStats", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionGetRxStats( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray )] ulong[] rxStats_p, uint arraySize );

        /// <summary>
        /// Reads a single counter chosen by the Stats_Rx value into a ref ulong.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_getRxStat", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionGetRxStat( nint opaqueSession, Stats_Rx rxStatType, ref ulong rxStat_p );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_getTxStats", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionGetTxStats( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray )] ulong[] txStats_p, uint arraySize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_getTxStat", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionGetTxStat( nint opaqueSession, Stats_Tx rxStatType, ref ulong rxStat_p );

        /// <summary>
        /// The BufInfo structs are passed as an array through one pointer, and bufInfoSize goes
        /// with them as a separate uint.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_send", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionSend( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeConst = 7 )] BufInfo[] bufInfoPtrs, uint bufInfoSize, uint sendFlags );

        /// <summary>
        /// Sends one message given by its handle, passed by value.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_sendMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionSendV2( nint opaqueSession, nint opaqueMessage );

        /// <summary>
        /// numMsgsSent comes back by ref. Comparing it with msgArrayLength, for example 3 sent of 5
        /// passed, shows whether all the messages were taken.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_sendMultipleMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionSendV2Multiple( nint opaqueSession, [MarshalAs( UnmanagedType.LPArray )] nint[] opaqueMessages, uint msgArrayLength, ref uint numMsgsSent );

        /// <summary>
        /// The reply arrives as a new message handle through out. The timeout is a uint here, while
        /// FlowReceiveMsg takes a signed int.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_sendRequest", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionSendRequest( nint opaqueSession, nint opaqueMessage, out nint opaqueReplyMessage, uint timeout );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_sendReply", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionSendReply( nint opaqueSession, nint opaqueMessage, nint opaqueReplyMessage );

        /// <summary>
        /// Here the correlation tag is a uint passed by value, whereas the other subscription and
        /// provisioning imports take it as an nint pointer.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_dteUnsubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionDTEUnsubscribe( nint opaqueSession, nint dteName, uint correlationTag );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_clearStats", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionClearStats( nint opaqupeSession );

        /// <summary>
        /// The topic goes as a pointer the caller prepares, alongside the session handle.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_validateTopic", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionValidateTopic( nint opaqupeSession, nint topicName );

        /// <summary>
        /// funcInfo_p goes by ref, so the marshaller passes its address. The unsubscribe import
        /// below takes the same struct type and argument order.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_topicSubscribeWithDispatch", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionTopicSubscribeWithDispatch( nint opaqueSession, uint flags, nint topicSubscriptionStr_p, ref Session_rxMsgDispatchFuncInfo funcInfo_p, nint correlationTag_p );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_topicUnsubscribeWithDispatch", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionTopicUnsubscribeWithDispatch( nint opaqueSession, uint flags, nint topicSubscriptionStr_p, ref Session_rxMsgDispatchFuncInfo funcInfo_p, nint correlationTag_p );

        /// <summary>
        /// The endpoint property array has no explicit MarshalAs. A nint[] parameter is still
        /// marshalled as a pointer to its first element by default, the same as the LPArray arrays
        /// elsewhere.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_endpointTopicSubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionTopicSubscribeToEndpoint( nint[] endpointProps, nint opaqueSession, uint flags, nint topicSubscriptionStr_p, nint correlationTag_p );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_endpointTopicUnsubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionTopicUnsubscribeFromEndpoint( nint[] endpointProps, nint opaqueSession, uint flags, nint topicSubscriptionStr_p, nint correlationTag_p );

        /// <summary>
        /// Takes an existing session handle and writes the transacted session through out; the
        /// imports in the Transacted session region take that handle.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_createTransactedSession", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionCreateTransactedSession( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueSession, out nint opaqueTransactedSession, nint rfu_p );

        /// <summary>
        /// MarshalAs FunctionPtr states explicitly that the delegate goes over as a function
        /// pointer. As with every callback here, the delegate object must stay referenced while the
        /// native side can call it.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "_talvoVio_session_registerForTopicDispatchDestroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode SessionRegisterForTopicDispatchDestroy( nint opaqueSession, [MarshalAs( UnmanagedType.FunctionPtr )] SessionTopicDispatchDestroyCallback callback_p );

        #endregion Session

        #region Transacted session

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_transactedSession_destroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TransactedSessionDestroy( ref nint opaqueTransactedSession );

        /// <summary>
        /// Sends a message handle through the transacted session rather than the plain session.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_transactedSession_sendMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TransactedSessionSend( nint opaqueTransactedSession, nint opaqueMsg );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_transactedSession_commit", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TransactedSessionCommit( nint opaqueTransactedSession );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_transactedSession_rollback", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TransactedSessionRollback( nint opaqueTransactedSession );

        /// <summary>
        /// Same parameters as FlowCreate, but with a transacted session handle in place of a
        /// session handle. Both are nint, so the compiler does not catch passing one kind of handle
        /// for the other.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_transactedSession_createFlow", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TransactedSessionCreateFlow( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueTransactedSession, out nint opaqueFlow, ref Flow_CreateFuncInfoV2 funcInfo, uint funcInfoSize );

        /// <summary>
        /// Writes into the caller's buffer of sizet bytes, the same shape as
        /// SessionCreateTemporaryQueueName.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_transactedSession_getSessionName", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TransactedSessionGetSessionName( nint opaqueTransactedSession, nint buffer, uint sizet );

        #endregion Transacted session

        #region Flow

        /// <summary>
        /// Takes the session handle and writes the new flow through out. funcInfo goes by ref with
        /// its size, as with SessionCreate.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_createFlow", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowCreate( [MarshalAs( UnmanagedType.LPArray )] nint[] props, nint opaqueSession, out nint opaqueFlow, ref Flow_CreateFuncInfoV2 funcInfo, uint funcInfoSize );

        /// <summary>
        /// Release by ref, like the session and context destroy imports.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_destroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowDestroy( ref nint opaqueFlow );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_stop", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowStop( nint opaqueFlow );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_start", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowStart( nint opaqueFlow );

        /// <summary>
        /// Same pinned ulong array and separate size as SessionGetRxStats.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_getRxStats", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowGetRxStats( nint opaqueFlow, [MarshalAs( UnmanagedType.LPArray )] ulong[] rxStatsArray, uint rxStatsArraySize );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_getRxStat", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowGetRxStat( nint opaqueFlow, Stats_Rx rxStatType, ref ulong rxStatValue );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_getTxStat", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowGetTxStat( nint opaqueFlow, Stats_Tx txStatType, ref ulong txStatValue );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_clearStats", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowClearStats( nint opaqueFlow );

        /// <summary>
        /// msgId is a ulong, the same type MessageGetADMessageId returns.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_sendAck", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowSendAck( nint opaqueFlow, ulong msgId );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_getProperty", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowGetProperty( nint opaqueFlow, nint propertyName, nint buffer, uint sizet );

        /// <summary>
        /// Flow-level counterpart of the session dispatch subscription. It takes
        /// Flow_rxMsgDispatchFuncInfo by ref.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_topicSubscribeWithDispatch", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowTopicSubscribeWithDispatch( nint opaqueFlow, uint flags, nint topicSubscriptionStr_p, ref Flow_rxMsgDispatchFuncInfo funcInfo_p, nint correlationTag_p );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_topicUnsubscribeWithDispatch", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowTopicUnsubscribeWithDispatch( nint opaqueFlow, uint flags, nint topicSubscriptionStr_p, ref Flow_rxMsgDispatchFuncInfo funcInfo_p, nint correlationTag_p );

        /// <summary>
        /// Same function-pointer rule as the session registration: the delegate must stay
        /// referenced while it can be called.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "_talvoVio_flow_registerForTopicDispatchDestroy", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowRegisterForTopicDispatchDestroy( nint opaqueFlow, [MarshalAs( UnmanagedType.FunctionPtr )] FlowTopicDispatchDestroyCallback callback_p );

        /// <summary>
        /// The timeout is a signed int, unlike SessionSendRequest's uint. The received message
        /// handle comes back through out.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_flow_receiveMsg", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode FlowReceiveMsg( nint opaqueFlow, out nint msg_p, int timeout );

        #endregion Flow

        #region Subscriptions

        /// <summary>
        /// namespaces is a pointer array, isFilter is an int flag passed as 0 or nonzero rather
        /// than as a bool, and consumerId is a uint.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_xmlSubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode XmlSubscribe( nint opaqueSession, nint xmlSubscription, [MarshalAs( UnmanagedType.LPArray )] nint[] namespaces, int isFilter, uint consumerId );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_xmlUnsubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode XmlUnSubscribe( nint opaqueSession, nint xmlSubscription, [MarshalAs( UnmanagedType.LPArray )] nint[] namespaces, int isFilter, uint consumerId );

        /// <summary>
        /// The topic goes as a pointer; the Ext variants add a flags word before it.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_topicSubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TopicSubscribe( nint opaqueSession, nint topicSubscription );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_topicUnsubscribe", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TopicUnSubscribe( nint opaqueSession, nint topicSubscription );

        /// <summary>
        /// The flags here are a signed int, while the dispatch and endpoint subscribe imports take
        /// uint flags.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_topicSubscribeExt", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TopicSubscribeExt( nint opaqueSession, int flags, nint topicSubscription );

        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_session_topicUnsubscribeExt", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode TopicUnSubscribeExt( nint opaqueSession, int flags, nint topicSubscription );

        #endregion Subscriptions

        #region Errors and naming

        /// <summary>
        /// Returns a pointer, not a struct, so the caller reads the error details from native
        /// memory. This is not Marshal.GetLastWin32Error, and no import in this class sets
        /// DllImport.SetLastError.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_getLastErrorInfo", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern nint GetLastError();

        /// <summary>
        /// Declared to return an SDKErrorInfo struct by value, unlike the pointer that GetLastError
        /// returns.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_resetLastErrorInfo", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern SDKErrorInfo ResetLastError();

        /// <summary>
        /// durable is a bool without MarshalAs, so it is marshalled as four bytes. The name is
        /// written into qnnNamePtr, whose capacity is given by qnnNameLength.
        /// </summary>
        [DllImport( BRARARIA_DLL_NAME, EntryPoint = "talvoVio_createQueueNetworkName", ExactSpelling = true, CharSet = CharSet.Ansi )]
        [SuppressUnmanagedCodeSecurity]
        public static extern ReturnCode CreateQueueNetworkName( nint namePtr, nint virtualRouterNamePtr, nint opaqueSession, bool durable, nint qnnNamePtr, uint qnnNameLength );

        #endregion Errors and naming



        /// <summary>
        /// typeof is evaluated once, in the static initializer, and the resulting Type object is
        /// kept for the lifetime of the process.
        /// </summary>
        internal static System.Type TYPE_CACHE_REQUEST_EVENT_ARGS = typeof( SolcacheEventCallBackInfoStruct );
        /// <summary>
        /// The cache request flags are separate bits, so they combine with bitwise OR. For example,
        /// NO_SUBSCRIBE | NOWAIT_REPLY is 0x01 | 0x10 = 0x11. Because these are static fields
        /// rather than const, they cannot appear in case labels or attribute arguments.
        /// </summary>
        internal static uint TALVOVIO_CACHEREQUEST_FLAGS_NO_SUBSCRIBE = 0x01;
        internal static uint TALVOVIO_CACHEREQUEST_FLAGS_LIVEDATA_FULFILL = 0x2;
        internal static uint TALVOVIO_CACHEREQUEST_FLAGS_LIVEDATA_QUEUE = 0x4;
        internal static uint TALVOVIO_CACHEREQUEST_FLAGS_LIVEDATA_FLOWTHRU = 0x8;
        /// <summary>
        /// 0x10 is the highest bit in this set, so combining all five flags gives 0x1F.
        /// </summary>
        internal static uint TALVOVIO_CACHEREQUEST_FLAGS_NOWAIT_REPLY = 0x10;

        /// <summary>
        /// Equals uint.MaxValue, 4294967295, with all 32 bits set, the same uint type as the
        /// timerId that ContextStartTimer and ContextStopTimer pass by ref.
        /// </summary>
        internal static uint INVALID_TIMER_ID = 0xffffffff;
    }
}
