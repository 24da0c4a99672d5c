/*
 * Wraps a native message handle behind the IMessage API. Each property read and write is forwarded
 * through MAdapter calls on that handle, and non-OK return codes are passed to Utilities guard
 * helpers. Most header getters read the native value once and keep it in a nullable or reference
 * field. The matching setters update that field only after the native write returns OK, so the
 * cache holds only values the native side accepted. Payload bytes, expiration, time-to-live and
 * the eligibility flags are read fresh on every call. Reset must clear the caches after the native
 * reset, and Dump fills a shared growable native buffer under a lock, retrying a bounded number of
 * times.
 */
using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
    /// <summary>
    /// Owns one native message handle, which is freed either by Dispose or, if Dispose is never
    /// called, by the finalizer.
    /// </summary>
    internal sealed class BasicMessageImpl : IMessage, IDisposable, IUnmanagedResource
    {
        #region Private Fields
        /// <summary>
        /// Argument given to DynamicUnmanagedBuffer.GrowIt after a dump did not fit; when GrowIt
        /// returns false for it, dumping stops and the fixed too-big text is returned instead.
        /// </summary>
        private static int TEN_MBs = 10000000;
        /// <summary>
        /// Initial value of m_internalMessageId, held until a value is assigned through the
        /// InternalMessageId setter.
        /// </summary>
        public static int INTERNAL_MSGID_NOT_SET = -1;
        /// <summary>
        /// Returned by both Dump overloads in place of real content when the buffer cannot be grown
        /// or eight passes have not produced a fit.
        /// </summary>
        private static readonly string MESSAGE_TOO_BIG_TO_DUMP = "Message is too big to dump its content";
        private static readonly string MESSAGE_DISPOSED_ERRMSG = "Cannot access a disposed message";

        /// <summary>
        /// Handle to the native message. A zero value is the disposed state tested by _IsDisposed,
        /// so the field must be zero only once the native memory is gone. NonSerialized keeps it
        /// out of binary serialization.
        /// </summary>
        [NonSerialized]
        private IntPtr m_opaqueMessagePtr = IntPtr.Zero;// opaque pointer is a poiter to the allocated memory of talvoVio_opaqueMsg_pt
        /// <summary>
        /// Cached copies of native header fields, where null means not read yet. A getter that
        /// finds the field absent natively returns its default without caching, so the next call
        /// asks the native side again.
        /// </summary>
        private IDestination m_destination = null;
        private IDestination m_replyTo = null;
        private MessageCacheStatus? m_cacheStatus = null;
        private MessageDeliveryMode? m_deliveryMode = null;
        private UserCos? m_userCos = null;
        private string m_senderId = null;
        private string m_correlationId = null;
        private string m_httpContentType = null;
        private string m_httpContentEncoding = null;
        /// <summary>
        /// NonSerialized keeps this caller-supplied object out of binary serialization; it is never
        /// passed to MAdapter.
        /// </summary>
        [NonSerialized]
        private object m_correlationKey = null;
        /// <summary>
        /// NonSerialized keeps the cached id out of binary serialization, so a deserialized copy
        /// would have to read it again.
        /// </summary>
        [NonSerialized]
        private long? m_adMessageId = null;
        private long? m_sequenceNumber = null;
        private long? m_receiveTimeStamp = null;
        private long? m_sendTimeStamp = null;
        private long? m_cacheRequestId = null;
        private long? m_topicSequenceNumber = null;
        private int? m_priority = null;
        /// <summary>
        /// Starts at INTERNAL_MSGID_NOT_SET; the InternalMessageId setter stores the new value here
        /// and also writes it to the native correlation tag.
        /// </summary>
        private long m_internalMessageId = BasicMessageImpl.INTERNAL_MSGID_NOT_SET;
        [NonSerialized]
        private bool? m_redelivered = null;
        private bool? m_discardIndication = null;
        private bool? m_deliverToOne = null;
        private string m_applicationMessageId = null;
        private string m_applicationMessageType = null;

        /// <summary>
        /// One logger shared by all instances; Dispose uses it to report failures to free the
        /// native message.
        /// </summary>
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(BasicMessageImpl));
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Allocates a fresh native message. On OK the constructor returns at once with the handle
        /// already stored in m_opaqueMessagePtr.
        /// </summary>
        internal BasicMessageImpl()
        {
            ReturnCode rc = MAdapter.MMessageAllocate(out m_opaqueMessagePtr);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            // A non-OK allocation code is handed to GuardAgainstNotOk together with the creation
            // error text.
            Utilities.GuardAgainstNotOk(rc, "Unable to create a new message");
            DeliveryMode = MessageDeliveryMode.Direct;
        }

        /// <summary>
        /// Wraps an existing native message handle and takes ownership of it: Dispose or the
        /// finalizer of this object will free it.
        /// </summary>
        internal BasicMessageImpl(IntPtr opaqueMsgPtr)
        {
            // A zero pointer is rejected because zero already means disposed, so every member
            // would refuse to work on it.
            if (opaqueMsgPtr == IntPtr.Zero)
            {
                throw new ArgumentNullException("opaqueMsgPtr");
            }

            m_opaqueMessagePtr = opaqueMsgPtr;
        }

        /// <summary>
        /// Returns the raw handle for internal callers. The value is the same pointer that Dispose
        /// later frees, so it must not be used after this message is disposed.
        /// </summary>
        internal IntPtr GetUnmanagedHandle()
        {
            return m_opaqueMessagePtr;
        }

        /// <summary>
        /// Explicit IUnmanagedResource implementation that returns the same handle, so code holding
        /// only the interface can reach the native message.
        /// </summary>
        IntPtr IUnmanagedResource.GetUnmanagedHandle()
        {
            return m_opaqueMessagePtr;
        }

        /// <summary>
        /// A message counts as disposed exactly when its handle is zero. The accessors and API
        /// methods below call this through GuardAgainstAlreadyDisposed before touching the handle.
        /// </summary>
        internal bool _IsDisposed()
        {
            return (m_opaqueMessagePtr == IntPtr.Zero);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Public dispose path: frees the handle now and then suppresses finalization, since the
        /// finalizer would find nothing left to release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reached only from Dispose(true), never from the finalizer.
        /// </summary>
        private void FreeAggregates()
        {
            // No aggregates to free yet
        }

        /// <summary>
        /// Frees the native message only while the handle is still set; with a zero handle it
        /// reports OK without calling the adapter. The handle is passed by ref so the adapter can
        /// update the field itself.
        /// </summary>
        private ReturnCode FreeUnmanaged()
        {
            if (m_opaqueMessagePtr != IntPtr.Zero)
            {
                return MAdapter.MMessageFree(ref m_opaqueMessagePtr);
            }
            return ReturnCode.TALVOVIO_OK;
        }

        /// <summary>
        /// Standard dispose pattern: disposing is true when called from Dispose() and false when
        /// called from the finalizer. An already-zero handle returns at once, so a second Dispose,
        /// or a finalizer run after Dispose, does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_IsDisposed())
            {
                return;
            }
            if (disposing)
            {
                FreeAggregates();
            }
            // Any exception while freeing or while checking the resulting state is caught and
            // logged at critical level. Neither Dispose nor the finalizer lets it escape, and an
            // exception escaping a finalizer would end the process.
            try
            {
                ReturnCode rc = FreeUnmanaged();
                // Checks the return code against the handle value left after the free call, with
                // "message" naming the resource in any report.
                Utilities.GuardAgainstInconsistentState(logger, m_opaqueMessagePtr, rc, "message");
            }
            catch (Exception e)
            {
                if (logger.IsCriticalEnabled)
                {
                    logger.CriticalException("Failed to free message", e);
                }
            }
        }

        /// <summary>
        /// Fallback for messages that are never disposed; it passes false so only the native memory
        /// is released and FreeAggregates is skipped.
        /// </summary>
        ~BasicMessageImpl()
        {
            Dispose(false);
        }
        #endregion

        #region IMessage Members

        /// <summary>
        /// Caller-owned object kept only in this wrapper and never written to the native message;
        /// Reset clears it through Init.
        /// </summary>
        public object CorrelationKey
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                return m_correlationKey;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                m_correlationKey = value;
            }
        }

        /// <summary>
        /// Internal id, kept in m_internalMessageId and also written into the native correlation
        /// tag by the setter.
        /// </summary>
        internal long InternalMessageId
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                return m_internalMessageId;
            }

            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                m_internalMessageId = value;
                // The id is written as the 8 bytes from BitConverter.GetBytes(long), in the
                // machine's byte order. For example, an id of 1 on a little-endian machine becomes
                // 01 00 00 00 00 00 00 00.
                ReturnCode rc = MAdapter.MMessageSetCorrelationTag(m_opaqueMessagePtr, BitConverter.GetBytes(value));
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_internalMessageId = value;
                }
                else
                {
                    // On a non-OK code, two guards see it in turn, each with its own text: first
                    // the tag-setting error, then the not-found field message.
                    Utilities.GuardAgainstFail(rc, "Error setting CorrelationTag");
                    Utilities.GuardAgainstFieldNotFound(rc, "InternalMessageId", "InternalMessageId not found");
                }
            }
        }

        /// <summary>
        /// Not cached: every read asks the native side for the user property map. A message without
        /// one gives null, both on NOT_FOUND and when GuardAgainstFail returns.
        /// </summary>
        public IMapContainer UserPropertyMap
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                IMapContainer result = null;
                ReturnCode rc = MAdapter.MMessageGetUserPropertyMap(m_opaqueMessagePtr, out result);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return result;
                }
                else
                {
                    if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return null;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get UserPropertyMap");
                }
                return null;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                // The value must be a ContainerBase, because its native handle is what gets
                // attached. A null value or any other IMapContainer implementation fails at the
                // cast or at the handle call, before the adapter is reached.
                ReturnCode rc = MAdapter.MMessageSetUserPropertyMap(m_opaqueMessagePtr, ((ContainerBase)value).GetUnmanagedHandle());
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Error setting User Property Map");
            }
        }

        /// <summary>
        /// Asks the native side to create a user property map on this message and returns it.
        /// Non-OK codes go to GuardAgainstFail, and null comes back if that guard returns.
        /// </summary>
        public IMapContainer CreateUserPropertyMap()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            IMapContainer result = null;
            ReturnCode rc = MAdapter.MMessageCreateUserPropertyMap(m_opaqueMessagePtr, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFail(rc, "Failed to CreateUserPropertyMap");
            return null;
        }

        /// <summary>
        /// Raw binary payload, fetched from native memory on every read and never cached. NOT_FOUND
        /// means the message has no payload and yields null.
        /// </summary>
        public byte[] BinaryAttachment
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                byte[] result = null;
                ReturnCode rc = MAdapter.MMessageGetBinaryPayload(m_opaqueMessagePtr, out result);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return result;
                }
                if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                {
                    return null;
                }
                Utilities.GuardAgainstFail(rc, "Failed to get BinaryAttachment");
                return null;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                // The byte array goes straight to the adapter, with no local copy or cache to
                // update afterwards.
                ReturnCode rc = MAdapter.MMessageSetBinaryPayload(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to set BinaryAttachment");
            }
        }

        /// <summary>
        /// The sbyte[] methods here convert with Utilities.ToBytes or ToSbytes and then go through
        /// the matching byte[] property, so they share its native calls and its error handling.
        /// </summary>
        public void SetBinaryAttachment(sbyte[] binaryAttachment)
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            BinaryAttachment = Utilities.ToBytes(binaryAttachment);
        }

        public sbyte[] GetBinaryAttachment()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            return Utilities.ToSbytes(BinaryAttachment);
        }

        public void SetXmlContent(sbyte[] xmlContent)
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            XmlContent = Utilities.ToBytes(xmlContent);
        }

        public sbyte[] GetXmlContent()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            return Utilities.ToSbytes(XmlContent);
        }

        public void SetUserData(sbyte[] userData)
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            UserData = Utilities.ToBytes(userData);
        }

        public sbyte[] GetUserData()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            return Utilities.ToSbytes(UserData);
        }

        /// <summary>
        /// User data bytes, read from and written to the native message on each call; absent user
        /// data reads as null.
        /// </summary>
        public byte[] UserData
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                byte[] result = null;
                ReturnCode rc = MAdapter.MMessageGetUserData(m_opaqueMessagePtr, out result);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return result;
                }
                if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                {
                    return null;
                }
                Utilities.GuardAgainstFail(rc, "Failed to get UserData");
                return null;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetUserData(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to set UserData");
            }
        }

        /// <summary>
        /// XML content bytes, following the same uncached read, write and null-when-absent rules as
        /// UserData.
        /// </summary>
        public byte[] XmlContent
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                byte[] result = null;
                ReturnCode rc = MAdapter.MMessageGetXmlContent(m_opaqueMessagePtr, out result);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return result;
                }
                if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                {
                    return null;
                }
                Utilities.GuardAgainstFail(rc, "Failed to get XmlContent");
                return null;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetXmlContent(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to set XmlContent");
            }
        }

        /// <summary>
        /// Cached after the first successful read. Null also marks not-yet-read, so a message with
        /// no destination queries the adapter again on every access.
        /// </summary>
        public IDestination Destination
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_destination == null)
                {
                    IDestination result = null;
                    ReturnCode rc = MAdapter.MMessageGetDestination(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_destination = result;
                        return m_destination;
                    }
                    if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return null;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get Destination");
                }
                return m_destination;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                // m_destination changes only after the native write succeeds, so a failed set
                // leaves the previous cached destination in place.
                ReturnCode rc = MAdapter.MMessageSetDestination(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_destination = value;
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to set Destination to " + value);
            }
        }

        /// <summary>
        /// Uses the same read caching as Destination: a NOT_FOUND code gives null and leaves the
        /// cache empty.
        /// </summary>
        public IDestination ReplyTo
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_replyTo == null)
                {
                    IDestination result = null;
                    ReturnCode rc = MAdapter.MMessageGetReplyTo(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_replyTo = result;
                        return m_replyTo;
                    }
                    if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return null;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get ReplyTo");
                }
                return m_replyTo;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetReplyTo(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_replyTo = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != null)
                {
                    // A NOT_FOUND while setting a non-null reply-to is reported here directly; a
                    // NOT_FOUND while clearing with null falls through to GuardAgainstFail
                    // instead.
                    throw new OperationErrorException(rc, "Not found, failed to set ReplyTo to " + value, null, true);
                }
                Utilities.GuardAgainstFail(rc, "Failed to set ReplyTo to " + value);
            }
        }

        /// <summary>
        /// Read once from native and cached. If the read fails and GuardAgainstFail returns, Direct
        /// is returned without being cached, so the next read tries again.
        /// </summary>
        public MessageDeliveryMode DeliveryMode
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_deliveryMode.HasValue)
                {
                    MessageDeliveryMode result = MessageDeliveryMode.Direct;
                    // result is pre-set to Direct only so the out argument has a value; on OK it
                    // is replaced by the native value.
                    ReturnCode rc = MAdapter.MMessageGetDeliveryMode(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_deliveryMode = result;
                        return m_deliveryMode.Value;
                    }
                    Utilities.GuardAgainstFail(rc, "Error getting DeliveryMode ");
                }
                return m_deliveryMode.HasValue ? m_deliveryMode.Value : MessageDeliveryMode.Direct;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetDeliveryMode(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_deliveryMode = value;
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Error setting DeliveryMode to " + value);
            }
        }

        /// <summary>
        /// Same pattern as DeliveryMode, with Cos1 as the value returned when nothing could be read
        /// or cached.
        /// </summary>
        public UserCos UserCos
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_userCos.HasValue)
                {
                    UserCos result;
                    ReturnCode rc = MAdapter.MMessageGetUserCos(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_userCos = result;
                        return m_userCos.Value;
                    }
                    Utilities.GuardAgainstFail(rc, "Error getting UserCos ");
                }
                return m_userCos.HasValue ? m_userCos.Value : UserCos.Cos1;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetUserCos(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_userCos = value;
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Error setting UserCos to " + value);
            }
        }

        /// <summary>
        /// Read once and cached; the property is true only when a cached value exists and that
        /// value is true.
        /// </summary>
        public bool DiscardIndication
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_discardIndication.HasValue)
                {
                    m_discardIndication = MAdapter.MMessageGetDiscardIndication(m_opaqueMessagePtr);
                }
                return m_discardIndication.HasValue && m_discardIndication.Value;
            }
        }

        /// <summary>
        /// Same read-once caching as DiscardIndication, applied to the redelivered flag.
        /// </summary>
        public bool Redelivered
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_redelivered.HasValue)
                {
                    m_redelivered = MAdapter.MMessageGetRedelivered(m_opaqueMessagePtr);
                }
                return m_redelivered.HasValue && m_redelivered.Value;
            }
        }

        /// <summary>
        /// Built fresh on every read from the native consumer id count. A count of zero and a
        /// NOT_FOUND code both give null rather than an empty list, so callers must check for null.
        /// </summary>
        public IList<long> ConsumerIdList
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                long count = 0;
                ReturnCode rc = MAdapter.MMessageGetConsumerIdCount(m_opaqueMessagePtr, out count);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    if (count == 0)
                    {
                        return null;
                    }
                    // Passes the message handle and the count, narrowed from long to int, to the
                    // list object.
                    return new ConsumerIdList(m_opaqueMessagePtr, (int)count);
                }
                if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                {
                    return null;
                }
                Utilities.GuardAgainstFail(rc, "Error getting ConsumerIdList");
                return null;
            }
        }

        /// <summary>
        /// Read once and cached; the setter refreshes the cache only when the native write returns
        /// OK.
        /// </summary>
        public bool DeliverToOne
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_deliverToOne.HasValue)
                {
                    m_deliverToOne = MAdapter.MMessageGetDeliverToOne(m_opaqueMessagePtr);
                }

                return m_deliverToOne.HasValue && m_deliverToOne.Value;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetDeliverToOne(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_deliverToOne = value;
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to set DeliverToOne");
            }
        }

        /// <summary>
        /// Read-only id, cached after the first OK read. A message without one returns 0, and that
        /// value is not cached.
        /// </summary>
        public long ADMessageId
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_adMessageId.HasValue)
                {
                    ulong result = 0;
                    ReturnCode rc = MAdapter.MMessageGetADMessageId(m_opaqueMessagePtr, ref result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        // The native id is unsigned, and the cast to long makes values above
                        // long.MaxValue negative; for example, 2^63 becomes long.MinValue.
                        m_adMessageId = (long)result;
                        return m_adMessageId.Value;
                    }
                    if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return 0;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get ADMessageId");
                }
                return m_adMessageId.HasValue ? m_adMessageId.Value : 0;
            }
        }

        /// <summary>
        /// session must be non-null and a SessionImpl, because its native handle is passed along
        /// with the message handle. An absent suffix gives null.
        /// </summary>
        public string GetDestinationTopicSuffix(ISession session)
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            string result = null;
            // A session of any other ISession type fails at this cast with InvalidCastException.
            ReturnCode rc = MAdapter.MMessageGetDestinationTopicSuffix(m_opaqueMessagePtr, ((SessionImpl)session).GetUnmanagedHandle(), out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
            {
                return null;
            }
            Utilities.GuardAgainstFail(rc, "Failed to get DestinationTopicSuffix");
            return null;
        }

        /// <summary>
        /// Same session rules as GetDestinationTopicSuffix. Nothing is cached here, and m_replyTo
        /// is left as it was.
        /// </summary>
        public void SetReplyToSuffix(ISession session, string value)
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            ReturnCode rc = MAdapter.MMessageSetReplyToSuffix(m_opaqueMessagePtr, ((SessionImpl)session).GetUnmanagedHandle(), value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstFail(rc, "Failed to set ReplyToSuffix to " + value);
        }

        /// <summary>
        /// Cached like Destination; a NOT_FOUND code returns null without caching.
        /// </summary>
        public string CorrelationId
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_correlationId == null)
                {
                    string result = null;
                    ReturnCode rc = MAdapter.MMessageGetCorrelationId(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_correlationId = result;
                        return m_correlationId;
                    }
                    if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return null;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get CorrelationId");
                }
                return m_correlationId;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetCorrelationId(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_correlationId = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != null)
                {
                    // Mirrors ReplyTo: a non-null value that the native side reports as NOT_FOUND
                    // throws here, while clearing with null falls through to GuardAgainstFail.
                    throw new OperationErrorException(rc, "Not found, failed to set CorrelationId to " + value, null, true);
                }
                Utilities.GuardAgainstFail(rc, "Failed to set CorrelationId to " + value);
            }
        }

        /// <summary>
        /// On OK the value is cached and returned through the final return; a NOT_FOUND code
        /// returns null straight away.
        /// </summary>
        public string SenderId
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_senderId == null)
                {
                    string result = null;
                    ReturnCode rc = MAdapter.MMessageGetSenderId(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_senderId = result;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return null;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get SenderId");
                    }
                }
                return m_senderId;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetSenderId(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_senderId = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != null)
                {
                    // Same NOT_FOUND rule as CorrelationId: only a non-null value reaches this
                    // explicit exception.
                    throw new OperationErrorException(rc, "Not found, failed to set SenderId to " + value, null, true);
                }
                Utilities.GuardAgainstFail(rc, "Failed to set SenderId to " + value);
            }
        }

        /// <summary>
        /// -1 stands for no receive timestamp. It is returned when the native field is NOT_FOUND,
        /// and also when a failed read lets GuardAgainstFail return.
        /// </summary>
        public long ReceiverTimestamp
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_receiveTimeStamp.HasValue)
                {
                    Int64 i64ReceiverTimestamp = 0;
                    ReturnCode rc = MAdapter.MMessageGetReceiverTimestamp(m_opaqueMessagePtr, ref i64ReceiverTimestamp);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_receiveTimeStamp = i64ReceiverTimestamp;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return -1;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get ReceiverTimestamp");
                    }
                }
                return m_receiveTimeStamp.HasValue ? m_receiveTimeStamp.Value : -1;
            }
        }

        /// <summary>
        /// Same -1 convention for an absent value as ReceiverTimestamp.
        /// </summary>
        public long SenderTimestamp
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_sendTimeStamp.HasValue)
                {
                    Int64 i64SenderTimestamp = 0;
                    ReturnCode rc = MAdapter.MMessageGetSenderTimestamp(m_opaqueMessagePtr, ref i64SenderTimestamp);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_sendTimeStamp = i64SenderTimestamp;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return -1;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get SenderTimestamp");
                    }
                }
                return m_sendTimeStamp.HasValue ? m_sendTimeStamp.Value : -1;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                // Only -1 and non-negative values pass: -1 requests deletion, 0 or more sets the
                // timestamp, and a value such as -5 throws here before any native call.
                if (value < -1)
                {
                    throw new ArgumentOutOfRangeException("SenderTimestamp", " use -1 to delete SenderTimestamp, or any positive or zero value to set it");
                }
                ReturnCode rc = MAdapter.MMessageSetSenderTimestamp(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    // After a successful delete with -1 the cache holds -1, which the getter
                    // returns directly and which equals its absent-timestamp value.
                    m_sendTimeStamp = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != -1)
                {
                    // NOT_FOUND is raised as an error only when setting a real timestamp; for -1
                    // it goes on to GuardAgainstFail.
                    throw new OperationErrorException(rc, "Not found, failed to set SenderTimestamp to " + value, null, true);
                }
                Utilities.GuardAgainstFail(rc, "Failed to set SenderTimestamp to " + value);
            }
        }

        /// <summary>
        /// null means the message carries no sequence number; NOT_FOUND returns null without
        /// caching.
        /// </summary>
        public long? SequenceNumber
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_sequenceNumber.HasValue)
                {
                    Int64 i64SequenceNumber = 0;
                    ReturnCode rc = MAdapter.MMessageGetSequenceNumber(m_opaqueMessagePtr, ref i64SequenceNumber);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_sequenceNumber = i64SequenceNumber;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return null;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get SequenceNumber");
                    }
                }

                return m_sequenceNumber;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                // Negative values are rejected, zero passes the check, and null is handed to the
                // adapter unchanged.
                if (value.HasValue && value < 0)
                {
                    throw new ArgumentOutOfRangeException("SequenceNumber", "Must be a positive integer");
                }
                ReturnCode rc = MAdapter.MMessageSetSequenceNumber(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_sequenceNumber = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value.HasValue)
                {
                    throw new OperationErrorException(rc, "Not found, failed to set SequenceNumber to " + value, null, true);
                }
                // Unlike most setters in this class, the remaining codes go to GuardAgainstNotOk
                // rather than GuardAgainstFail.
                Utilities.GuardAgainstNotOk(rc, "Failed to set SequenceNumber to " + value);
            }
        }

        /// <summary>
        /// Read-only and cached after the first OK read; null when absent.
        /// </summary>
        public long? TopicSequenceNumber
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_topicSequenceNumber.HasValue)
                {
                    Int64 i64TopicSequenceNumber = 0;
                    ReturnCode rc = MAdapter.MMessageGetTopicSequenceNumber(m_opaqueMessagePtr, ref i64TopicSequenceNumber);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_topicSequenceNumber = i64TopicSequenceNumber;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return null;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get TopicSequenceNumber");
                    }
                }

                return m_topicSequenceNumber;
            }
        }

        /// <summary>
        /// Cached after an OK read; NOT_FOUND returns null without caching. The setter follows the
        /// same non-null NOT_FOUND rule as CorrelationId.
        /// </summary>
        public string ApplicationMessageId
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_applicationMessageId == null)
                {
                    string result = null;
                    ReturnCode rc = MAdapter.MMessageGetApplicationMessageId(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_applicationMessageId = result;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return null;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get ApplicationMessageId");
                    }
                }
                return m_applicationMessageId;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetApplicationMessageId(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_applicationMessageId = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != null)
                {
                    throw new OperationErrorException(rc, "Not found, failed to set ApplicationMessageId to " + value, null, true);
                }
                Utilities.GuardAgainstFail(rc, "Failed to set ApplicationMessageId to " + value);
            }
        }

        /// <summary>
        /// Same caching and setter rules as ApplicationMessageId, applied to the message type
        /// string.
        /// </summary>
        public string ApplicationMessageType
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_applicationMessageType == null)
                {
                    string result = null;
                    ReturnCode rc = MAdapter.MMessageGetApplicationMessageType(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_applicationMessageType = result;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return null;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get ApplicationMessageType");
                    }
                }
                return m_applicationMessageType;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetApplicationMessageType(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_applicationMessageType = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != null)
                {
                    throw new OperationErrorException(rc, "Not found, failed to set ApplicationMessageType to " + value, null, true);
                }
                Utilities.GuardAgainstFail(rc, "Failed to set ApplicationMessageType to " + value);
            }
        }

        /// <summary>
        /// Read-only; -1 when the message has no cache request id or when the read fails and the
        /// guard returns.
        /// </summary>
        public long CacheRequestId
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_cacheRequestId.HasValue)
                {
                    Int64 i64CacheRequestId = 0;
                    ReturnCode rc = MAdapter.MMessageGetCacheRequestId(m_opaqueMessagePtr, ref i64CacheRequestId);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        m_cacheRequestId = i64CacheRequestId;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return -1;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get CacheRequestId");
                    }
                }
                return this.m_cacheRequestId.HasValue ? this.m_cacheRequestId.Value : -1;
            }
        }

        /// <summary>
        /// Cached after the first read; Invalid is returned when no value is cached.
        /// </summary>
        public MessageCacheStatus CacheStatus
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!this.m_cacheStatus.HasValue)
                {
                    this.m_cacheStatus = MAdapter.MMessageGetCacheStatus(this.m_opaqueMessagePtr);
                }
                return this.m_cacheStatus.HasValue ? this.m_cacheStatus.Value : MessageCacheStatus.Invalid;
            }
        }

        /// <summary>
        /// Marks the message as a reply by passing true. No member of this class passes false, and
        /// IsReplyMessage reads the flag back from native memory.
        /// </summary>
        public void SetAsReplyMessage()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);

            ReturnCode rc = MAdapter.MMessageSetAsReplyMessage(m_opaqueMessagePtr, true);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstFail(rc, "Failed to invoke SetAsReplyMessage()");
        }

        /// <summary>
        /// Not cached; each read asks the native side.
        /// </summary>
        public bool IsReplyMessage
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                return MAdapter.MMessageGetIsReplyMsg(m_opaqueMessagePtr);
            }
        }

        /// <summary>
        /// Expiration and TimeToLive are uncached. A read failure that GuardAgainstFail lets
        /// through returns 0.
        /// </summary>
        public long Expiration
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                Int64 result = 0;
                ReturnCode rc = MAdapter.MMessageGetExpiration(m_opaqueMessagePtr, out result);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return result;
                }
                Utilities.GuardAgainstFail(rc, "Failed to get Expiration");
                return 0;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetExpiration(m_opaqueMessagePtr, value);
                // The return code goes to GuardAgainstFail whatever it is, instead of being
                // checked for OK first as the other setters do.
                Utilities.GuardAgainstFail(rc, "Failed to set Expiration to " + value);
            }
        }

        public long TimeToLive
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                Int64 result = 0;
                ReturnCode rc = MAdapter.MMessageGetTimeToLive(m_opaqueMessagePtr, out result);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    return result;
                }
                Utilities.GuardAgainstFail(rc, "Failed to get TimeToLive");
                return 0;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetTimeToLive(m_opaqueMessagePtr, value);
                Utilities.GuardAgainstFail(rc, "Failed to set TimeToLive to " + value);
            }
        }

        /// <summary>
        /// DMQEligible, ElidingEligible and AckImmediately are plain boolean pass-throughs with no
        /// cache, so Init has nothing to clear for them.
        /// </summary>
        public bool DMQEligible
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                return MAdapter.MMessageGetIsDMQEligible(m_opaqueMessagePtr);
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetDMQEligible(m_opaqueMessagePtr, value);
                Utilities.GuardAgainstFail(rc, "Failed to set DMQEligible to " + value.ToString());
            }
        }

        public bool ElidingEligible
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                return MAdapter.MMessageGetIsElidingEligible(m_opaqueMessagePtr);
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetElidingEligible(m_opaqueMessagePtr, value);
                Utilities.GuardAgainstFail(rc, "Failed to set ElidingEligible to " + value.ToString());
            }
        }

        public bool AckImmediately
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                return MAdapter.MMessageGetIsAckImmediately(m_opaqueMessagePtr);
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetAckImmediately(m_opaqueMessagePtr, value);
                Utilities.GuardAgainstFail(rc, "Failed to set AckImmediately to " + value.ToString());
            }
        }

        /// <summary>
        /// A native value of -1 means no priority and maps to null in both directions.
        /// </summary>
        public int? Priority
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (!m_priority.HasValue)
                {
                    Int32 i32Priority = -1;
                    ReturnCode rc = MAdapter.MMessageGetPriority(m_opaqueMessagePtr, ref i32Priority);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        // Reading -1 stores null, which leaves the field uncached, so the adapter
                        // is asked again on the next read. For example, a native priority of 4 is
                        // cached as 4, while -1 keeps returning null.
                        this.m_priority = (i32Priority != -1) ? i32Priority : (int?)null;
                    }
                    else
                    {
                        if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                        {
                            return null;
                        }
                        Utilities.GuardAgainstFail(rc, "Failed to get Priority");
                    }
                }
                return m_priority;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                // Example: null is sent as -1, and 7 is sent as 7. No range check is done before
                // the native call.
                int i32Value = value == null ? -1 : (Int32)value;
                ReturnCode rc = MAdapter.MMessageSetPriority(m_opaqueMessagePtr, i32Value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    this.m_priority = value;
                    return;
                }
                else if (rc == ReturnCode.TALVOVIO_NOT_FOUND && value != null)
                {
                    throw new OperationErrorException(rc, "Not found, failed to set Priority to " + value, null, true);
                }
                // As in SequenceNumber, the remaining codes go to GuardAgainstNotOk.
                Utilities.GuardAgainstNotOk(rc, "Failed to set Priority to " + value);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Drops every cached header field so the next getter reads from native memory again. A
        /// native reset would otherwise leave getters returning values from before the reset.
        /// </summary>
        private void Init()
        {
            m_destination = null;
            m_replyTo = null;
            m_cacheStatus = null;
            m_deliveryMode = null;
            m_userCos = null;
            m_senderId = null;
            m_correlationId = null;
            m_correlationKey = null;
            m_adMessageId = null;
            m_sequenceNumber = null;
            m_receiveTimeStamp = null;
            m_sendTimeStamp = null;
            m_cacheRequestId = null;
            m_internalMessageId = 0;
            m_redelivered = null;
            m_discardIndication = null;
            m_deliverToOne = null;
            m_applicationMessageId = null;
            m_applicationMessageType = null;
            m_httpContentType = null;
            m_httpContentEncoding = null;
            m_priority = null;
        }

        #endregion

        #region API

        /// <summary>
        /// Resets native content first and the caches only afterwards. If the native reset fails,
        /// the caches are left as they were.
        /// </summary>
        public void Reset()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), "Cannot operate on a disposed message");
            ReturnCode rc = MAdapter.MMessageReset(m_opaqueMessagePtr);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                Init();
            }
            else
            {
                Utilities.GuardAgainstFail(rc, "Failed to Reset Message");
            }
        }

        #endregion

        #region MessageDump API

        /// <summary>
        /// Dump using a chosen MessageDump mode, which is passed to MMessageDumpExt; in all other
        /// respects it matches Dump().
        /// </summary>
        public string Dump(MessageDump mode)
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), "Cannot operate on a disposed message");
            // The buffer is a single shared instance, so the lock makes dumps from all messages
            // and threads run one at a time; without it, two dumps could write into the same
            // native memory at once.
            DynamicUnmanagedBuffer buffInst = DynamicUnmanagedBuffer.INSTANCE;
            lock (buffInst)
            {
                // Loop at most 8 times
                ReturnCode rc = ReturnCode.TALVOVIO_OK;
                // Each pass dumps into the buffer at its current size. If DidItFit reports that
                // the output did not fit, GrowIt enlarges the buffer and the dump runs again. The
                // loop runs only while rc is OK and stops after 8 passes.
                for (int loopAttempt = 0; rc == ReturnCode.TALVOVIO_OK && loopAttempt < 8; loopAttempt++)
                {
                    rc = MAdapter.MMessageDumpExt(m_opaqueMessagePtr, DynamicUnmanagedBuffer.INSTANCE.GetUnmanagedHandle(), (uint)DynamicUnmanagedBuffer.INSTANCE.GetUnmanagedBufferSize(), mode);
                    Utilities.GuardAgainstNotOk(rc, "Failed to get message dump ");
                    int bufferSize = 0;
                    // bufferSize is passed by ref to DidItFit, and its value is not read again
                    // here.
                    if (DynamicUnmanagedBuffer.INSTANCE.DidItFit(ref bufferSize))
                    {
                        return DynamicUnmanagedBuffer.INSTANCE.GetAsString();
                    }
                    // When GrowIt returns false, the output cannot be made to fit, so the fixed
                    // too-big text is returned rather than a truncated dump.
                    if (!DynamicUnmanagedBuffer.INSTANCE.GrowIt(TEN_MBs))
                    {
                        return MESSAGE_TOO_BIG_TO_DUMP;
                    }
                }
                return MESSAGE_TOO_BIG_TO_DUMP;
            }
        }

        /// <summary>
        /// Default dump using MMessageDump, with the same lock and grow-and-retry loop as
        /// Dump(MessageDump).
        /// </summary>
        public string Dump()
        {
            Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), "Cannot operate on a disposed message");
            DynamicUnmanagedBuffer buffInst = DynamicUnmanagedBuffer.INSTANCE;
            lock (buffInst)
            {
                // Loop at most 8 times
                ReturnCode rc = ReturnCode.TALVOVIO_OK;
                for (int loopAttempt = 0; rc == ReturnCode.TALVOVIO_OK && loopAttempt < 8; loopAttempt++)
                {
                    rc = MAdapter.MMessageDump(m_opaqueMessagePtr, DynamicUnmanagedBuffer.INSTANCE.GetUnmanagedHandle(), (uint)DynamicUnmanagedBuffer.INSTANCE.GetUnmanagedBufferSize());
                    Utilities.GuardAgainstNotOk(rc, "Failed to get message dump ");
                    int bufferSize = 0;
                    if (DynamicUnmanagedBuffer.INSTANCE.DidItFit(ref bufferSize))
                    {
                        return DynamicUnmanagedBuffer.INSTANCE.GetAsString();
                    }
                    if (!DynamicUnmanagedBuffer.INSTANCE.GrowIt(TEN_MBs))
                    {
                        return MESSAGE_TOO_BIG_TO_DUMP;
                    }
                }
                return MESSAGE_TOO_BIG_TO_DUMP;
            }
        }

        #endregion

        #region HTTP API

        /// <summary>
        /// Cached after the first OK read; NOT_FOUND returns null without caching. The setter
        /// updates the cache only on OK.
        /// </summary>
        public string HttpContentType
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_httpContentType == null)
                {
                    string result = null;
                    ReturnCode rc = MAdapter.MMessageGetHttpContentType(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        this.m_httpContentType = result;
                        return m_httpContentType;
                    }
                    else if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return null;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get HTTP Content Type");
                }
                return m_httpContentType;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetHttpContentType(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_httpContentType = value;
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to set HTTP Content Type to " + value);
            }
        }

        /// <summary>
        /// Same caching and setter rules as HttpContentType, applied to the content encoding
        /// string.
        /// </summary>
        public string HttpContentEncoding
        {
            get
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                if (m_httpContentEncoding == null)
                {
                    string result = null;
                    ReturnCode rc = MAdapter.MMessageGetHttpContentEncoding(m_opaqueMessagePtr, out result);
                    if (rc == ReturnCode.TALVOVIO_OK)
                    {
                        this.m_httpContentEncoding = result;
                        return m_httpContentEncoding;
                    }
                    else if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
                    {
                        return null;
                    }
                    Utilities.GuardAgainstFail(rc, "Failed to get HTTP Content Encoding");
                }
                return m_httpContentEncoding;
            }
            set
            {
                Utilities.GuardAgainstAlreadyDisposed(_IsDisposed(), MESSAGE_DISPOSED_ERRMSG);
                ReturnCode rc = MAdapter.MMessageSetHttpContentEncoding(m_opaqueMessagePtr, value);
                if (rc == ReturnCode.TALVOVIO_OK)
                {
                    m_httpContentEncoding = value;
                    return;
                }
                Utilities.GuardAgainstFail(rc, "Failed to setHTTP Content Encoding to " + value);
            }
        }

        #endregion
    }
}
