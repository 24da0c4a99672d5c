using BrireRen.Talvovio.Messaging.Cache;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    //Reusable Unmanaged buffer class
    internal sealed class DynamicUnmanagedBuffer : IDisposable
    {
        /// <summary>
        /// The shared instance starts at this many bytes, and GrowIt measures its first step from
        /// it.
        /// </summary>
        public static readonly int INITIAL_SIZE = 64000;
        private int m_unmanagedBufferSize = 0;
        private bool _disposed;
        private int m_unmanagedBufferSizeMuliple = 5;
        private IntPtr m_unmanagedMemoryBufferPtr = IntPtr.Zero;
        /// <summary>
        /// One buffer for the whole process, created when the class is first touched and reused by
        /// every caller instead of allocating per call.
        /// </summary>
        public static DynamicUnmanagedBuffer INSTANCE = new DynamicUnmanagedBuffer(INITIAL_SIZE);

        // private constructor
        private DynamicUnmanagedBuffer(int originalSize)
        {
            Resize(INITIAL_SIZE);
        }

        /// <summary>
        /// Frees the old block before allocating the new one, so contents are never carried across
        /// a resize. Afterwards the buffer reads as an empty string because byte 0 is zeroed.
        /// </summary>
        public void Resize(int newSize)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("DynamicUnmanagedBuffer is already disposed");
            }

            if (m_unmanagedMemoryBufferPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_unmanagedMemoryBufferPtr);
            }
            m_unmanagedMemoryBufferPtr = Marshal.AllocHGlobal(newSize);

            //Set the first byte to 0 or its going to cause undefined behaviour
            Marshal.WriteByte(m_unmanagedMemoryBufferPtr, 0, 0);
            // The size is recorded only after the new block exists, so GetUnmanagedBufferSize
            // always describes the block in use.
            m_unmanagedBufferSize = newSize;
        }

        /// <summary>
        /// Returns false only when the size already equals cap. Otherwise the buffer grows at most
        /// five-fold per call. From 64000 with cap 500000, 64000 * 5 = 320000 &lt; 500000, so the
        /// buffer becomes 320000 and a second call is needed. With cap 200000 it becomes exactly
        /// 200000. A cap below the current size shrinks the buffer.
        /// </summary>
        public bool GrowIt(int cap)
        {
            if (m_unmanagedBufferSize == cap)
            {
                return false;
            }

            if (m_unmanagedBufferSize * m_unmanagedBufferSizeMuliple < cap)
            {
                Resize(m_unmanagedBufferSize * m_unmanagedBufferSizeMuliple);
            }
            else
            {
                Resize(cap);
            }

            return true;
        }

        public IntPtr GetUnmanagedHandle()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("DynamicUnmanagedBuffer is already disposed");
            }

            return m_unmanagedMemoryBufferPtr;
        }

        public int GetUnmanagedBufferSize()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("DynamicUnmanagedBuffer is already disposed");
            }

            return m_unmanagedBufferSize;
        }

        /// <summary>
        /// Counts bytes up to the first zero byte. Returns true when that terminator lies inside
        /// the buffer, so the text is complete.
        /// </summary>
        public bool DidItFit(ref int nullTerminatedStringLength)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("DynamicUnmanagedBuffer is already disposed");
            }

            nullTerminatedStringLength = 0;
            while (nullTerminatedStringLength < m_unmanagedBufferSize
                && Marshal.ReadByte(m_unmanagedMemoryBufferPtr, nullTerminatedStringLength) > 0)
            {
                ++nullTerminatedStringLength;
            }

            // With a 64000-byte buffer a string of at most 63999 bytes fits, leaving index 63999
            // for the terminator.
            if (nullTerminatedStringLength <= (m_unmanagedBufferSize - 1))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decodes UTF-8 up to the first zero byte; later bytes are ignored.
        /// </summary>
        public string GetAsString()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("DynamicUnmanagedBuffer is already disposed");
            }

            return Utilities.PtrToStringUTF8(m_unmanagedMemoryBufferPtr);
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        ~DynamicUnmanagedBuffer()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Only unmanaged memory is released, so the finalizer and Dispose share this path. The
        /// _disposed flag turns a second call into a no-op.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (m_unmanagedMemoryBufferPtr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_unmanagedMemoryBufferPtr);
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Class created to fix memory leak issue
    /// </summary>
    internal sealed class UnManagedStrings : IDisposable
    {
        public readonly IntPtr[] MarshalledData;
        private bool _disposed;

        /// <summary>
        /// The array is kept as given, so its entries must not be freed anywhere else.
        /// </summary>
        public UnManagedStrings(IntPtr[] marshalled)
        {
            MarshalledData = marshalled;
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        ~UnManagedStrings()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (MarshalledData != null)
                {
                    foreach (IntPtr strPointer in MarshalledData)
                    {
                        Marshal.FreeHGlobal(strPointer);
                    }
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// A marshalling helper class between managed and unamanged code.
    /// </summary>
    internal class CustomMarshaller
    {
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(CustomMarshaller));

        #region Masks

        private const uint TALVOVIO_RX_FLAGS_DISCARD_INDICATOR_MASK = 1;
        private const uint TALVOVIO_RX_FLAGS_AD_REDELIVERED_MASK = 2;

        #endregion Masks

        #region Property Stats

        // RX session stats mapping
        private static readonly int[] RX_SESSION_STATS_MAP = new int[] {
            0, 0, 1, 1, 2, 3, 4, 5, 6, 7,
            8, 9, 10, 11, 12, 13, 14, 15, 16, 17,
            18, 19, 20, 21, 22, 23, 24, 25, 26, 27,
            28, 29, 30, 31, 32, 33, 34
        };
        /**
         * Since there is an alias for each of the enumeration values representing sessions we need to only take the first value for each type.
         * This way we can use this array to discard all the aliases and keep the unaliased array
         */
        public static int RX_STATS_NUM = RX_SESSION_STATS_MAP[RX_SESSION_STATS_MAP.Length - 1] + 1;

        // TX session stats mapping
        private static readonly int[] TX_SESSION_STATS_MAP = new int[] {
            0, 0, 1, 1, 2, 3, 4, 5, 6, 7,
            8, 9, 10, 11, 12, 13, 14, 15, 16, 17,
            18, 19, 20, 21, 22, 23, 24, 25, 26, 27
        };

        /**
         * Since there is an alias for each of the enumeration values representing sessions we need to only take the first value for each type.
         * This way we can use this array to discard all the aliases and keep the unaliased array
         */
        public static int TX_STATS_NUM = TX_SESSION_STATS_MAP[TX_SESSION_STATS_MAP.Length - 1] + 1;

        #endregion Property Stats

        #region String/SMF Maps

        private static readonly String ACK_EVENT_PREFIX = "SESSION_ACK_EVENT_MODE_";
        private static readonly String GDRECONNECTFAILACTION_PREFIX = "GD_RECONNECT_FAIL_ACTION_";
        private static readonly String AUTHENTICAION_SCHEME_PREFIX = "AUTHENTICATION_SCHEME_";

        /// <summary>
        /// Static initializers run in textual order, so the prefixes above must stay declared
        /// before these maps. Otherwise the keys would be built with a null prefix and lose it.
        /// </summary>
        private static readonly Dictionary<String, SessionProperties.AckMode?> ACKEVENT_MAP = GET_ACKEVENT_MAP();
        private static readonly Dictionary<String, SessionProperties.GuaranteedDeliveryReconnectFailAction?> GDRECONNECTFAILACTION_MAP = GET_GDRECONNECTFAILACTION_MAP();
        private static readonly Dictionary<String, AuthenticationSchemes?> AUTHENTICATION_SCHEME_MAP = GET_AUTHENTICATION_SCHEME_MAP();

        /// <summary>
        /// Keys have the form "SESSION_ACK_EVENT_MODE_PER_MSG", the same text ToCCSMPString
        /// produces.
        /// </summary>
        private static Dictionary<String, SessionProperties.AckMode?> GET_ACKEVENT_MAP()
        {
            Dictionary<String, SessionProperties.AckMode?> ackEventMap = new Dictionary<String, SessionProperties.AckMode?>();
            ackEventMap[ACK_EVENT_PREFIX + SessionProperties.AckMode.PER_MSG.ToString()] = SessionProperties.AckMode.PER_MSG;
            ackEventMap[ACK_EVENT_PREFIX + SessionProperties.AckMode.WINDOWED.ToString()] = SessionProperties.AckMode.WINDOWED;
            return ackEventMap;
        }

        /// <summary>
        /// Reverse of ToCCSMPString. An unknown string logs an error and returns false with a null
        /// result. A null string makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static bool ToCSCSMPEnum(String AckEventModeStr, out SessionProperties.AckMode? ackMode)
        {
            if (!ACKEVENT_MAP.ContainsKey(AckEventModeStr))
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error(String.Format("Failed to Convert {0} to a valid SessionProperties.AckMode enum", AckEventModeStr));
                }

                ackMode = null;
                return false;
            }
            ackMode = ACKEVENT_MAP[AckEventModeStr];
            return true;
        }

        /// <summary>
        /// Builds the text from the enum name without consulting the map.
        /// </summary>
        public static String ToCCSMPString(SessionProperties.AckMode ackMode)
        {
            return ACK_EVENT_PREFIX + ackMode.ToString();
        }

        private static Dictionary<String, SessionProperties.GuaranteedDeliveryReconnectFailAction?> GET_GDRECONNECTFAILACTION_MAP()
        {
            var gdReconnectFailActionEventMap = new Dictionary<String, SessionProperties.GuaranteedDeliveryReconnectFailAction?>();
            gdReconnectFailActionEventMap[GDRECONNECTFAILACTION_PREFIX + SessionProperties.GuaranteedDeliveryReconnectFailAction.DISCONNECT.ToString()] = SessionProperties.GuaranteedDeliveryReconnectFailAction.DISCONNECT;
            gdReconnectFailActionEventMap[GDRECONNECTFAILACTION_PREFIX + SessionProperties.GuaranteedDeliveryReconnectFailAction.AUTO_RETRY.ToString()] = SessionProperties.GuaranteedDeliveryReconnectFailAction.AUTO_RETRY;
            return gdReconnectFailActionEventMap;
        }

        public static bool ToCSCSMPEnum(String GdReconnectFailActionStr, out SessionProperties.GuaranteedDeliveryReconnectFailAction? gdReconnectFailAction)
        {
            if (!GDRECONNECTFAILACTION_MAP.ContainsKey(GdReconnectFailActionStr))
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error(String.Format("Failed to Convert {0} to a valid SessionProperties.GuaranteedDeliveryReconnectFailAction enum", GdReconnectFailActionStr));
                }
                gdReconnectFailAction = null;
                return false;
            }
            gdReconnectFailAction = GDRECONNECTFAILACTION_MAP[GdReconnectFailActionStr];
            return true;
        }

        public static String ToCCSMPString(SessionProperties.GuaranteedDeliveryReconnectFailAction gdReconnectFailAction)
        {
            return GDRECONNECTFAILACTION_PREFIX + gdReconnectFailAction.ToString();
        }

        private static Dictionary<String, AuthenticationSchemes?> GET_AUTHENTICATION_SCHEME_MAP()
        {
            var authenticationSchemeMap = new Dictionary<String, AuthenticationSchemes?>();
            // Concatenation calls the enum's ToString, so keys match ToCCSMPString, e.g.
            // "AUTHENTICATION_SCHEME_BASIC".
            authenticationSchemeMap[AUTHENTICAION_SCHEME_PREFIX + AuthenticationSchemes.BASIC] = AuthenticationSchemes.BASIC;
            authenticationSchemeMap[AUTHENTICAION_SCHEME_PREFIX + AuthenticationSchemes.CLIENT_CERTIFICATE] = AuthenticationSchemes.CLIENT_CERTIFICATE;
            authenticationSchemeMap[AUTHENTICAION_SCHEME_PREFIX + AuthenticationSchemes.GSS_KRB] = AuthenticationSchemes.GSS_KRB;
            return authenticationSchemeMap;
        }

        public static bool ToCSCSMPEnum(String authenticationSchemeStr, out AuthenticationSchemes? authSchemeEnum)
        {
            if (!AUTHENTICATION_SCHEME_MAP.ContainsKey(authenticationSchemeStr))
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error(String.Format("Failed to Convert {0} to a valid AuthenticationSchemes enum", authenticationSchemeStr));
                }
                authSchemeEnum = null;
                return false;
            }
            authSchemeEnum = AUTHENTICATION_SCHEME_MAP[authenticationSchemeStr];
            return true;
        }

        public static String ToCCSMPString(AuthenticationSchemes authenticationSchemeEnum)
        {
            return AUTHENTICAION_SCHEME_PREFIX + authenticationSchemeEnum.ToString();
        }

        #endregion String/SMF Maps

        /// <summary>
        /// Marshals array of strings to unmangaged array of pointers to utf8 strings.
        /// </summary>
        /// <param name="strings">Input array of strings</param>
        /// <returns>Returns a custom wrapper class having marshalled array of pointer which has to be freed by the caller else it will cause leak.</returns>
        public static UnManagedStrings DoMarshal(String[] strings)
        {
            IntPtr[] marshalled = null;
            if (strings != null)
            {
                // One extra slot holds the IntPtr.Zero end marker. A null input yields a wrapper
                // with a null array, and disposing it frees nothing.
                marshalled = new IntPtr[strings.Length + 1];
                int len = 0;
                int i = 0;
                for (i = 0; i < strings.Length; i++)
                {
                    marshalled[i] = Utilities.StringToHGlobalUTF8(strings[i], out len);
                }
                marshalled[i++] = IntPtr.Zero;
            }
            return new UnManagedStrings(marshalled);
        }

        /// <summary>
        /// Marshals properties which are instances of BaseProperties to an unmanaged array of pointers of utf8 strings.
        /// </summary>
        /// <param name="properties">Tnput base properties instance.</param>
        /// <returns>Returns a custom wrapper class having marshalled array of pointer which has to be freed by the caller else it will cause leak.</returns>
        public static UnManagedStrings DoMarshal(BaseProperties properties)
        {
            // Property/value pairs 0x00 terminates array
            IntPtr[] marshalled = null;
            if (properties != null)
            {
                IDictionary<string, object> collapsed = properties.Collapse();

                // Room for a name and a value per entry plus the end marker. With 3 entries, one
                // of them null, there are 7 slots: 4 pointers, the marker, and 2 unused zero slots
                // after it.
                marshalled = new IntPtr[collapsed.Count * 2 + 1];
                int cnt = 0, len = 0;

                foreach (String name in collapsed.Keys)
                {
                    if (collapsed[name] != null)
                    {
                        object valObj = collapsed[name];
                        // A zero SESSION_PORT is left out of the list instead of being sent as
                        // "0". Its value must be a boxed int, or the cast throws
                        // InvalidCastException.
                        if (name == "SESSION_PORT" && (int)valObj == 0)
                        {
                            continue;
                        }
                        // The name is written only after the skip checks, so a skipped entry uses
                        // no slots and pairs stay aligned.
                        marshalled[cnt++] = Utilities.StringToHGlobalUTF8(name, out len);
                        String propertyValue = null;
                        if (valObj is Boolean)
                        {
                            // Booleans go out as "1" and "0", not "True" and "False".
                            propertyValue = ((Boolean)valObj) ? "1" : "0";
                        }
                        else if (valObj is FlowProperties.BIND_ENTITY
                           || valObj is EndpointProperties.EndpointAccessType
                           || valObj is EndpointProperties.EndpointDiscardBehavior
                           || valObj is EndpointProperties.ENDPOINT_ENTITY
                           || valObj is MessageAckMode)
                        {
                            // These enums go out as their numeric value, not their name.
                            propertyValue = ((int)valObj) + "";
                        }
                        else if (valObj is EndpointProperties.EndpointPermission)
                        {
                            int valInt = (int)valObj;
                            if (valInt < 0 || valInt > EndpointProperties.EndpointPermissionToCSDKValues.Length)
                            {
                                propertyValue = EndpointProperties.EndpointPermissionToCSDKValues[0];
                            }
                            else
                            {
                                propertyValue = EndpointProperties.EndpointPermissionToCSDKValues[valInt];
                            }
                        }
                        else if (valObj is SessionProperties.AckMode)
                        {
                            // These three enums go out as prefixed names, matching the keys the
                            // ToCSCSMPEnum overloads accept back.
                            propertyValue = CustomMarshaller.ToCCSMPString((SessionProperties.AckMode)valObj);
                        }
                        else if (valObj is AuthenticationSchemes)
                        {
                            propertyValue = CustomMarshaller.ToCCSMPString((AuthenticationSchemes)valObj);
                        }
                        else if (valObj is SessionProperties.GuaranteedDeliveryReconnectFailAction)
                        {
                            propertyValue = CustomMarshaller.ToCCSMPString((SessionProperties.GuaranteedDeliveryReconnectFailAction)valObj);
                        }
                        else
                        {
                            propertyValue = valObj.ToString();
                        }
                        marshalled[cnt++] = Utilities.StringToHGlobalUTF8(propertyValue, out len);
                    }
                }
                // Mark the end of the array
                marshalled[cnt++] = IntPtr.Zero;
            }
            return new UnManagedStrings(marshalled);
        }

        /// <summary>
        /// Helps in counting the size of a structure.
        /// </summary>
        /// <param name="structure">The structure whose size is required.</param>
        /// <returns>The size of the passed structure.</returns>
        internal static int SizeOf(object structure)
        {
            return Marshal.SizeOf(structure);
        }

        /// <summary>
        /// Helps in counting the size of a structure.
        /// </summary>
        /// <param name="t">The type of structure whose size is required.</param>
        /// <returns>The size of the passed structure.</returns>
        internal static int SizeOf(Type t)
        {
            return Marshal.SizeOf(t);
        }

        /// <summary>
        /// Converts unmanaged array of Rx Stats to IDictionary with Stats_Rx enum
        /// </summary>
        /// <param name="rxStats">array of Rx Stats</param>
        /// <returns>Dictionary with Stats_Rx enum</returns>
        internal static IDictionary<Stats_Rx, long> getRxStats(UInt64[] rxStats)
        {
            if (rxStats == null)
            {
                throw new ArgumentNullException("rxStats");
            }

            Stats_Rx[] values = (Stats_Rx[])Enum.GetValues(typeof(Stats_Rx));
            IDictionary<Stats_Rx, long> map = new Dictionary<Stats_Rx, long>();
            foreach (Stats_Rx value in values)
            {
                int index = getStatsIndex(value, RX_SESSION_STATS_MAP);
                if (index == -1)
                {
                    throw new ArgumentException("Unable to recognize " + value.ToString() + " in RX Session Stats");
                }
                // Values whose slot lies past the end of the native array are left out, so a
                // shorter array gives a smaller dictionary.
                if (index < rxStats.Length)
                {
                    map.Add(value, (long)rxStats[index]);
                }
            }
            return map;
        }

        /// <summary>
        /// The enum's numeric value indexes the table. Value 3 maps to slot 1, and values outside
        /// the table give -1.
        /// </summary>
        private static int getStatsIndex<T>(T stats, int[] mappingTable)
        {
            int index = Convert.ToInt32(stats);
            if ((index > -1) && (index < mappingTable.Length))
            {
                return mappingTable[index];
            }
            return -1;
        }

        /// <summary>
        /// Converts unmanaged array of Tx Stats to IDictionary with Stats_Tx enum
        /// </summary>
        /// <param name="txStats">array of Tx Stats</param>
        /// <returns>Dictionary with Stats_Tx enum</returns>
        internal static IDictionary<Stats_Tx, long> getTxStats(UInt64[] txStats)
        {
            if (txStats == null)
            {
                throw new ArgumentNullException("txStats");
            }

            Stats_Tx[] values = (Stats_Tx[])Enum.GetValues(typeof(Stats_Tx));
            IDictionary<Stats_Tx, long> map = new Dictionary<Stats_Tx, long>();
            foreach (Stats_Tx value in values)
            {
                int index = getStatsIndex(value, TX_SESSION_STATS_MAP);
                if (index == -1)
                {
                    throw new ArgumentException("Unable to recognize " + value.ToString() + " in TX Session Stats");
                }
                map.Add(value, (long)txStats[index]);
            }
            return map;
        }

        /// <summary>
        /// Constructs a BasicMessage from the given pointer. The native message is not freed here. It is assumed that the caller frees the native message.
        /// </summary>
        /// <param name="opaqueMessage">The pointer to the native message from which the BasicMessage is to be constructed.</param>
        /// <returns>A new BasicMessage constructed from the given pointer, or null if the pointer is null.</returns>
        internal static BasicMessageImpl getRawMessageV2(IntPtr opaqueMessage, IntPtr user)
        {
            BasicMessageImpl rawMessage = null;
            if (opaqueMessage != IntPtr.Zero)
            {
                rawMessage = new BasicMessageImpl(opaqueMessage);
            }
            else if (logger.IsErrorEnabled)
            {
                logger.Error("opaqueMessage is null on session message receive callback");
            }
            return rawMessage;
        }

        /// <summary>
        /// Gets a Cache Request Event using the pointer
        /// </summary>
        /// <param name="eventInfoPtr">The pointer to the request event info.</param>
        /// <returns>The constructed CacheRequestEventArgs.</returns>
        internal static CacheRequestEventArgs getCacheRequestEvent(IntPtr eventInfoPtr)
        {
            if (eventInfoPtr != IntPtr.Zero)
            {
                // PtrToStructure copies the struct. The native pointer, and the topic string it
                // holds, are only read during this call.
                SolcacheEventCallBackInfoStruct i = (SolcacheEventCallBackInfoStruct)Marshal.PtrToStructure(eventInfoPtr,
                        BrarariaNativeAPI.TYPE_CACHE_REQUEST_EVENT_ARGS);
                CacheRequestEventArgs val = new CacheRequestEventArgs(i.rc,
                        Utilities.PtrToStringUTF8(i.topic), i.cacheEvent, (long)i.cacheRequestId, i.subCode);

                return val;
            }
            return null;
        }
    }
}
