/*
 * Converts values between the native SDK and managed objects. SDT field structs become .NET
 * values, containers and destinations. Destinations also convert back into native structs. Map and
 * stream containers can be created in a message, inside another container, or standalone in memory
 * allocated here. Native failures are handled in two ways. Create and set calls pass non-OK codes
 * to Utilities.GuardAgainstNotOk. Get calls log at debug level and return null.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using BrireRen.Talvovio.Messaging.Impl;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Utils;
using BrireRen.Talvovio.Utils.Logger;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
    internal sealed class InteropUtilities
    {
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(InteropUtilities));
        #region SDT related utilities

        /// <summary>
        /// Copies length bytes from native memory into a new managed array. With length 0 the
        /// pointer is never read, and an empty array is returned.
        /// </summary>
        internal static byte[] GetSDTArray(IntPtr arrayPtr, uint length)
        {
            byte[] managedArray = new byte[length];
            if (0 != length)
            {
                Marshal.Copy(arrayPtr, managedArray, 0, (int)length);
            }

            return managedArray;
        }

        internal static string GetSDTString(IntPtr stringPtr)
        {
            return Utilities.PtrToStringUTF8(stringPtr);
        }

        /// <summary>
        /// Chooses the managed type from field.type. Unsigned native types are widened to a signed
        /// type that fits them. For example, a UINT32 of 4000000000 comes back as the long
        /// 4000000000. Unknown types return null, the same as NULL.
        /// </summary>
        internal static object GetSDTFieldValue(SDTField_Struct field) 
        { 
            switch (field.type) 
            { 
                case SDTFieldType.BOOL: 
                    return Convert.ToBoolean(field.value._boolean); 
                case SDTFieldType.BYTEARRAY: 
                    return GetSDTArray(field.value._bytearray, field.length); 
                case SDTFieldType.DESTINATION:
                    return CreateIDestinationFromStruct(field.value._dest); 
                case SDTFieldType.DOUBLE: 
                    return field.value._float64; 
                case SDTFieldType.FLOAT: 
                    return field.value._float32; 
                case SDTFieldType.INT16: 
                    return field.value._int16; 
                case SDTFieldType.INT32: 
                    return field.value._int32; 
                case SDTFieldType.INT64: 
                    return field.value._int64; 
                case SDTFieldType.INT8: 
                    // INT8 is returned boxed as Int16 rather than as its own type.
                    return (Int16)field.value._int8; 
                case SDTFieldType.MAP: 
                    return GetSDTMap(field.value._map); 
                case SDTFieldType.NULL: 
                    return null; 
                case SDTFieldType.SMF_MESSAGE: 
                    return GetSDTSmfMessage(field.value._smf, field.length); 
                case SDTFieldType.STREAM: 
                    return GetSDTStream(field.value._stream); 
                case SDTFieldType.STRING: 
                    return GetSDTString(field.value._string); 
                case SDTFieldType.UINT16: 
                    // UINT16 is widened to int, so every value from 0 to 65535 fits.
                    return (int)field.value._uint16;
                case SDTFieldType.UINT32: 
                    return (long)field.value._uint32; 
                case SDTFieldType.UINT64:
                    // No signed 64-bit type holds values above 9223372036854775807. For example,
                    // 9223372036854775808 throws here instead of wrapping to a negative value.
                    if (field.value._uint64 > (ulong)Int64.MaxValue)
                    {
                        throw new OverflowException("Unable to safely cast a UInt64 of value: " + field.value._uint64 + " to Int64");
                    }

                    return (long)field.value._uint64;
                case SDTFieldType.UINT8: 
                    // UINT8 is returned without widening.
                    return field.value._uint8; 
                case SDTFieldType.WCHAR: 
                    return Convert.ToChar(field.value._wchar); 
                default: 
                    return null; 
            }
        }

        /// <summary>
        /// Creates an IDestination based on the provided DestinationStruct.
        /// </summary>
        /// <param name="sdkDestination">The DestinationStruct used to create this IDestination</param>
        /// <returns>an ITopic, an IQueue, or null if the DestinationType is not one of the above</returns>
        internal static IDestination CreateIDestinationFromStruct(DestinationStruct sdkDestination)
        {
            // Stays null for NullDestination and for any type the switch does not know; the
            // unknown case is also logged at error level.
            IDestination destination = null;

            if (sdkDestination.destType != DestType.NullDestination)
            {
                // The name is decoded as UTF-8 only once the destination is known not to be null.
                string destString = Utilities.PtrToStringUTF8(sdkDestination.dest);

                switch (sdkDestination.destType) 
                { 
                    case Interop.DestType.TopicDestination:
                        destination = ContextFactory.Instance.CreateTopic(destString);
                        break;
                    case Interop.DestType.QueueDestination:
                        destination = ContextFactory.Instance.CreateQueue(destString);
                        break;
                    case Interop.DestType.TemporaryQueueDestination:
                        destination = new TemporaryQueueImpl(destString, true);
                        break;
                    case Interop.DestType.TemporaryTopicDestination:
                        destination = new TemporaryTopicImpl(destString, true, false);
                        break;
                    default:
                        if (logger.IsErrorEnabled)
                        { 
                            logger.Error("Did not recognize " + sdkDestination.destType.ToString());
                        }
                        break;
                }
            }

            return destination;
        }


        /// <summary>
        /// The reverse of CreateIDestinationFromStruct. A null destination gives NullDestination
        /// with no dest pointer. Any other value must be an AbstractDestination, or the cast throws
        /// InvalidCastException.
        /// </summary>
        internal static DestinationStruct CreateStructFromIDestination(IDestination value)
        {
            DestinationStruct item = new DestinationStruct();
            if (null == value)
            {
                item.destType = DestType.NullDestination;
                return item;
            } 
            else
            {
                item.dest = ((AbstractDestination)value).GetUnmanagedHandle();
            
                // ITopic is tested before IQueue, so an object that implements both is sent as a
                // topic. The Temporary property picks the temporary variant of either kind.
                if (value is ITopic) 
                {
                    if (value.Temporary) {
                        item.destType = DestType.TemporaryTopicDestination;
                    } else {
                        item.destType = DestType.TopicDestination;
                    }
                    return item;
                }
                else if (value is IQueue)
                {
                    if (value.Temporary)
                    {
                        item.destType = DestType.TemporaryQueueDestination;
                    }
                    else
                    {
                        item.destType = DestType.QueueDestination;
                    }
                    return item;
                }
            }

            // Reached only by a value that is neither ITopic nor IQueue. Its dest is set, but
            // destType keeps the struct's default.
            return item;
        } 

        internal static IMapContainer GetSDTMap(IntPtr mapPtr)
        {
            return new SDTMapContainerImpl(mapPtr);
        }

        internal static IStreamContainer GetSDTStream(IntPtr streamPtr)
        {
            return new SDTStreamContainerImpl(streamPtr);
        }

        internal static ISmfMessage GetSDTSmfMessage(IntPtr smfPtr, uint length)
        {
            return new SMFMessageImpl(smfPtr, length);
        }

        /// <summary>
        /// The native call places the map inside the given message. On a non-OK code,
        /// GuardAgainstNotOk runs, and null is returned only if that call does not throw.
        /// </summary>
        internal static IMapContainer SDTCreateMap(IntPtr opaqueMessage, int initialSize)
        {
            IntPtr ptr = IntPtr.Zero;
            ReturnCode result = MAdapter.MSDTCreateMapContainerInMessage(opaqueMessage, out ptr, initialSize);

            if (ReturnCode.TALVOVIO_OK == result)
            {
                return new SDTMapContainerImpl(ptr);
            }
            Utilities.GuardAgainstNotOk(result, "Failed to create a map container in message", true);
            return null;
        }

        internal static IStreamContainer SDTCreateStream(IntPtr opaqueMessage, int initialSize)
        {
            IntPtr ptr = IntPtr.Zero;
            ReturnCode result = MAdapter.MSDTCreateStreamContainerInMessage(opaqueMessage, out ptr, initialSize);

            if (ReturnCode.TALVOVIO_OK == result)
            {
                return new SDTStreamContainerImpl(ptr);
            }
            Utilities.GuardAgainstNotOk(result, "Failed to create a stream container in message", true);
            return null;
        }

        /// <summary>
        /// Allocates bufferSize bytes with AllocHGlobal for a container that belongs to no message.
        /// On success, the handle, the buffer and its size all go to the container object.
        /// </summary>
        internal static IStreamContainer SDTCreateStream(int bufferSize)
        {
            IntPtr ptr = IntPtr.Zero;
            IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
            ReturnCode result = MAdapter.MSDTCreateStreamContainer(out ptr, buffer, bufferSize);

            if (ReturnCode.TALVOVIO_OK == result)
            {
                return new SDTStreamContainerImpl(ptr, buffer, bufferSize);
            }
            Utilities.GuardAgainstNotOk(result, "Failed to create message-independent(standalone) stream container", true);
            return null;
        }

        /// <summary>
        /// Works the same way as the standalone stream creator above, but for a map.
        /// </summary>
        internal static IMapContainer SDTCreateMap(int bufferSize)
        {
            IntPtr ptr = IntPtr.Zero;
            IntPtr buffer = Marshal.AllocHGlobal(bufferSize);

            ReturnCode result = MAdapter.MSDTCreateMapContainer(out ptr, buffer, bufferSize);

            if (ReturnCode.TALVOVIO_OK == result)
            {
                return new SDTMapContainerImpl(ptr, buffer, bufferSize);
            }
            Utilities.GuardAgainstNotOk(result, "Failed to create message-independent(standalone) map container", true);
            return null;
        }

        /// <summary>
        /// Points the message's binary attachment at an existing container handle. Any non-OK code
        /// goes to GuardAgainstNotOk.
        /// </summary>
        internal static void SDTSetContainerInMsgBinaryAttachment(IntPtr opaqueMsg, IntPtr opaqueContainer)
        {
            ReturnCode result = MAdapter.MSDTSetBinaryAttachmentContainer(opaqueMsg, opaqueContainer);
            Utilities.GuardAgainstNotOk(result, "Failed to set a message's binary attachment as a container", true);
        }

        /// <summary>
        /// Creates a named sub map inside a container. The same naming applies to
        /// SDTCreateStreamInContainer below.
        /// </summary>
        internal static IMapContainer SDTCreateMapInContainer(IntPtr opaqueContainer, string name)
        {
            IntPtr ptr = IntPtr.Zero;
            ReturnCode result = MAdapter.MSDTCreateSubMap(opaqueContainer, out ptr, name);

            if (ReturnCode.TALVOVIO_OK == result)
            {
                return new SDTMapContainerImpl(ptr);
            }
            Utilities.GuardAgainstNotOk(result, "Failed to create a sub map in container", true);
           return null;
        }

        internal static IStreamContainer SDTCreateStreamInContainer(IntPtr opaqueContainer, string name)
        {
            IntPtr ptr = IntPtr.Zero; 
            ReturnCode result = MAdapter.MSDTCreateSubStream(opaqueContainer, out ptr, name);

            if (ReturnCode.TALVOVIO_OK == result) 
            { 
                return new SDTStreamContainerImpl(ptr); 
            }
            Utilities.GuardAgainstNotOk(result, "Failed to create a sub stream in container", true);
            return null;
        }

        /// <summary>
        /// Reads the binary attachment as one SDT field. A native failure is logged at debug level
        /// and returns null rather than throwing. Any field type other than MAP or STREAM also
        /// gives null.
        /// </summary>
        internal static ISDTContainer SDTGetContainer(IntPtr opaqueMessageContainer)
        {
            ISDTField resultField = null;
            ReturnCode result = MAdapter.MSDTGetFieldFromBinaryAttachment(opaqueMessageContainer, out resultField);

            if (ReturnCode.TALVOVIO_OK != result) 
            { 
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("Failed to SDTGetContainer within a container, rc is " + result.ToString());
                }
                return null;
            } 
            
            if (resultField.Type == SDTFieldType.MAP || resultField.Type == SDTFieldType.STREAM) 
            { 
                return (ISDTContainer)((Object)resultField.Value); 
            } 
            
            return null; 
        }

        /// <summary>
        /// Reads the attachment as text and decodes it as UTF-8. A non-OK code returns null rather
        /// than throwing.
        /// </summary>
        internal static String SDTGetText(IntPtr opaqueMessage)
        {
            IntPtr xmlPayload = IntPtr.Zero;
            ReturnCode result = MAdapter.MSDTGetTextFromBinaryAttachment(opaqueMessage, ref xmlPayload);

            if (ReturnCode.TALVOVIO_OK != result)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("Failed to SDTGetText from message, rc is " + result.ToString());
                }
                return null;
            }
            return Utilities.PtrToStringUTF8(xmlPayload);
        }



        /// <summary>
        /// Writes the text through the native call. Any code other than TALVOVIO_OK goes to
        /// GuardAgainstNotOk, which may throw.
        /// </summary>
        internal static void SDTSetText(IntPtr opaqueMessage, String message)
        {
            ReturnCode result =
                MAdapter.MSDTSetTextToBinaryAttachment(opaqueMessage, message);

            if (ReturnCode.TALVOVIO_OK == result)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(result, "Failed to set text in the binary attachment of a message", true);
        }

        #endregion
    }
}
