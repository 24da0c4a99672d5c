using System;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// exposes methods convenient for working (create, modify, marshal and unmarshal) with
	/// a sequence field.
	/// </summary>
	internal class TransportSequenceField:TransportField, ICloneable
	{
	
	
		protected internal const int LOC_SEQUENCE_LENGTH = 0;
		protected internal const int LOC_N_ELEMENTS = 4;
		protected internal const int LOC_PAD = 8;
		protected internal const int LOC_ELEMENT_TYPE = 10;
		protected internal const int LOC_FIRST_ELEMENT = 12;
		protected internal const int SEQUENCE_HEADER_SIZE = 12;
		
		private byte[] _value;
		private short _elementType;
		private int _nElements;
	
		/// <summary> Pairs of element type and element size in bytes.</summary>
		private static readonly int[][] ELEMENT_SIZES = new int[][]{new int[]{1, 1}, new int[]{2, 2}, new int[]{4, 4}, new int[]{8, 8}, new int[]{20, 4}, new int[]{24, 8}, new int[]{33, 1}, new int[]{40, 8}, new int[]{49, 1}, new int[]{50, 2}};

		/// <summary> Indicates the type of the elements in the sequence.</summary>
		public virtual short ElementType
		{
			get
			{
				return _elementType;
			}
			
		}

		/// <summary>
		/// Creates a <code>TransportSequenceField</code> by setting the fields of the header
		/// that are passed.
		/// The sequence is used when the content of the field is not unmarshaled, only saved
		/// in memory as a byte array and than written back when the event is marshaled.
		/// </summary>
		/// <param name="length">set as the field length in the header. </param>
		/// <param name="type">set as the field type in the header.</param>
		/// <param name="nameLength">set as the length of the field name in the header. </param>
		/// <param name="nameEncoded">the encoded byte array representing the name of the field, set in the header.
		/// The encoding is the one defined in the transport layer - UTF8.</param>
		/// <seealso cref="TransportField(int, short, short, byte[])"></seealso>
		
		public TransportSequenceField(int length, short type, short nameLength, byte[] nameEncoded):base(length, type, nameLength, nameEncoded)
		{
		}
		
		/// <summary>
		/// Creates a <code>TransportSequenceField</code> by setting the name and the elementType fields.
		/// The field holds a binary encoded sequence of elements.
		/// </summary>
		/// <param name="name">set as the name of the field.</param>
		/// <seealso cref="TransportField (String)"></seealso>
		public TransportSequenceField(System.String name):base(name)
		{
			_type = TransportType.TYPE_SEQUENCE;
			_elementType = TransportType.TYPE_BYTE;
			_nElements = 0;
			// A new sequence has no elements, so the length covers only the headers.
			_fieldLength = calcLength();
		}
		
		/// <summary>
		/// Copy constructor.
		/// Creates a new <code>TransportSequenceField</code> object from the existing one.
		/// </summary>
		/// <param name="sourceField"> the field to be copied</param>
		public TransportSequenceField(TransportSequenceField sourceField):base((TransportField) sourceField)
		{
			if (sourceField._value != null)
			{
				_value = new byte[sourceField._value.Length];
				Array.Copy(sourceField._value, 0, _value, 0, _value.Length);
			}
			
			_elementType = sourceField._elementType;
			_nElements = sourceField._nElements;
		}

        public override object Clone()
        {
            TransportSequenceField clone = (TransportSequenceField)base.Clone();

            // The byte array is cloned separately so the clone never shares the value buffer with
            // this field.
            clone._value = (_value != null) ? (byte[])_value.Clone() : null;

            return clone;
        }

		/// <summary> Initialize the sequence with the byte array content, set element type to TYPE_BYTE.
		/// If the sequence was previously initialized, the old value is overriden.
		/// 
		/// </summary>
		/// <param name="value">a byte array.
		/// </param>
		/// <returns> int the length in memory of the entire field
		/// </returns>
		public virtual int  setByteArrayValue(byte[] value_Renamed)
		{
			_type = TransportType.TYPE_SEQUENCE;
			_elementType = TransportType.TYPE_BYTE;
			
			_nElements = value_Renamed.Length;
			_value = new byte[value_Renamed.Length];

			// Unlike setShortArrayValue, the byte length is not rounded here. Marshal pads the
			// buffer after the copy instead.
			_valueLength = value_Renamed.Length;
			_fieldLength = calcLength();

			Array.Copy(value_Renamed, 0, _value, 0, value_Renamed.Length);
			
			return (_fieldLength);
		}
		
		/// <summary> Initialize the sequence with the short array content, set element type to TYPE_CHAR.
		/// If the sequence was previously initialized, the old value is overriden.
		/// </summary>
		/// <param name="value">a short array.
		/// </param>
		/// <returns>int the length in memory of the entire field
		/// </returns>
		public int  setShortArrayValue(short[] value)
		{
			_type = TransportType.TYPE_SEQUENCE;
			_elementType = TransportType.TYPE_CHAR;
			_nElements = value.Length;
			// Two bytes per element, rounded up to a multiple of 4. For example, 3 shorts give 6
			// bytes, rounded to 8, so _value carries 2 trailing zero bytes that are written as
			// data.
			_valueLength = TransportUtils.round4(calcValueLength());
			_value = new byte[_valueLength];
			_fieldLength = calcLength();

			TransportUtils.marshalShortArray(_value, 0, value);
			
			return (_fieldLength);
		}


        /// <summary> Gets the value of the field as a byte array.
        /// The method has no effect on the current instance.
        /// </summary>
        /// <returns> The value of the field as a byte array
        /// </returns>
        public virtual byte[] getByteArrayValue()
        {
            if (_value == null)
            {
                return null;
            }

            // A copy is returned so callers cannot modify the stored value.
            byte[] value_Renamed = new byte[_value.Length];
            Array.Copy(_value, 0, value_Renamed, 0, _value.Length);
            return (value_Renamed);
        }

		/// <summary> Writes the content of the field to the buffer.
		/// The semantic of the method is documented in <code>TransportObject</code>
		/// </summary>
		/// <seealso cref="TransportField.marshal(byte[], int)">
		/// </seealso>
		public override int  marshal(byte[] dest, int offset)
		{
			offset = base.marshal(dest, offset);
			// Header locations below are relative to the end of the base field header, where the
			// sequence header starts.
			int ofs = offset;
			
			TransportUtils.marshalInt(dest, ofs + LOC_N_ELEMENTS, _nElements);
			TransportUtils.marshalShort(dest, ofs + LOC_PAD, 0);
			TransportUtils.marshalShort(dest, ofs + LOC_ELEMENT_TYPE, _elementType);
			if (_value != null)
			{
				Array.Copy(_value, 0, dest, ofs + LOC_FIRST_ELEMENT, _valueLength);
			}
			// The offset advances by _valueLength even when _value is null, so _valueLength must
			// be 0 whenever _value is null.
			offset += LOC_FIRST_ELEMENT + _valueLength;
			offset = TransportUtils.pad4(dest, offset);
			// The sequence length is written last, because it is only known after padding. It
			// counts from the sequence header to the padded end, for example 12 + 6 value bytes +
			// 2 pad = 20.
			TransportUtils.marshalInt(dest, ofs, offset - ofs);
			
			return (offset);
		}
		
		/// <summary> Unmarshals the content of the sequence from the byte array.
		/// The format is:
		/// <dl>
		/// <dd> LENGTH (4 bytes)</dd>
		/// <dd> NAME_LENGTH (2 bytes)</dd>
		/// <dd> FIELD_NAME (variable)</dd>
		/// <dd> PAD (if the length of the name is not a multiple of 4)</dd>
		/// <dd> FIELD_TYPE (2 bytes)</dd>
		/// <dd> PAD (2 bytes)</dd>
		/// <dd> SEQUENCE_LENGTH (4 bytes)</dd>
		/// <dd> N_ELEMENTS (4 bytes)</dd>
		/// <dd> PAD (2 bytes)</dd>
		/// <dd> ELEMENT_TYPE (2 bytes)</dd>
		/// <dd> FIRST_ELEMENT (variable)</dd>
		/// <dd> PAD (if the length of the value is not a multiple of 4)</dd>
		/// </dl>
		/// 
		/// Must be called after unmarshalling field length, field name, name length and field type
		/// The content of the sequence is unmarshaled as a byte array.<br>
		/// </summary>
		/// <param name="data">byte array holding the bytes to be unmarshaled
		/// </param>
		/// <param name="offset">represents the start of the field in the byte array
		/// </param>
		/// <returns>0 indicating the operation completes successfuly, otherwise exceptions are thrown.
		/// </returns>
		/// <seealso cref="TransportObject.unmarshal(byte[], int)">
		/// </seealso>
		protected internal override int  unmarshalValue(byte[] data, int offset)
		{
			int ofs = offset;
			int nOffset = TransportUtils.unmarshalInt(data, ofs);
			_nElements = TransportUtils.unmarshalInt(data, ofs + 4);
			_elementType = TransportUtils.unmarshalShort(data, ofs + LOC_ELEMENT_TYPE);
			// Bytes left after the 12-byte sequence header. Long arithmetic keeps a large offset
			// or count from wrapping before the check below.
			long available = (long)data.Length - ((long)ofs + LOC_FIRST_ELEMENT);
			int elementSize = getElementSize();
			// Only known element types are checked here. A negative count or a count times element
			// size beyond the data is rejected before any allocation or copy. For example, 10
			// elements of size 8 need 80 bytes.
			if (elementSize != -1 && (_nElements < 0 || (long)_nElements * elementSize > available))
			{
				throw new ArgumentOutOfRangeException("data", "Sequence length exceeds the available data.");
			}
			// The value length here is exact, with no rounding. Trailing padding is left to
			// calcLength and to marshal.
			_valueLength = calcValueLength();
      if (_valueLength != -1)
      {
        // An empty sequence stores null rather than a zero-length array. Marshal then copies
        // nothing and still writes the 12-byte header.
        _value = (_valueLength > 0) ? new byte[_valueLength] : null;
        _fieldLength = calcLength();
        if (_value != null)
        {
          Array.Copy(data, ofs + LOC_FIRST_ELEMENT, _value, 0, _value.Length);
        }
      }
      else
      {
        // For an unknown element type the element count cannot give the size, so the value is
        // taken as whatever the field length leaves after the field header and the sequence
        // header.
        _valueLength = _fieldLength - (_headerSize + LOC_FIRST_ELEMENT);
        if (_valueLength < 0 || _valueLength > available)
        {
          throw new ArgumentOutOfRangeException("data", "Sequence length exceeds the available data.");
        }
        _value = new byte[_valueLength];
        Array.Copy(data, ofs + LOC_FIRST_ELEMENT, _value, 0, _value.Length);
        _fieldLength = calcLength();
      }

            return (0);
		}
		
		/// <summary>
		/// Calculates the length in memory of the field.
		/// </summary>
		/// <returns> int the calculated length 
		/// </returns>
		protected internal virtual int calcLength()
		{
			// Field header, 12-byte sequence header and value, rounded up to a multiple of 4. For
			// example, a 16-byte header and 5 value bytes give 33, rounded to 36.
			int length = _headerSize + LOC_FIRST_ELEMENT;
			length += _valueLength;
			return (TransportUtils.round4(length));
		}
		
		/// <summary>
		/// Calculates the length of the value of the field.
		/// </summary>
		/// <returns>int the calculated length 
		/// </returns>
		private int getElementSize()
		{
			for (int i = 0; i < ELEMENT_SIZES.Length; i++)
			{
				if (ELEMENT_SIZES[i][0] == _elementType)
				{
					return ELEMENT_SIZES[i][1];
				}
			}
			return -1;
		}

		private int calcValueLength()
		{
			for (int i = 0; i < ELEMENT_SIZES.Length; i++)
			{
				if (ELEMENT_SIZES[i][0] == _elementType)
				{
					// The product is not checked for overflow here. Unmarshal bounds it against
					// the data beforehand.
					return (_nElements * ELEMENT_SIZES[i][1]);
				}
			}
			// Returns -1 for an element type missing from ELEMENT_SIZES. Unmarshal relies on this
			// to fall back to the field length.
			return -1;
		}
	}
}
