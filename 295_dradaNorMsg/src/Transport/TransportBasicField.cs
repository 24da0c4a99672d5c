/*
 * Holds one scalar or string field value as raw bytes in _value, with _type deciding how those
 * bytes are read and _valueLength and _fieldLength tracking the value size and the full encoded
 * size. Each setter changes the type, reuses or reallocates the buffer, encodes the value, then
 * recomputes _fieldLength through calcLength, which marshal later compares against the bytes it
 * actually writes. On receipt, the base class reads the header and unmarshalValue reads the value
 * bytes that follow, turning the 8-bit char and string types into their 16-bit forms. The typed
 * getters decode only when the type matches and otherwise return a default.
 */
using System;
using System.Text;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// This class implements some of the methods of the TransportField that are common to all basic
	/// types.
	/// </summary>
	internal class TransportBasicField : TransportField, ICloneable
	{
		// single byte character as received on the wire
		private const short FT_CHAR8 = 49;

		/// <summary>
		/// Raw encoded value bytes; null for a null field or before any value is set.
		/// </summary>
		protected internal byte[] _value;

		public virtual object Value
		{
			get
			{
				if (_value == null)
				{
					return null;
				}
				else
				{
					switch (_type)
					{
						// Only a stored 1 counts as true; any other byte reads as false.
						case MessageType.FT_BOOLEAN : return (object)((_value[0] == 1) ? true : false);
						case MessageType.FT_BYTE : return (object)_value[0];
						case MessageType.FT_SHORT : return (object)TransportUtils.unmarshalShort(_value, 0);
						case MessageType.FT_INT : return (object)TransportUtils.unmarshalInt(_value, 0);
						case MessageType.FT_LONG : return (object)TransportUtils.unmarshalLong(_value, 0);
						// The float's bits travel as an int; GetBytes and ToSingle both use
						// machine byte order, so the int's bit pattern becomes the float
						// unchanged.
						case MessageType.FT_FLOAT : return BitConverter.ToSingle(BitConverter.GetBytes(TransportUtils.unmarshalInt(_value, 0)), 0);
						case MessageType.FT_DOUBLE : return (object)BitConverter.Int64BitsToDouble(TransportUtils.unmarshalLong(_value, 0));
						case MessageType.FT_CHAR : return (object)(char)TransportUtils.unmarshalShort(_value, 0);
						case MessageType.FT_BYTE16 : return (object)TransportUtils.unmarshalString16(_value, 0, _valueLength);
						case MessageType.FT_NULL : return null;
					}
					// Types with no case here, such as FT_DATETIME, box to null even though bytes
					// are held.
					return null;
				}
			}
		}

		/// <summary>
		/// Minimal constructor.
		/// </summary>
		/// <param name="name"> the name of the field </param>
		public TransportBasicField(string name) : base(name)
		{
		}

		/// <summary>
		/// Used when reading from the wire: the header values are known and the value is filled in
		/// later by unmarshalValue.
		/// </summary>
		public TransportBasicField(int length, short type, short nameLength, byte[] nameEncoded): 
			base(length, type, nameLength, nameEncoded)
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="sourceField"> field to copy </param>
		public TransportBasicField(TransportBasicField sourceField) : base(sourceField)
		{
			if (sourceField._value != null)
			{
				_value = new byte[sourceField._value.Length];
				// Copies the whole source array, not just _valueLength bytes, so the copy never
				// shares the buffer with the source.
				Array.Copy(sourceField._value, 0, _value, 0, _value.Length);
			}
			else
			{
				_value = null;
			}
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#clone</copyDoc>
		/// </summary>
		public override object Clone()
		{
			TransportBasicField result = (TransportBasicField)base.Clone();
			// A deep copy of the buffer, so later setters on either field do not change the
			// other's bytes.
			result._value = (_value != null) ? (byte[]) _value.Clone() : null;
			return result;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getStringValue</copyDoc>
		/// </summary>
		public virtual string getStringValue()
		{
			if (_value == null || _type == MessageType.FT_NULL)
			{
				return null;
			}
			else if (_type == MessageType.FT_BYTE16)
			{
				// Passes _valueLength, not the array length, so only the encoded part of the
				// buffer is decoded.
				return TransportUtils.unmarshalString16(_value, 0, _valueLength);
			}

			return null;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getCharValue</copyDoc>
		/// </summary>
		public virtual char getCharValue()
		{
			if (_type == MessageType.FT_CHAR)
			{
				return (char)TransportUtils.unmarshalShort(_value, 0);
			}

			// Any type other than FT_CHAR yields a space rather than throwing.
			return ' ';
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getBooleanValue</copyDoc>
		/// </summary>
		public virtual bool getBooleanValue()
		{
			if (_type == MessageType.FT_BOOLEAN)
			{
				return (_value[0] == 1) ? true : false;
			}

			return false;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getByteValue</copyDoc>
		/// </summary>
		public virtual byte getByteValue()
		{
			if (_type == MessageType.FT_BYTE)
			{
				return _value[0];
			}

			return (byte)0;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getShortValue</copyDoc>
		/// </summary>
		public virtual short getShortValue()
		{
			if (_type == MessageType.FT_SHORT)
			{
				return TransportUtils.unmarshalShort(_value, 0);
			}

			return (short) 0;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getIntValue</copyDoc>
		/// </summary>
		public virtual int getIntValue()
		{
			if (_type == MessageType.FT_INT)
			{
				return TransportUtils.unmarshalInt(_value, 0);
			}

			return 0;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getLongValue</copyDoc>
		/// </summary>
		public virtual long getLongValue()
		{
			if (_type == MessageType.FT_LONG)
			{
				return TransportUtils.unmarshalLong(_value, 0);
			}
			else if (_type == MessageType.FT_DATETIME)
			{
				// FT_DATETIME shares the 8-byte long layout, so its raw value is read the same
				// way.
				return TransportUtils.unmarshalLong(_value, 0);
			}

			return (long) 0;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getFloatValue</copyDoc>
		/// </summary>
		public virtual float getFloatValue()
		{
			if (_type == MessageType.FT_FLOAT)
			{
				return BitConverter.ToSingle(BitConverter.GetBytes(TransportUtils.unmarshalInt(_value, 0)), 0);
			}

			return (float) 0.0;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#getDoubleValue</copyDoc>
		/// </summary>
		public virtual double getDoubleValue()
		{
			if (_type == MessageType.FT_DOUBLE)
			{
				return (double)BitConverter.Int64BitsToDouble(TransportUtils.unmarshalLong(_value, 0));
			}

			return 0.0;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setNullValue</copyDoc>
		/// </summary>
		public virtual int setNullValue()
		{
			_type = MessageType.FT_NULL;
			_value = null;
			_valueLength = 0;
			// With no value, the length is just what calcLength gives for FT_NULL, the header
			// alone.
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setStringValue</copyDoc>
		/// </summary>
		public virtual int setStringValue(string value)
		{
			_type = MessageType.FT_BYTE16;
			// The buffer is reused only when the encoded length is unchanged. When it is reused,
			// _fieldLength is still recomputed because the previous type may differ. A null
			// value throws on value.Length.
			if (_value == null || _valueLength != value.Length * 2)
			{
				_value = new byte[value.Length * 2];
				// The byte count returned by marshalString16 becomes _valueLength, and calcLength
				// then uses it.
				_valueLength = TransportUtils.marshalString16(_value, 0, value);
				_fieldLength = calcLength();
			}
			else
			{
				_valueLength = TransportUtils.marshalString16(_value, 0, value);
				_fieldLength = calcLength();
			}
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setStringValue</copyDoc>
		/// </summary>
		public virtual int setStringValue(byte[] value, int length)
		{
			_type = MessageType.FT_BYTE16;
			// The old buffer is kept only when its recorded length equals the new one; the
			// caller's array is copied, not kept.
			if (_value == null || _valueLength != length)
			{
				_value = new byte[length];
				_valueLength = length;
			}
			Array.Copy(value, 0, _value, 0, length);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setCharValue</copyDoc>
		/// </summary>
		public virtual int setCharValue(char value)
		{
			_type = MessageType.FT_CHAR;
			// The buffer is reused only when it already holds a value of the same size, and
			// _fieldLength is recomputed because the previous type may differ.
			if (_value == null || _valueLength != 2)
			{
				_valueLength = 2;
				_value = new byte[2];
			}
			// Writing starts at offset 0, so the end offset returned by marshalShort is the byte
			// count of the value.
			_valueLength = TransportUtils.marshalShort(_value, 0, (short)value);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setBooleanValue</copyDoc>
		/// </summary>
		public virtual int setBooleanValue(bool value)
		{
			_type = MessageType.FT_BOOLEAN;
			if (_value == null || _valueLength != 1)
			{
				_valueLength = 1;
				_value = new byte[1];
			}
			_value[0] = value ? (byte) 1 : (byte) 0;
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setByteValue</copyDoc>
		/// </summary>
		public virtual int setByteValue(byte value)
		{
			_type = MessageType.FT_BYTE;
			if (_value == null || _valueLength != 1)
			{
				_valueLength = 1;
				// Allocation and assignment happen together here; the else branch writes into the
				// existing 1-byte buffer.
				_value = new byte[] {value};
			}
			else
			{
				_value[0] = value;
			}
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setShortValue</copyDoc>
		/// </summary>
		public virtual int setShortValue(short value)
		{
			_type = MessageType.FT_SHORT;
			if (_value == null || _valueLength != 2)
			{
				_valueLength = 2;
				_value = new byte[2];
			}
			TransportUtils.marshalShort(_value, 0, value);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setIntValue</copyDoc>
		/// </summary>
		public virtual int setIntValue(int value)
		{
			_type = MessageType.FT_INT;
			if (_value == null || _valueLength != 4)
			{
				_valueLength = 4;
				_value = new byte[4];
			}
			TransportUtils.marshalInt(_value, 0, value);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setLongValue</copyDoc>
		/// </summary>
		public virtual int setLongValue(long value)
		{
			_type = MessageType.FT_LONG;
			if (_value == null || _valueLength != 8)
			{
				_valueLength = 8;
				_value = new byte[8];
			}
			TransportUtils.marshalLong(_value, 0, value);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setFloatValue</copyDoc>
		/// </summary>
		public virtual int setFloatValue(float value)
		{
			// Takes the float's bit pattern as an int, so marshalInt sends it with the same byte
			// layout as an FT_INT.
			int intValue = BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
			_type = MessageType.FT_FLOAT;
			if (_value == null || _valueLength != 4)
			{
				_valueLength = 4;
				_value = new byte[4];
			}
			TransportUtils.marshalInt(_value, 0, intValue);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// <copyDoc>com.dradanor.Msg.transport.TransportField#setDoubleValue</copyDoc>
		/// </summary>
		public virtual int setDoubleValue(double value)
		{
			// Like setFloatValue, the double's 64-bit pattern is sent through the long encoder.
			long intValue = BitConverter.DoubleToInt64Bits(value);
			_type = MessageType.FT_DOUBLE;
			if (_value == null || _valueLength != 8)
			{
				_valueLength = 8;
				_value = new byte[8];
			}
			TransportUtils.marshalLong(_value, 0, intValue);
			_fieldLength = calcLength();
			return _fieldLength;
		}

		/// <summary>
		/// Writes the header through the base class, then the value, and returns the offset just
		/// past this field.
		/// </summary>
		public override int marshal(byte[] dest, int offset)
		{
			int startOffset = offset;
			offset = base.marshal(dest, offset);
			if (_type == MessageType.FT_BYTE16)
			{
				// The length prefix counts itself: for a 6-byte string it holds 6 plus
				// SIZE_OF_INT, and unmarshalValue subtracts SIZE_OF_INT to get back 6.
				offset = TransportUtils.marshalInt(dest, offset, _valueLength + Constants.SIZE_OF_INT);
			}
			if (_value != null)
			{
				Array.Copy(_value, 0, dest, offset, _valueLength);
				offset += _valueLength;
				// The value is padded on the wire, which is why calcLength rounds the short types
				// with round4.
				offset = TransportUtils.pad4(dest, offset);
			}
			// A mismatch means calcLength and this method disagree on the layout; it is only
			// reported, and the returned offset still reflects what was written.
			if (offset - startOffset != _fieldLength)
			{
				Console.Error.WriteLine("Marshal length != field length: " + (offset - startOffset) + " != " + _fieldLength);
			}
			return offset;
		}

		/// <summary>
		/// Called with offset at the first value byte after the header; the switch on _type decides
		/// how many bytes to take and returns the offset after them.
		/// </summary>
		protected internal override int unmarshalValue(byte[] data, int offset)
		{
			string bvalue;

			switch(_type)
			{

				case MessageType.FT_BOOLEAN:
				case MessageType.FT_BYTE:
					_valueLength = 1;
					_value = new byte[_valueLength];
					_value[0] = data[offset];
					offset += _valueLength;
					break;

				case MessageType.FT_SHORT:
					_valueLength = 2;
					_value = new byte[_valueLength];
					_value[0] = data[offset];
					_value[1] = data[offset + 1];
					offset += _valueLength;
					break;

				case MessageType.FT_INT:
				case MessageType.FT_FLOAT:
					_valueLength = 4;
					_value = new byte[_valueLength];
					_value[0] = data[offset];
					_value[1] = data[offset + 1];
					_value[2] = data[offset + 2];
					_value[3] = data[offset + 3];
					offset += _valueLength;
					break;

				case MessageType.FT_LONG:
				case MessageType.FT_DOUBLE:
				case MessageType.FT_DATETIME:
					_valueLength = 8;
					_value = new byte[_valueLength];
					Array.Copy(data, offset, _value, 0, _valueLength);
					offset += _valueLength;
					break;

				// A local type code for single-byte chars; the field is stored as a two-byte
				// FT_CHAR with a zero first byte, while offset advances by only the one byte read.
				case FT_CHAR8:
					_type = MessageType.FT_CHAR; // upgrade the type
					_valueLength = 2;
					_value = new byte[_valueLength];
					_value[0] = (byte) 0;
					_value[1] = data[offset];
					offset += 1;
					break;

				case MessageType.FT_CHAR :
					_valueLength = 2;
					_value = new byte[_valueLength];
					_value[0] = data[offset];
					_value[1] = data[offset + 1];
					offset += _valueLength;
					break;

				case MessageType.FT_BYTE8:
					// Same length prefix as FT_BYTE16: the prefix includes its own size, which is
					// removed here.
					_valueLength = TransportUtils.unmarshalInt(data, offset) - Constants.SIZE_OF_INT;
					offset += Constants.SIZE_OF_INT;
					// Checked before reading so a bad prefix throws IndexOutOfRangeException
					// instead of reading past the data.
					checkValueLength(data, offset, _valueLength);
					bvalue = TransportUtils.unmarshalString8(data, offset, _valueLength);
					offset += _valueLength;
					_value = new byte[6 * bvalue.Length];
					// The text is re-encoded as a 16-bit string and the type is changed, so later
					// code and marshal only ever see FT_BYTE16.
					_valueLength = TransportUtils.marshalString16(_value, 0, bvalue);
					_type = MessageType.FT_BYTE16; // upgrade the type
					break;

				case MessageType.FT_BYTE16:
					_valueLength = TransportUtils.unmarshalInt(data, offset) - Constants.SIZE_OF_INT;
					offset += Constants.SIZE_OF_INT;
					checkValueLength(data, offset, _valueLength);
					_value = new byte[_valueLength];
					Array.Copy(data, offset, _value, 0, _valueLength);
					offset += _valueLength;
					break;

				// No bytes are consumed, so the returned offset equals the incoming one.
				case MessageType.FT_NULL:
					_value = null;
					_valueLength = 0;
					_type = MessageType.FT_NULL;
					break;
			}
			// The offset has already been advanced past the value. The caller receives this
			// offset.
			return offset;
		}

		private static void checkValueLength(byte[] data, int offset, int length)
		{
			// The last test is written as length > data.Length - offset, not offset + length >
			// data.Length, so a large length cannot overflow; for 20 bytes, offset 16 and length
			// 8, 8 > 4 throws.
			if (length < 0 || offset < 0 || offset > data.Length || length > data.Length - offset)
			{
				throw new IndexOutOfRangeException("Field value length out of range: " + length);
			}
		}

		/// <summary>
		/// Gives the total encoded size, header plus value and any padding or length prefix, and
		/// marshal checks what it writes against this value.
		/// </summary>
		protected internal virtual int calcLength()
		{
			int length = _headerSize;
			switch(_type)
			{
				// pad these just the once
				case MessageType.FT_BOOLEAN :
				case MessageType.FT_BYTE :
				case MessageType.FT_SHORT :
				case MessageType.FT_CHAR :
					// For example an FT_SHORT adds round4 of its 2 value bytes to the header size.
					length += TransportUtils.round4(_valueLength);
					break;

				// these are always 4 byte aligned, so no padding is necessary
				case MessageType.FT_INT :
				case MessageType.FT_FLOAT :
				case MessageType.FT_LONG :
				case MessageType.FT_DOUBLE :
					length += _valueLength;
					break;

				// also need to include the length as part of the value
				case MessageType.FT_BYTE16 :
					length += Constants.SIZE_OF_INT + TransportUtils.round4(_valueLength);
					break;

				// overwrite the FT_BASIC header, cause we don't really need it here
				case MessageType.FT_RECORD :
					// A record replaces the header size with 12 plus the rounded value length.
					length = 12 + TransportUtils.round4(_valueLength);
					break;
				// A null field is the header alone; types with no case here also get only the
				// header size.
				case MessageType.FT_NULL :
					break;
			}

			return length;
		}
	}
}
