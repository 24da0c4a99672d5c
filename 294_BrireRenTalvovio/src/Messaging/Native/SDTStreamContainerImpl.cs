/*
 * Wraps a native stream-style SDT container handle so managed code can append unnamed fields of
 * many primitive and composite types and read them back. Each public method first rejects calls
 * once the closed flag inherited from ContainerBase equals Utilities.TRUE. Where the managed
 * parameter type is wider than the field type, it then checks the range. It then calls the
 * matching MAdapter function with the opaque handle and a null field name, and passes any non-OK
 * return code to the Utilities guard helpers with a message naming the operation. Nested maps and
 * streams are created through InteropUtilities from this container's unmanaged handle.
 */
using System;

using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Messaging.Impl;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{
	/// <summary>
	/// This implementation of IStreamContainer which is used internally by the messaging API.
	/// This class should not be used by application developers.
	/// </summary>
	internal class SDTStreamContainerImpl : ContainerBase, IStreamContainer
    {
		/// <summary>
		/// Wraps an existing native container with no separate unmanaged byte buffer: the base
		/// receives IntPtr.Zero and a size of 0.
		/// </summary>
		internal SDTStreamContainerImpl(IntPtr opaqueMapContainer) :
			base(opaqueMapContainer, IntPtr.Zero, 0)
        {
        }

		/// <summary>
		/// Wraps a native container together with an unmanaged byte buffer and its size, both
		/// handed unchanged to ContainerBase.
		/// </summary>
		internal SDTStreamContainerImpl(IntPtr opaqueMapContainer, IntPtr unmanagedByteBuffer, int unmanagedByteBufferSize) :
			base(opaqueMapContainer, unmanagedByteBuffer, unmanagedByteBufferSize)
        {
        }

		        /// <summary>
		        /// Appends a boolean as the next unnamed field. Like every Add method here, the
		        /// name argument is null because stream fields are positional rather than keyed.
		        /// </summary>
		        public void AddBool(bool value)
        {
            // The closed check comes before any native call, so a closed container never has its
            // handle passed to MAdapter.
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add boolean within a closed IStreamContainer");
            }

            // The container's opaque handle comes from ContainerBase; the call's return code is
            // the only signal of success.
            ReturnCode rc = MAdapter.MSDTAddBool(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                // The message includes the value so a failure can be traced to the exact field
                // being written.
                Utilities.GuardAgainstNotOk(rc, "Failed to add boolean field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// A byte already spans the full uint8 range 0 to 255, so no range check is needed before
        /// the native call.
        /// </summary>
        public void AddUInt8(byte value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint8 within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddUInt8(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add uint8 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Int8 values are carried in a short, so the method must narrow them itself before
        /// anything reaches native code.
        /// </summary>
        public void AddInt8(short value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int8 within a closed IStreamContainer");
            }

            // Rejects values outside the signed 8-bit range. For example, 127 passes but 200
            // throws ArgumentOutOfRangeException. The exception carries the parameter name, the
            // actual value and a message built from that value.
            if ((value < -128 || value > 127))
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }

            ReturnCode rc = MAdapter.MSDTAddInt8(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add int8 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Uint16 values are carried in an int, because a C# short cannot hold values above 32767.
        /// </summary>
        public void AddUInt16(int value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint16 within a closed IStreamContainer");
            }

            // Accepts 0 through 65535. For example, 65535 passes, while 65536 or -1 throw before
            // any native call is made.
            if (value < 0 || value > 65535)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }

            ReturnCode rc = MAdapter.MSDTAddUInt16(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add uint16 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// A short matches the signed 16-bit range exactly, so no range check is made.
        /// </summary>
        public void AddInt16(short value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int16 within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddInt16(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add int16 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Uint32 values are carried in a long, so the full range up to 4294967295 can be
        /// expressed.
        /// </summary>
        public void AddUInt32(long value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint32 within a closed IStreamContainer");
            }

            // Accepts 0 through 4294967295. For example, 4294967296 or -1 throw
            // ArgumentOutOfRangeException and nothing is written.
            if (value < 0L || value > 4294967295L)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }

            ReturnCode rc = MAdapter.MSDTAddUInt32(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add uint32 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// An int matches the signed 32-bit range, so the value goes straight to the native call.
        /// </summary>
        public void AddInt32(int value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int32 within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddInt32(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add int32 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// A long matches the signed 64-bit range, so no range check is needed.
        /// </summary>
        public void AddInt64(long value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int64 within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddInt64(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add int64 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Uint64 values are carried in a signed long, so only the lower half of the unsigned
        /// range, 0 to long.MaxValue, can be passed in.
        /// </summary>
        public void AddUInt64(long value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint64 within a closed IStreamContainer");
            }

            // Only negatives are rejected. For example, -1 throws, while long.MaxValue is accepted
            // as the largest value this signature can carry.
            if (value < 0L)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }

            ReturnCode rc = MAdapter.MSDTAddUInt64(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add uint64 field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Appends a single char field. The char is passed unchanged to MSDTAddChar.
        /// </summary>
        public void AddChar(char value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add char within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddChar(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add char field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Appends a single-precision float field with no range or NaN filtering.
        /// </summary>
        public void AddFloat(float value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add float within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddFloat(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add float field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Appends a double field with no range or NaN filtering.
        /// </summary>
        public void AddDouble(double value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add double within a closed IStreamContainer");
            }

            ReturnCode rc = MAdapter.MSDTAddDouble(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add double field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Appends a string field. An empty string is allowed; only null is refused.
        /// </summary>
        public void AddString(string value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add string within a closed IStreamContainer");
            }

            // The null check happens after the closed check, so on a closed container a null
            // string gets InvalidOperationException rather than ArgumentNullException.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The managed string is handed to MAdapter, which performs whatever conversion the
            // native layer needs.
            ReturnCode rc = MAdapter.MSDTAddString(m_opaqueContainer, null, value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add string field in IStreamContainer with value: " + value, true);
            }
        }

        /// <summary>
        /// Appends a destination field. The destination object itself is passed to MAdapter, which
        /// reads whatever it needs from it.
        /// </summary>
        public void AddDestination(IDestination destination)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add destination within a closed IStreamContainer");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            // The destination's string form is used only in the failure message below.
            ReturnCode rc = MAdapter.MSDTAddDestination(m_opaqueContainer, null, destination);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add detstination field in IStreamContainer with value: " + destination, true);
            }
        }

        /// <summary>
        /// Appends a byte array as one field. A zero-length array is accepted; only a null
        /// reference is refused.
        /// </summary>
        public void AddByteArray(byte[] values)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add byte array within a closed IStreamContainer");
            }

            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            // The whole array is passed to MAdapter in one call, so it becomes one field rather
            // than one field per byte.
            ReturnCode rc = MAdapter.MSDTAddByteArray(m_opaqueContainer, null, values);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                // Only the length is reported, keeping possibly large or binary content out of the
                // error message.
                Utilities.GuardAgainstNotOk(rc, "Failed to add byte array field in IStreamContainer with length: " + values.Length, true);
            }
        }

        /// <summary>
        /// Appends an explicit null field. It takes no value, so only the closed check precedes the
        /// native call.
        /// </summary>
        public void AddNull()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add null field within a closed IStreamContainer");
            }

            // MSDTAddNull takes no value argument; the field's type alone marks it as null.
            ReturnCode rc = MAdapter.MSDTAddNull(m_opaqueContainer, null);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add null field in IStreamContainer", true);
            }
        }


        /// <summary>
        /// Appends a whole SMF message object as one field, after the closed and null checks.
        /// </summary>
        public void AddSmfMsg(ISmfMessage message)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add smf message within a closed IStreamContainer");
            }

            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // The message object is passed through to MAdapter, which handles it.
            ReturnCode rc = MAdapter.MSDTAddSmfMsg(m_opaqueContainer, null, message);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add smf message field in IStreamContainer", true);
            }
        }

        /// <summary>
        /// Appends a field whose type the managed API does not model, passing the IUnknownSDTField
        /// through to MAdapter.
        /// </summary>
        public void AddUnknownField(IUnknownSDTField unknownField)
        {
			if (m_isClosed == Utilities.TRUE)
            {
				throw new InvalidOperationException("Cannot add unknown field to a closed IStreamContainer");
			}
				
			if (unknownField == null)
			{
				throw new ArgumentNullException("unknownField");
			}

			// The adapter method's spelling, MSDTAddUnkownField, is kept exactly as it is because
			// it names an existing member.
			ReturnCode rc = MAdapter.MSDTAddUnkownField(m_opaqueContainer, null, unknownField);
			if (rc != ReturnCode.TALVOVIO_OK)
			{
				Utilities.GuardAgainstNotOk(rc, "Failed to add unknown field to IStreamContainer", true);
			}
        }

		/// <summary>
		/// Nests another container as the next field. The argument must be a ContainerBase because
		/// its unmanaged handle is what gets passed on.
		/// </summary>
		public void AddSDTContainer(ISDTContainer container)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add SDTContainer to a closed IStreamContainer");
            }

            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            // The cast throws InvalidCastException for any ISDTContainer implementation that does
            // not derive from ContainerBase. In that case the native call never happens.
            ReturnCode rc = MAdapter.MSDTAddSDTContainer(m_opaqueContainer, null, ((ContainerBase)container).GetUnmanagedHandle());
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainstNotOk(rc, "Failed to add SDTContainer to IStreamContainer", true);
            }
        }

        /// <summary>
        /// Reads the next field as a bool. With no name given, the native side picks the field by
        /// its position in the stream.
        /// </summary>
        public bool GetBool()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get bool field from a closed IStreamContainer");
            }

            // The out variable is filled by MAdapter; its value is returned only when both guards
            // return normally.
            bool value;
            ReturnCode rc = MAdapter.MSDTGetBool(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                // The end-of-stream check comes first, so running past the last field is reported
                // separately from a general failure.
                Utilities.GuardAgainsEndOfStream(rc);
                // Any other non-OK code goes to the general guard, with a message naming the field
                // type that was expected.
                Utilities.GuardAgainstNotOk(rc, "Failed to get bool field in IStreamContainer", true);
            }
            // Reached on success, or if the guards return for the code they were given.
            return value;
        }

        /// <summary>
        /// Reads the next field as a byte. It mirrors AddUInt8, so the full 0 to 255 range comes
        /// back unchanged.
        /// </summary>
        public byte GetUInt8()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint8 field from a closed IStreamContainer");
            }

            byte value;
            ReturnCode rc = MAdapter.MSDTGetUInt8(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get uint8 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads an int8 field into a short, the same wider type AddInt8 accepts.
        /// </summary>
        public short GetInt8()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int8 field from a closed IStreamContainer");
            }

            short value;
            ReturnCode rc = MAdapter.MSDTGetInt8(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get int8 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a uint16 field into an int, so values up to 65535 survive without wrapping.
        /// </summary>
        public int GetUInt16()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint16 field from a closed IStreamContainer");
            }

            int value;
            ReturnCode rc = MAdapter.MSDTGetUInt16(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get uint16 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a signed 16-bit field directly into a short.
        /// </summary>
        public short GetInt16()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int16 field from a closed IStreamContainer");
            }

            short value;
            ReturnCode rc = MAdapter.MSDTGetInt16(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get int16 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a uint32 field into a long, so values up to 4294967295 stay positive.
        /// </summary>
        public long GetUInt32()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint32 field from a closed IStreamContainer");
            }

            long value;
            ReturnCode rc = MAdapter.MSDTGetUInt32(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get uint32 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a signed 32-bit field into an int.
        /// </summary>
        public int GetInt32()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int32 field from a closed IStreamContainer");
            }

            int value;
            ReturnCode rc = MAdapter.MSDTGetInt32(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get int32 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a signed 64-bit field into a long.
        /// </summary>
        public long GetInt64()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int64 field from a closed IStreamContainer");
            }

            long value;
            ReturnCode rc = MAdapter.MSDTGetInt64(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get int64 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a uint64 field into a signed long, matching the type AddUInt64 accepts.
        /// </summary>
        public long GetUInt64()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint64 field from a closed IStreamContainer");
            }

            long value;
            ReturnCode rc = MAdapter.MSDTGetUInt64(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get uint64 field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a char field using the same closed check, end-of-stream check and general guard as
        /// the other readers.
        /// </summary>
        public char GetChar()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get char field from a closed IStreamContainer");
            }

            char value;
            ReturnCode rc = MAdapter.MSDTGetChar(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get char field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a single-precision float field.
        /// </summary>
        public float GetFloat()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get float field from a closed IStreamContainer");
            }

            float value;
            ReturnCode rc = MAdapter.MSDTGetFloat(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get float field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a double-precision field.
        /// </summary>
        public double GetDouble()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get double field from a closed IStreamContainer");
            }

            double value;
            ReturnCode rc = MAdapter.MSDTGetDouble(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get double field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a string field. The reference comes straight from MAdapter's out parameter without
        /// further checks.
        /// </summary>
        public string GetString()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get string field from a closed IStreamContainer");
            }

            String value;
            ReturnCode rc = MAdapter.MSDTGetString(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get string field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a destination field and returns the object that MAdapter produces.
        /// </summary>
        public IDestination GetDestination()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get destination field from a closed IStreamContainer");
            }

            IDestination value;
            ReturnCode rc = MAdapter.MSDTGetDestination(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get string field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Reads a byte-array field as the array that MAdapter supplies.
        /// </summary>
        public byte[] GetByteArray()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get byte array field from a closed IStreamContainer");
            }

            byte[] value;
            ReturnCode rc = MAdapter.MSDTGetByteArray(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get byte array field in IStreamContainer", true);
            }
            return value;
        }

        /// <summary>
        /// Consumes a null field. There is no value to return, so success shows only as the absence
        /// of an exception.
        /// </summary>
        public void GetNull()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get null field from a closed IStreamContainer");
            }

            // The native call checks and steps over the null field without producing any output
            // value.
            ReturnCode rc = MAdapter.MSDTGetNull(m_opaqueContainer, null);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get(skip over) null field in IStreamContainer", true);
            }
        }

        /// <summary>
        /// Reads an SMF message field and returns the object that MAdapter produces.
        /// </summary>
        public ISmfMessage GetSmfMsg()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get SmfMsg field from a closed IStreamContainer");
            }

            ISmfMessage value;
            ReturnCode rc = MAdapter.MSDTGetSmfMsg(m_opaqueContainer, null, out value);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                Utilities.GuardAgainsEndOfStream(rc);
                Utilities.GuardAgainstNotOk(rc, "Failed to get SmfMsg field in IStreamContainer", true);
            }
            return value;
        }
		
        /// <summary>
        /// Reads whichever field comes next, whatever its type, as a generic ISDTField. This suits
        /// callers that do not know the stream's layout.
        /// </summary>
        public ISDTField GetNext()
        {
			if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get next within a closed IStreamContainer");
            }
			
			// Starts as null so there is a defined value for the early-return path below.
			ISDTField nextField = null;
			ReturnCode rc = MAdapter.MSDTGetField(m_opaqueContainer, null, out nextField);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                // Unlike the typed readers, this uses GuardAgainstFail and has no end-of-stream
                // check.
                Utilities.GuardAgainstFail(rc, "Failed to get next field from IStreamContainer", true);
                // If the guard returns, the caller gets null instead of an exception, so a loop
                // over GetNext can stop on null.
                return null;
            }
			return nextField;
        }

		/// <summary>
		/// Reads a nested map field as an IMapContainer built by MAdapter.
		/// </summary>
		public IMapContainer GetMap()
        {
			if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get map field from a closed IStreamContainer");
            }
			
            IMapContainer mapContainer;
            ReturnCode rc = MAdapter.MSDTGetMap(m_opaqueContainer, null, out mapContainer);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                // Non-OK codes go straight to the general guard, with a message identifying a
                // sub-map read.
                Utilities.GuardAgainstNotOk(rc, "Failed to get sub map field in IStreamContainer", true);
            }
            return mapContainer;
        }

		/// <summary>
		/// Reads a nested stream field as another IStreamContainer built by MAdapter.
		/// </summary>
		public IStreamContainer GetStream()
        {
			if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get stream field from a closed IStreamContainer");
            }
			
            IStreamContainer streamContainer;
            ReturnCode rc = MAdapter.MSDTGetStream(m_opaqueContainer, null, out streamContainer);
            if (rc != ReturnCode.TALVOVIO_OK)
            {
                // Non-OK codes go straight to the general guard, with a message identifying a
                // sub-stream read.
                Utilities.GuardAgainstNotOk(rc, "Failed to get sub stream field in IStreamContainer", true);
            }
            return streamContainer;
        }

        /// <summary>
        /// Creates a new map as the next field and returns it, so the caller can fill it in place.
        /// </summary>
        public IMapContainer CreateMap()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot create a map within a closed IStreamContainer");
            }

            // Uses this container's unmanaged handle and a null name; the child map's creation and
            // any error handling are delegated to InteropUtilities.
            return InteropUtilities.SDTCreateMapInContainer(this.GetUnmanagedHandle(), null);
        }

        /// <summary>
        /// Creates a new nested stream as the next field and returns it for the caller to fill.
        /// </summary>
        public IStreamContainer CreateStream()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot create a stream within a closed IStreamContainer");
            }

            // Follows the same pattern as CreateMap: this container's handle, a null name, and all
            // further work left to InteropUtilities.
            return InteropUtilities.SDTCreateStreamInContainer(this.GetUnmanagedHandle(), null);
        }

    }
}
