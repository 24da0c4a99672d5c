/*
 * Static helpers shared across the library. They cover enum conversion, deep and shallow copying,
 * conversion between managed strings and NUL-terminated UTF-8 buffers in unmanaged memory, and
 * byte/sbyte array conversion. Guard methods turn return codes or flags into exceptions.
 * Reflection helpers move public read-write properties to and from string dictionaries:
 * ToDictionary and ToString walk an enum type's names and read the same-named properties through
 * GetProperty and GetPropertyInfo. UpdateProperties goes the other way, converting each string
 * with ConvertPropertyValue before invoking the setter. Most reflection failures are logged and
 * only the affected property is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrireRen.Talvovio.Utils.Logger;
using System.Runtime.InteropServices;
using BrireRen.Talvovio.Messaging;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrireRen.Talvovio.Utils.Types
{
    internal class Utilities
    {
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(Utilities));
        /// <summary>
        /// Casts without checking that the value is a declared member, so 99 becomes (D)99 even
        /// when D has no such member.
        /// </summary>
        internal static D ToEnum<D>(int source)
        {
            return (D)Enum.ToObject(typeof(D), source);
        }
        /// <summary>
        /// Parses a decimal integer string, then requires a declared member. For "2" it returns the
        /// member with value 2. For unparsable text or an undeclared value it logs an error and
        /// returns default(D), the value with numeric zero.
        /// </summary>
        internal static D ToEnum<D>(String source)
        {
            try
            {
                D d = ToEnum<D>(Convert.ToInt32(source));
                if (!Enum.IsDefined(typeof(D), d))
                {
                    logger.Error(String.Format("Enum {0} is not defined within {1}", d, typeof(D)));
                    return default(D);
                }
                return d;

            }
            catch (Exception e)
            {
                logger.Error("Failed In ToEnum, root cause " + e.Message);
                return default(D);
            }
        }

        /// <summary>
        /// Copies by serializing the whole object graph to memory and reading it back, so every
        /// object reached must be serializable. Any exception is written to standard error and
        /// default(T) is returned, which is null for reference types.
        /// </summary>
        internal static T DeepCopy<T>(T source)
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AllowAllAssemblyVersionsDeserializationBinder();
            T result = default(T);

            try
            {
                formatter.Serialize(ms, source);
                // Rewinds the stream; otherwise Deserialize would start reading at the end of what
                // Serialize just wrote.
                ms.Seek(0, SeekOrigin.Begin);
                result = (T)formatter.Deserialize(ms);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(String.Format("In DeepCopy: {0}", e.StackTrace));
            }
            return result;
        }

        //copy public properties
        internal static T ShallowCopy<T>(T source)
        {
            // Creates an instance of the runtime type, not of T, so the type needs a public
            // parameterless constructor. Only public properties with both a public getter and a
            // public setter are copied, and the values are assigned as they are, so
            // reference-typed values end up shared between source and copy.
            T result = (T)Activator.CreateInstance(source.GetType());

            foreach (PropertyInfo prop in source.GetType().GetProperties())
            {
                MethodInfo getter = prop.GetGetMethod();
                MethodInfo setter = prop.GetSetMethod();
                if (getter != null && setter != null)
                {
                    setter.Invoke(result, new object[] { getter.Invoke(source, new object[] { }) });
                }
            }
            return result;
        }

        /// <summary>
        /// Reads four bytes as a big-endian unsigned value and returns it as a long, so the result
        /// is never negative. For example, bytes FF 00 00 01 give 0xFF000001 = 4278190081.
        /// </summary>
        internal static long FourByteToUInt(byte[] value, int offset)
        {
            // Needs four bytes from offset onward; with a length of 6, an offset of 3 throws while
            // an offset of 2 reads the last four bytes.
            if (offset + 4 > value.Length)
            {
                throw new ArgumentOutOfRangeException("array overflow");
            }
            UInt32 b1 = 0;
            UInt32 b2 = 0;
            UInt32 b3 = 0;
            Int32 t0 = (Int32)(0xFF & value[offset]);
            b1 = (0xFFu & value[offset + 1]);
            b2 = (0xFFu & value[offset + 2]);
            b3 = (0xFFu & value[offset + 3]);
            return (((UInt32)t0) << 24) | (b1 << 16) | (b2 << 8) | b3;

        }

        /// <summary>
        /// Allocates the UTF-8 bytes plus one NUL byte in unmanaged memory; the caller owns the
        /// block, which Marshal.FreeHGlobal releases. encodedLength excludes the terminator: "aé"
        /// encodes to 3 bytes, 4 are allocated and encodedLength is 3. A null string allocates
        /// nothing and returns IntPtr.Zero with a length of 0.
        /// </summary>
        internal static IntPtr StringToHGlobalUTF8(string str, out int encodedLength)
        {
            IntPtr strPtr = IntPtr.Zero;
            encodedLength = 0;
            if (str != null)
            {
                Byte[] byteArray = Encoding.UTF8.GetBytes(str);
                encodedLength = byteArray.Length;
                strPtr = Marshal.AllocHGlobal(encodedLength + 1);
                Marshal.Copy(byteArray, 0, strPtr, encodedLength);
                Marshal.WriteByte(strPtr, encodedLength, (Byte)0);
                return strPtr;
            }

            return strPtr;
        }

        /// <summary>
        /// Same encoding and allocation as the overload above, for callers that do not need the
        /// byte count.
        /// </summary>
        internal static IntPtr StringToHGlobalUTF8(string str)
        {
            IntPtr strPtr = IntPtr.Zero;
            if (str != null)
            {
                Byte[] byteArray = Encoding.UTF8.GetBytes(str);
                Int32 strLength = byteArray.Length;
                strPtr = Marshal.AllocHGlobal(strLength + 1);
                Marshal.Copy(byteArray, 0, strPtr, strLength);
                Marshal.WriteByte(strPtr, strLength, (Byte)0);
                return strPtr;
            }

            return strPtr;
        }

        /// <summary>
        /// Counts bytes up to the first zero byte, so an embedded NUL ends the string. IntPtr.Zero
        /// yields null.
        /// </summary>
        internal static String PtrToStringUTF8(IntPtr stringPtr)
        {
            // Get the string length first
            if (stringPtr == IntPtr.Zero)
            {
                return null;
            }
            int length = 0;
            while (Marshal.ReadByte(stringPtr, length) > 0) length++;
            return PtrToStringUTF8(stringPtr, length);

        }

        /// <summary>
        /// Decodes exactly the given number of bytes, the same count that StringToHGlobalUTF8
        /// reports as encodedLength.
        /// </summary>
        internal static String PtrToStringUTF8(IntPtr stringPtr, int lengthWithoutNullTerminator)
        {
            if (stringPtr == IntPtr.Zero)
            {
                return null;
            }
            // Now convert to byte array
            Byte[] byteArray = new Byte[lengthWithoutNullTerminator];
            Marshal.Copy(stringPtr, byteArray, 0, lengthWithoutNullTerminator);
            return Encoding.UTF8.GetString(byteArray);
        }

        // Convert property to its type
        private static Type STRING_TYPE = typeof(String);
        private static Type BOOL_TYPE = typeof(bool);
        private static Type INT_TYPE = typeof(int);
        /// <summary>
        /// Converts configuration text to a target type. A null type throws, but a null value
        /// returns null before the type is checked. Supported targets are string, int, bool and
        /// enums; enum text is matched by name ignoring case, or as a number. Format errors from
        /// Convert or Enum.Parse propagate to the caller, and any other type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static Object ConvertPropertyValue(String value, Type paramType)
        {
            if (paramType == null)
            {
                throw new ArgumentNullException("paramType");
            }
            if (value == null)
            {
                return null;
            }

            if (paramType.Equals(STRING_TYPE))
            {
                return value;
            }
            else if (paramType.Equals(INT_TYPE))
            {
                return Convert.ToInt32(value);
            }
            else if (paramType.Equals(BOOL_TYPE))
            {
                return Convert.ToBoolean(value);
            }
            else if (paramType.IsEnum)
            {
                return Enum.Parse(paramType, value, true);
            }
            else
            {
                throw new ArgumentOutOfRangeException("Converting to " + paramType.ToString(), " is not supported");
            }
        }

        /// <summary>
        /// Integer flag values; the int overload of GuardAgainstAlreadyDisposed compares against
        /// TRUE.
        /// </summary>
        public static int TRUE = 1;
        public static int FALSE = 0;

        /// <summary>
        /// Copies bit for bit, so byte 200 becomes sbyte -56. A null input gives null.
        /// </summary>
        internal static sbyte[] ToSbytes(byte[] input)
        {
            sbyte[] ret = null;
            if (input != null)
            {
                ret = new sbyte[input.Length];
                System.Buffer.BlockCopy(input, 0, ret, 0, input.Length);
            }
            return ret;
        }

        /// <summary>
        /// The reverse reinterpretation: sbyte -56 becomes byte 200. A null input gives null.
        /// </summary>
        internal static byte[] ToBytes(sbyte[] input)
        {
            byte[] ret = null;
            if (input != null)
            {
                ret = new byte[input.Length];
                System.Buffer.BlockCopy(input, 0, ret, 0, input.Length);
            }
            return ret;
        }

        /// <summary>
        /// When the segment spans its whole array, that same array is returned, so writes to the
        /// result also change the segment's data. Otherwise Count bytes starting at Offset are
        /// copied into a new array.
        /// </summary>
        internal static byte[] UnwrapSegmentFast(ArraySegment<byte> seg)
        {
            if (seg.Offset == 0 && seg.Count == seg.Array.Length)
            {
                return seg.Array;
            }
            byte[] r = new byte[seg.Count];
            Array.Copy(seg.Array, seg.Offset, r, 0, seg.Count);
            return r;
        }

        /// <summary>
        /// Throws only for FAIL and NOT_READY; every other code passes, including non-OK ones. It
        /// logs a warning first when a logger is given and warnings are enabled.
        /// </summary>
        internal static void GuardAgainstFailOrNotReady(ReturnCode returnCode, String message, bool includeSdkError = false, ISolLogger logger = null)
        {
            if (returnCode.Equals(ReturnCode.TALVOVIO_FAIL) || returnCode.Equals(ReturnCode.TALVOVIO_NOT_READY))
            {
                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Warn(message + " ReturnCode is: " + returnCode);
                }
                throw new OperationErrorException(returnCode, message, null, includeSdkError);
            }
        }

        /// <summary>
        /// Stricter than GuardAgainstFailOrNotReady: any code other than OK throws.
        /// </summary>
        internal static void GuardAgainstNotOk(ReturnCode returnCode, String message, bool includeSdkError = false, ISolLogger logger = null)
        {
            if (!returnCode.Equals(ReturnCode.TALVOVIO_OK))
            {
                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Warn(message + " ReturnCode is: " + returnCode);
                }
                throw new OperationErrorException(returnCode, message, null, includeSdkError);
            }
        }

        /// <summary>
        /// Only FAIL throws; NOT_READY and every other code pass.
        /// </summary>
        internal static void GuardAgainstFail(ReturnCode returnCode, String message, bool includeSdkError = false, ISolLogger logger = null)
        {
            if (returnCode.Equals(ReturnCode.TALVOVIO_FAIL))
            {
                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Warn(message + " ReturnCode is: " + returnCode);
                }
                throw new OperationErrorException(returnCode, message, null, includeSdkError);
            }
        }

        /// <summary>
        /// Turns NOT_FOUND into FieldNotFoundException carrying the field name; every other code
        /// passes.
        /// </summary>
        internal static void GuardAgainstFieldNotFound(ReturnCode rc, String fieldName, String message, ISolLogger logger = null)
        {
            if (rc.Equals(ReturnCode.TALVOVIO_NOT_FOUND))
            {
                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Warn(fieldName + " " + message);
                }
                throw new FieldNotFoundException(fieldName, message);
            }
        }

        /// <summary>
        /// Turns EOS into System.IO.EndOfStreamException. The message is appended directly after
        /// "Reached end of stream" with no separator.
        /// </summary>
        internal static void GuardAgainsEndOfStream(ReturnCode rc, String message = null, ISolLogger logger = null)
        {
            if (rc.Equals(ReturnCode.TALVOVIO_EOS))
            {
                string esg = "Reached end of stream" + (message == null ? "" : message);
                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Warn(esg);
                }
                throw new EndOfStreamException(esg);
            }
        }

        internal static void GuardAgainstAlreadyDisposed(bool disposed, string operation, ISolLogger logger)
        {
            if (disposed)
            {
                String msg = string.Format("Cannot invoke method {0} on a disposed object", operation);
                if (logger != null && logger.IsWarnEnabled)
                {
                    logger.Warn(msg);
                }
                throw new ObjectDisposedException(msg);
            }
        }

        internal static void GuardAgainstAlreadyDisposed(bool disposed, string msg)
        {

            if (disposed)
            {
                throw new ObjectDisposedException(msg);
            }
        }

        /// <summary>
        /// Only the exact value TRUE (1) counts as disposed, so any other number passes.
        /// </summary>
        internal static void GuardAgainstAlreadyDisposed(int disposed, string msg)
        {
            if (disposed == TRUE)
            {
                throw new ObjectDisposedException(msg);
            }
        }

        internal static void GuardAgainstNullArgument(Object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Accepts 0 through 4294967295, the UInt32 range; -1 and 4294967296 both throw.
        /// </summary>
        internal static void CheckUInt32Range(long number)
        {
            if ((number < 0) || (number > UInt32.MaxValue))
            {
                throw new ArgumentOutOfRangeException(number + " is not within [" + UInt32.MinValue + " , " + UInt32.MaxValue + "]");
            }
        }

        /// <summary>
        /// Both bounds are inclusive, so value == min and value == max pass.
        /// </summary>
        internal static void CheckIntWithinRangeInclusive(int value, int min, int max, string property)
        {
            if ((value > max) || (value < min))
            {
                throw new ArgumentOutOfRangeException(String.Format("{0} is not within [{1}..{2}]", property, min, max));
            }
        }

        internal static string[] GetNames(Type enumType)
        {
            return Enum.GetNames(enumType);
        }

        /// <summary>
        /// Builds a string map from the public read-write properties whose names appear in the
        /// enum. A key is "prefix.Name", or just Name when prefix is null. Each value is the
        /// property's ToString(), or null. Names with no readable, writable property are skipped,
        /// and each failure is logged.
        /// </summary>
        internal static IDictionary<string, string> ToDictionary(Type enumType, Object propertiesInstance, string prefix)
        {
            string[] propertyNames = GetNames(enumType);
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            Type objType = propertiesInstance.GetType();

            foreach (string propName in propertyNames)
            {
                PropertyInfo propInfo = null;
                try
                {
                    // Type.GetProperty returns null for a name with no match; that null then fails
                    // at GetSetMethod and is caught and logged by the second catch.
                    propInfo = GetPropertyInfo(propName, objType);
                }
                catch (Exception)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.Warn(String.Format("Ignoring property {0} in {1}, couldn't find PropertyInfo",
                            propName, objType.ToString()));
                    }
                    continue;
                }
                try
                {
                    MethodInfo setter = propInfo.GetSetMethod();
                    MethodInfo getter = propInfo.GetGetMethod();

                    if (setter != null && getter != null)
                    {
                        string key = propName;
                        if (prefix != null)
                        {
                            key = String.Format("{0}.{1}", prefix, propName);
                        }

                        bool dontCare = false;
                        // The obsolete flag is not used when building the map.
                        object propValue = GetProperty(propName, propertiesInstance, objType, out dontCare);
                        dictionary.Add(key, propValue == null ? null : propValue.ToString());
                    }
                }
                catch (Exception exception)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.WarnException(String.Format("ToDictionary: failed to get property {0}, exception {1}. Ignoring it",
                            propName, exception.Message), exception);
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// The inverse of ToDictionary. A null source or destination is logged and nothing changes.
        /// Without a prefix the whole key names the property. With a prefix, the text after the
        /// first dot is the property name and the text before it is not compared: "p.Name" sets
        /// Name, and a key with no dot is skipped.
        /// </summary>
        internal static void UpdateProperties(IDictionary<string, string> srcDictionary, Object destination, string prefix)
        {
            if (srcDictionary == null)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("srcDictionary cannot be null");
                }
                return;
            }
            if (destination == null)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("destination cannot be null");
                }
                return;
            }
            Type objType = destination.GetType();
            foreach (KeyValuePair<string, string> k in srcDictionary)
            {
                if (k.Key == null)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.Warn("Ignoring null property");
                    }
                    continue;
                }

                PropertyInfo propInfo = null;
                try
                {
                    if (prefix == null)
                    {
                        propInfo = objType.GetProperty(k.Key);
                    }
                    else
                    {
                        int dot = k.Key.IndexOf('.');
                        if (dot != -1)
                        {
                            propInfo = objType.GetProperty(k.Key.Substring(dot + 1));
                        }
                    }
                }
                catch (AmbiguousMatchException e)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.Warn("Ignoring property " + k.Key + " reason: " +
                            e.Message);
                    }
                }
                if (propInfo == null)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.Warn("Ignoring property: " + k.Key + " . Does not exist in " + objType.ToString());
                    }
                    continue;
                }
                try
                {
                    Type propType = propInfo.PropertyType;
                    // A key of exactly this text converts as the SessionProperties reconnect enum,
                    // whatever the property's declared type. A prefixed key contains a dot, so it
                    // never matches here.
                    if (k.Key == "GdReconnectFailAction")
                    {
                        propType = typeof(SessionProperties.GuaranteedDeliveryReconnectFailAction);
                    }
                    // A conversion or setter failure is caught below, logged, and only this key is
                    // skipped.
                    Object value = ConvertPropertyValue(k.Value, propType);

                    MethodInfo setter = propInfo.GetSetMethod();
                    MethodInfo getter = propInfo.GetGetMethod();
                    if (setter != null && getter != null)
                    {
                        setter.Invoke(destination, new object[] { value });
                    }
                    else
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.Warn("Property " + k.Key + " does not have a getter and a setter, ignoring it ...");
                        }

                    }
                }
                catch (Exception e)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.WarnException("Ignoring setting property " + k.Key + " to value " + k.Value, e);
                    }
                }
            }
        }

        /// <summary>
        /// Type.GetProperty returns null when no public property matches, so a missing name yields
        /// null. An ambiguous name is rethrown as ArgumentOutOfRangeException.
        /// </summary>
        private static PropertyInfo GetPropertyInfo(string propertyName, Type entityType)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }
            try
            {
                return entityType.GetProperty(propertyName);
            }
            catch (AmbiguousMatchException e)
            {
                string m = String.Format("Property {0} is ambiguous in {1}, reason {2}",
                    propertyName, entityType.ToString(), e.Message);
                if (logger.IsWarnEnabled)
                {
                    logger.Warn(m);
                }
                throw new ArgumentOutOfRangeException(m, e);
            }
            catch (Exception e)
            {
                string m = String.Format("Property {0} does not exist in {1}",
                    propertyName, entityType.ToString());
                if (logger.IsWarnEnabled)
                {
                    logger.Warn(m);
                }
                throw new ArgumentOutOfRangeException(m, e);
            }
        }

        internal static object GetProperty(string propertyName, object entity, out bool isObsolete)
        {
            return GetProperty(propertyName, entity, null, out isObsolete);
        }

        /// <summary>
        /// Reports whether the property carries ObsoleteAttribute; ToString uses this to mark such
        /// values.
        /// </summary>
        internal static bool IsObsolete(PropertyInfo propertyInfo)
        {
            IEnumerable<Attribute> attributes;
            attributes = Attribute.GetCustomAttributes(propertyInfo);
            foreach (Attribute attribute in attributes)
            {
                if (attribute.GetType().Equals(typeof(ObsoleteAttribute)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// entityType lets the caller look the property up on a type other than the entity's
        /// runtime type. A getter that is internal-or-protected is not invoked: the call logs an
        /// error and returns null. ArgumentOutOfRangeException from GetPropertyInfo propagates.
        /// Other failures, including a missing property and exceptions raised inside the getter,
        /// are rethrown as ArgumentException.
        /// </summary>
        internal static object GetProperty(string propertyName, object entity, System.Type entityType, out bool isObsolete)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            Type objType = null;
            if (entityType == null)
            {
                objType = entity.GetType();
            }
            else
            {
                objType = entityType;
            }
            try
            {
                PropertyInfo propInfo = GetPropertyInfo(propertyName, objType);
                MethodInfo getter = propInfo.GetGetMethod();
                isObsolete = IsObsolete(propInfo);
                if (!getter.IsFamilyOrAssembly)
                {
                    return getter.Invoke(entity, null);
                }
                else
                {
                    if (logger.IsErrorEnabled)
                    {
                        logger.Error(String.Format("{0} is internal or assembly, we should not see that ", propertyName));
                    }
                    return null;
                }
            }
            catch (ArgumentOutOfRangeException aoex)
            {
                throw aoex;
            }
            catch (Exception e)
            {
                throw new ArgumentException(String.Format("Failed to get property {0} on entity type {1}",
                    propertyName, objType.ToString()), e);
            }
        }

        /// <summary>
        /// Formats an entity as its type name, then the enum-named properties, then native
        /// properties if it is a BaseProperties. With A=1 and B=null the result is "T =[ [A: 1 , B:
        /// null ] ]". A property that throws is logged and left out.
        /// </summary>
        internal static string ToString(object entity, System.Type propertiesEnumType)
        {
            StringBuilder sb = new StringBuilder();
            SafeStringBuilder sSb = new SafeStringBuilder(sb);
            Type objType = entity.GetType();

            String[] names = Utilities.GetNames(propertiesEnumType);
            sSb.Append(String.Format("{0} =[ [", objType.ToString()));
            int i = 0;
            int nLength = names.Length;
            foreach (String n in names)
            {
                try
                {
                    // i counts names before the read is attempted, so a separator is written after
                    // every entry except the one at the final position.
                    i++;
                    bool isObsolete = false;
                    object pValue = GetProperty(n, entity, out isObsolete);
                    if (isObsolete)
                    {
                        sSb.Append("(Obsolete)");
                    }
                    sSb.Append(String.Format("{0}: {1}", n, pValue == null ? "null" : pValue.ToString()));
                    if (i != nLength)
                    {
                        sSb.Append(" , ");
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.Warn("In ToString() failed to get property " + n + " with exception: " + e);
                    }
                }
            }
            sSb.Append(" ]");

            // Native properties are listed with their prefix stripped, each followed by " , ".
            if (entity is BaseProperties)
            {
                BaseProperties p = (BaseProperties)entity;
                sSb.Append(" [ ");
                foreach (string propName in p.GetPropertyNames())
                {
                    if (propName.StartsWith(BaseProperties.CCSMP_PREFIX))
                    {
                        object propValue = p.GetPropertyValue(propName);
                        sSb.Append(String.Format("{0}: {1}", propName.Substring(BaseProperties.CCSMP_PREFIX.Length), propValue == null ? "null" : propValue.ToString()));
                        sSb.Append(" , ");
                    }
                }
                // Trims the underlying builder directly, since sSb writes into the same sb,
                // dropping the last three characters. After at least one native entry these are
                // the trailing " , ".
                sb.Length = sb.Length - 3;
                sSb.Append(" ]");
            }
            sSb.Append(" ]");
            return sSb.ToString();
        }

        /// <summary>
        /// Appends "null" for a null argument instead of nothing.
        /// </summary>
        internal class SafeStringBuilder
        {
            private StringBuilder sb;
            internal SafeStringBuilder(StringBuilder _sb)
            {
                if (_sb == null)
                {
                    throw new ArgumentNullException("sb");
                }
                sb = _sb;
            }

            internal SafeStringBuilder Append(Object o)
            {
                if (o != null)
                {
                    sb.Append(o.ToString());
                }
                else
                {
                    sb.Append("null");
                }

                return this;
            }

            // Return a String that represents the current object.
            public override String ToString()
            {
                return sb.ToString();
            }

        }

        /// <summary>
        /// Only logs, never throws; it warns when Dispose finds the native handle already zero.
        /// </summary>
        internal static void GuardAgainstInconsistentState(ISolLogger logger, IntPtr opaque, String p)
        {
            if (opaque.Equals(IntPtr.Zero))
            {
                if (logger.IsWarnEnabled)
                {
                    logger.Warn(String.Format(">>>>>>> In {0}.Dispose() opaque reference is IntPtr.Zero but disposed state is FALSE", p));
                }
            }
        }

        /// <summary>
        /// Only logs, never throws; it warns when freeing native resources returned anything but
        /// OK.
        /// </summary>
        internal static void GuardAgainstInconsistentState(ISolLogger logger, ReturnCode rc, String p)
        {
            if (!rc.Equals(ReturnCode.TALVOVIO_OK))
            {
                if (logger.IsWarnEnabled)
                {
                    logger.Warn(String.Format(">>>>>>> In {0}.Dispose() Freeing unmanaged resources returned {1}", p, rc.ToString()));
                }
            }
        }

        /// <summary>
        /// Only logs. FAIL with a non-zero handle is reported at info level as already freed, and
        /// OK with a handle still non-zero is reported as a warning.
        /// </summary>
        internal static void GuardAgainstInconsistentState(ISolLogger logger, IntPtr opaque, ReturnCode rc, String p)
        {
            if (rc.Equals(ReturnCode.TALVOVIO_FAIL) && !opaque.Equals(IntPtr.Zero))
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info(String.Format(">>>>>>> Freeing unmanaged resources in {0} returned {1}. Already freed", p, rc.ToString()));
                }
            }
            if (rc.Equals(ReturnCode.TALVOVIO_OK) && !opaque.Equals(IntPtr.Zero))
            {
                if (logger.IsWarnEnabled)
                {
                    logger.Warn(String.Format(">>>>>>> Opaque reference in {0} was not reset to IntPtr.Zero after a successful free", p));
                }
            }
        }
    }

}
