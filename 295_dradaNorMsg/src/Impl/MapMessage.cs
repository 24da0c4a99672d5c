/*
 * Stores a map message's named values as fields of a TransportMessage and reads them back with
 * type conversion. Getters go through GetObject and then Converted or their own checks. Setters
 * call CheckWriteBody before writing the typed field, and SetObject dispatches to them by runtime
 * type. A missing name reads as null, so the numeric and boolean getters fail for it while
 * GetString and GetBytes return null.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using dradaNor.Msg.Transport;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A message whose body is a set of named values, each a field of the body's struct. A value is read
	/// back as another type where it converts to it (a string to a number, a number to a string); one
	/// that does not is refused as MessageFormatException does.
	/// </summary>
	[Serializable]
	internal class MapMessage : Message, IMapMessage
	{
		public MapMessage()
		{
			// A new message starts with an empty transport of the map type; the other constructor
			// wraps one already received.
			transport = new TransportMessage(TransportMessage.TRANSPORT_TYPE_MAP_MESSAGE);
		}

		public MapMessage(TransportMessage transport)
		{
			this.transport = transport;
		}

		protected MapMessage(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public bool GetBoolean(string name)
		{
			object obj = GetObject(name);
			// A string is true only when it equals "True" ignoring case, so "yes" or "1" read as
			// false rather than failing; any other value must already be a bool, because Converted
			// refuses numbers for bool.
			return obj is string ? string.Compare(bool.TrueString, (string)obj, true) == 0 : (bool)Converted(obj, typeof(bool));
		}

		public byte GetByte(string name) { return (byte)Converted(GetObject(name), typeof(byte)); }
		public short GetShort(string name) { return (short)Converted(GetObject(name), typeof(short)); }
		/// <summary>
		/// Numeric getters convert strings and other numbers with the invariant culture: "12" reads
		/// as 12, while "1.5", or a long too large for int, fails.
		/// </summary>
		public int GetInt(string name) { return (int)Converted(GetObject(name), typeof(int)); }
		public long GetLong(string name) { return (long)Converted(GetObject(name), typeof(long)); }
		public float GetFloat(string name) { return (float)Converted(GetObject(name), typeof(float)); }
		public double GetDouble(string name) { return (double)Converted(GetObject(name), typeof(double)); }

		public char GetChar(string name)
		{
			object obj = GetObject(name);
			// Only a stored char reads as char; no conversion is tried, and a missing name fails
			// too.
			if (!(obj is char))
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj == null ? "null" : obj.GetType().FullName, "Char");
			}
			return (char)obj;
		}

		public string GetString(string name)
		{
			object obj = GetObject(name);
			// Byte arrays are refused; numbers are formatted with the invariant culture, so a
			// double 1.5 reads as "1.5" whatever the current culture is.
			return obj == null ? null : obj is byte[] ? Fail<string>(obj, "String") : Convert.ToString(obj, CultureInfo.InvariantCulture);
		}

		public byte[] GetBytes(string name)
		{
			object obj = GetObject(name);
			return obj == null || obj is byte[] ? (byte[])obj : Fail<byte[]>(obj, "Byte[]");
		}

		public object GetObject(string name)
		{
			return transport.fieldExists(name) ? transport.getField(name) : null;
		}

		public bool ItemExists(string name)
		{
			return transport.fieldExists(name);
		}

		public void SetBoolean(string name, bool value) { CheckWriteBody(); transport.setBooleanField(name, value); }
		public void SetByte(string name, byte value) { CheckWriteBody(); transport.setByteField(name, value); }
		public void SetShort(string name, short value) { CheckWriteBody(); transport.setShortField(name, value); }
		public void SetInt(string name, int value) { CheckWriteBody(); transport.setIntField(name, value); }
		public void SetLong(string name, long value) { CheckWriteBody(); transport.setLongField(name, value); }
		public void SetFloat(string name, float value) { CheckWriteBody(); transport.setFloatField(name, value); }
		public void SetDouble(string name, double value) { CheckWriteBody(); transport.setDoubleField(name, value); }
		public void SetChar(string name, char value) { CheckWriteBody(); transport.setCharField(name, value); }
		public void SetString(string name, string value) { CheckWriteBody(); transport.setStringField(name, value); }
		public void SetBytes(string name, byte[] value) { CheckWriteBody(); transport.setByteArrayField(name, value); }

		public void SetBytes(string name, byte[] value, int offset, int length)
		{
			// The slice is copied into a new array first, so offset 2 and length 3 on a 10-byte
			// array stores bytes 2 to 4; bounds out of range throw from Array.Copy before the body
			// is checked.
			byte[] part = new byte[length];
			Array.Copy(value, offset, part, 0, length);
			SetBytes(name, part);
		}

		/// <summary>Sets a value of one of the types that a map holds.</summary>
		public void SetObject(string name, object value)
		{
			if (value is bool) SetBoolean(name, (bool)value);
			else if (value is byte) SetByte(name, (byte)value);
			else if (value is short) SetShort(name, (short)value);
			else if (value is int) SetInt(name, (int)value);
			else if (value is long) SetLong(name, (long)value);
			else if (value is float) SetFloat(name, (float)value);
			else if (value is double) SetDouble(name, (double)value);
			else if (value is char) SetChar(name, (char)value);
			else if (value is string) SetString(name, (string)value);
			else if (value is byte[]) SetBytes(name, (byte[])value);
			else throw new MessageFormatException("MessageFormatException.InvalidObject", value == null ? "null" : value.GetType().FullName);
		}

		public System.Collections.IEnumerator MapNames
		{
			get { return transport.FieldNames.GetEnumerator(); }
		}

		private static object Converted(object obj, Type type)
		{
			// Null, char and byte array values never convert, and a bool converts only to bool, so
			// true cannot be read as 1 and 1 cannot be read as true.
			if (obj == null || obj is char || obj is byte[] || obj is bool != (type == typeof(bool)))
			{
				return Fail<object>(obj, type.Name);
			}
			try
			{
				return Convert.ChangeType(obj, type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				// Format and overflow errors from Convert, such as 300 read as a byte, are turned
				// into MessageFormatException.
				return Fail<object>(obj, type.Name);
			}
		}

		/// <summary>
		/// Returns T only so that it can stand in a conditional expression of any type; it always
		/// throws.
		/// </summary>
		private static T Fail<T>(object obj, string type)
		{
			throw new MessageFormatException("MessageFormatException.ConversionError", obj == null ? "null" : obj.GetType().FullName, type);
		}
	}
}
