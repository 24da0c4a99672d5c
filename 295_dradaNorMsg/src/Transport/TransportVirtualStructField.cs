using System;


namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// A transport field corresponding to a virtual struct.
	/// </summary>
	internal class TransportVirtualStructField : TransportStructField,ICloneable
	{
	
		/// <summary>
		/// The total length of the transport field, including header and
		/// value.
		/// </summary>
		public override int Length
		{
			get
			{
				return base.Length;
			}
		}

		/// <summary>
		/// The first field in the virtual struct.
		/// </summary>
		public virtual TransportField FirstField
		{
			get
			{
				if (_fields.Count>0)
				{
					return (TransportField)_fields[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Constructs a transport virtual struct with no fields.
		/// </summary>
		public TransportVirtualStructField() : base()
		{
			_type = DataTypes.VIRTUAL_STRUCT;
			_valueLength = 0;
			_fieldLength = 0;
		}

		public override Object Clone()
		{
			return base.Clone();
		}

		/// <summary>
		/// Writes the marshalled fields of the struct.
		/// </summary>
		///<param name="destination">Destination buffer</param>
		///<param name="offset">Placement in destination buffer</param>
		///<returns>Updated offset in destination buffer</returns>
		/// <exception cref="TransportRuntimeException">
		/// Is thrown by lower level code if there is an error writing.
		/// </exception>
		public override int marshal(byte[] destination,int offset)
		{
			if (_nFields == 0)
				return offset;

			if (_transportData == null)
			{
				
				// create cache only if the size of the new struct is less than MAX_CACHE_SIZE
				byte[] data;
				int valueOffset=0;
				if (_fieldLength < TransportStructField.MAX_CACHE_SIZE)
				{
					// size is acceptable, create cache.
					_transportData = new byte[_fieldLength];
					_fieldOffsets = new int[_nFields];
					data=_transportData;
				}
				else
				{
					// size is too large, write directly to the destination
					data = destination;
					valueOffset=offset;
				}
			
				for (int i=0;i < _fields.Count;i++)
				{
					if (_fieldOffsets != null)
						_fieldOffsets[i]=valueOffset;
					TransportField field = (TransportField)_fields[i];
					valueOffset = field.marshal(data,valueOffset);
				}	
			}

			if (_transportData != null)
			{
				Array.Copy(_transportData,0,destination,offset,_transportData.Length);
			}

			return( offset+_fieldLength);
		}
		
		/// <summary>
		/// Adds a field to the struct.
		/// </summary>
		///<param name="field">The field to add to the struct.</param>
		public virtual void addField(TransportField field)
		{
			int index = _fields.Count;
			_fieldNames[field.Name]=index;
			
			_fields.Add(field);
			_nFields++;	

			_transportData = null;
			_fieldOffsets=null;

			_valueLength += field.Length;
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Calculates the length of the struct, including the header.
		/// </summary>
		///<returns>Length of the struct, including the header.</returns>
		/// <remarks>
		/// For a virtual struct, the length of the entire virtual struct
		/// is just the value length
		/// </remarks>
		protected internal override int calcLength()
		{
			return _valueLength;
		}

		/// <summary>
		/// Calculates the size of the header.
		/// </summary>
		///<returns>The size of the header.</returns>
		/// <remarks>
		/// The header of a virtual struct is always empty, since it is
		/// essentially data that is just a placeholder for the fields.
		/// </remarks>
		protected internal override int calcHeaderSize()
		{
			return 0;
		}

		/// <summary>
		/// Calculates the value length of the struct.
		/// </summary>
		///<returns>Length of the value of the struct.</returns>
		protected internal override int calcValueLength()
		{
			int calculatedValueLength = 0;
			for (int i=0;i < _fields.Count;i++)
			{
				TransportField field = (TransportField)_fields[i];
				calculatedValueLength += field.Length;
			}
			return calculatedValueLength;
		}

		/// <summary>
		/// Looks up a field in this object, given an index.
		/// </summary>
		/// <param name="index">The index of the desired field</param>
		/// <returns>
		/// The indexed field, or null if the number of fields in this
		/// struct is not larger than the index given.
		/// </returns>
		public virtual TransportField lookupField(int index)
		{
			// Return null if the index is not in this structure
			if (index>=_nFields)
			{
				return null;
			}
			// lazy unmarshalling
			if (_fields == null)
				unmarshalFields();
			TransportField field = (TransportField)_fields[index];
			return field;
		}


		/// <summary>
		/// Gets the value of the specified field.
		/// </summary>
		/// <param name="index">
		/// Index of the desired field
		/// </param>
		/// <returns>
		/// The value of the desired field in the local field cache format
		/// </returns>
		public virtual Object getField(int index)
		{
			TransportField field = this.lookupField(index);
			if (field== null)
			{
				return null;
			}
			else if (field is TransportBasicField)
			{
				return ((TransportBasicField)field).Value;
			}
			else if (field is TransportSequenceField)
			{
				return ((TransportSequenceField)field).getByteArrayValue();
			}
			else
			{
				// Not supported.
				return null;
			}
		}
	}
}
