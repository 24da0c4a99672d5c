using System;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// A field of a message: the header that all fields share, then the value that each kind of field
	/// (basic, struct, sequence) writes itself. The header, as TransportEnvelope reads it in place: the
	/// field's length (int, at 0), its type (short, at 4), the length of its name (short, at 6), the
	/// name (at 8, as TransportUtils.marshalString16AsA encodes it), padded to 4 bytes.
	/// </summary>
	internal abstract class TransportField : ICloneable
	{
		// The type codes that the envelope's fields take (MessageType's field codes).
		public const short UNKNOWN = DataTypes.UNKNOWN;
		public const short BYTE = MessageType.FT_BYTE;
		public const short SHORT = MessageType.FT_SHORT;
		public const short BOOL = MessageType.FT_BOOLEAN;
		public const short CHAR = MessageType.FT_CHAR;
		public const short INT = MessageType.FT_INT;
		public const short LONG = MessageType.FT_LONG;
		public const short FLOAT = MessageType.FT_FLOAT;
		public const short DOUBLE = MessageType.FT_DOUBLE;
		public const short TIME = MessageType.FT_DATETIME;
		public const short STRING = MessageType.FT_BYTE16;
		public const short BYTE_ARRAY = TransportType.TYPE_SEQUENCE;

		private const int HEADER_FIXED_SIZE = 8;

		protected internal short _type;
		protected internal int _fieldLength;
		protected internal int _valueLength;
		protected internal int _headerSize;
		protected internal short _nameLength;
		protected internal byte[] _nameEncoded;

		public virtual int Length
		{
			get { return _fieldLength; }
		}

		public virtual short Type
		{
			get { return _type; }
		}

		public virtual int ValueLength
		{
			get { return _valueLength; }
		}

		public virtual string Name
		{
			get { return _nameLength == 0 ? "" : TransportUtils.unmarshalString16FromA(_nameEncoded, 0, _nameLength); }
		}

		protected TransportField()
		{
			_nameEncoded = new byte[0];
			_headerSize = calcHeaderSize();
		}

		protected TransportField(string name)
		{
			byte[] buffer = new byte[name.Length * 6];
			_nameLength = (short)TransportUtils.marshalString16AsA(buffer, 0, name);
			_nameEncoded = new byte[_nameLength];
			Array.Copy(buffer, 0, _nameEncoded, 0, _nameLength);
			_headerSize = calcHeaderSize();
		}

		protected TransportField(int length, short type, short nameLength, byte[] nameEncoded)
		{
			_fieldLength = length;
			_type = type;
			_nameLength = nameLength;
			_nameEncoded = nameEncoded;
			_headerSize = calcHeaderSize();
		}

		protected TransportField(TransportField sourceField)
		{
			_type = sourceField._type;
			_fieldLength = sourceField._fieldLength;
			_valueLength = sourceField._valueLength;
			_headerSize = sourceField._headerSize;
			_nameLength = sourceField._nameLength;
			_nameEncoded = sourceField._nameEncoded;
		}

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>The header's size: none for a field that is only a placeholder of its fields.</summary>
		protected internal virtual int calcHeaderSize()
		{
			return TransportUtils.round4(HEADER_FIXED_SIZE + _nameLength);
		}

		/// <summary>Writes the header; the kinds of field write their values after it.</summary>
		public virtual int marshal(byte[] dest, int offset)
		{
			if (_headerSize == 0)
			{
				return offset;
			}
			int start = offset;
			offset = TransportUtils.marshalInt(dest, offset, _fieldLength);
			offset = TransportUtils.marshalShort(dest, offset, _type);
			offset = TransportUtils.marshalShort(dest, offset, _nameLength);
			Array.Copy(_nameEncoded, 0, dest, offset, _nameLength);
			offset += _nameLength;
			while (offset < start + _headerSize)
			{
				dest[offset++] = 0;
			}
			return offset;
		}

		protected internal abstract int unmarshalValue(byte[] data, int offset);

		/// <summary>Reads the field that starts at the offset: its header, then its value by its type.</summary>
		public static TransportField unmarshal(byte[] data, int offset)
		{
			int length = TransportUtils.unmarshalInt(data, offset);
			short type = TransportUtils.unmarshalShort(data, offset + 4);
			short nameLength = TransportUtils.unmarshalShort(data, offset + 6);
			if (length < HEADER_FIXED_SIZE || nameLength < 0 || nameLength > data.Length - offset - HEADER_FIXED_SIZE)
			{
				throw new TransportException();
			}
			byte[] name = new byte[nameLength];
			Array.Copy(data, offset + HEADER_FIXED_SIZE, name, 0, nameLength);
			TransportField field;
			switch (type)
			{
				case DataTypes.STRUCT:
					field = new TransportStructField(length, type, nameLength, name);
					break;
				case DataTypes.SEQUENCE:
					field = new TransportSequenceField(length, type, nameLength, name);
					break;
				default:
					field = new TransportBasicField(length, type, nameLength, name);
					break;
			}
			field.unmarshalValue(data, offset + field._headerSize);
			field._fieldLength = length;
			return field;
		}
	}
}
