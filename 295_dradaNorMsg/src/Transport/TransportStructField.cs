using System;

using System.Collections;


namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// A transport field holding a struct of named fields.
	/// </summary>
	internal class TransportStructField : TransportField, ICloneable
	{
		///////////////////////////////////////////////////////////////////

		// Constants and members

		///////////////////////////////////////////////////////////////////

		/// <summary>
		/// Location of length in struct header
		/// </summary>
		protected internal const int LOC_STRUCT_LENGTH  = 0;

		/// <summary>
		/// Location of #fields in struct header.
		/// </summary>
		protected internal const int LOC_N_FIELDS = 4;
 
		/// <summary>
		/// Padding to guarantee size multiple of 4.
		/// </summary>
		protected internal const int LOC_PAD = 6;

		/// <summary>
		/// Location of first field in struct.
		/// </summary>        
		protected internal const int LOC_FIRST_FIELD = 8;

		/// <summary>
		/// Size of the struct header (length, number of fields and padding).
		/// </summary>
		protected internal const int STRUCT_HEADER_SIZE = 8;

		/// <summary>
		/// Marshalled value of structs.
		/// </summary>
		protected internal byte[] _transportData;
        
		/// <summary>
		/// Value array list of structs.
		/// </summary>
		protected internal ArrayList _fields;
        
		/// <summary>
		/// Name hashtable of structs (mapps names to indexes).
		/// </summary>
		protected internal Hashtable _fieldNames;

		/// <summary>
		/// Array of offsets for fields in struct.
		/// </summary>
		protected internal int[] _fieldOffsets;

		/// <summary>
		/// Number of fields.
		/// </summary>        
		protected internal short _nFields;

		/// <summary>
		/// max size for struct cache.
		/// </summary>
		protected internal static int MAX_CACHE_SIZE;	// is set in static constructor    

		/// <summary>
		/// Length of entire field, including header, name and alignment
		/// padding.
		/// </summary>
		public override int Length
		{
			get
			{
				return _nFields>0?base.Length:0;
			}
		}	

		/// <summary>
		/// Number of fields.
		/// </summary>
		public virtual short NumberOfFields
		{
			get
			{
				return _nFields;
			}
		}

		/// <summary>
		/// Names of the fields in the struct.
		/// </summary>
		public virtual ArrayList FieldNames
		{
			get
			{
				if (_nFields == 0)
				{
					return ArrayList.Synchronized(new ArrayList(10));
				}

				// lazy unmarshalling
				if (_fields == null)
					unmarshalFields();

				ArrayList names = ArrayList.Synchronized(new ArrayList(_fields.Count));
				IDictionaryEnumerator enumerator = _fieldNames.GetEnumerator();
				while (enumerator.MoveNext())
				{
					names.Add(enumerator.Key);
				}
				return names;
			}
		}

		/// <summary>
		/// Sets the field with the given name to a null value.
		/// </summary>
		public virtual string NullField
		{
			set
			{
				TransportBasicField field = (TransportBasicField)
					setField(value,DataTypes.NULL,-1);

				_valueLength += field.setNullValue();
				_valueLength = calcValueLength();
				_fieldLength = calcLength();
			}
		}

		/////////////////////////////////////////////////

		// Constructors

		/////////////////////////////////////////////////
	    
		/// <summary>
		/// Constructs a struct value.
		/// </summary>
		///<param name="length">total number of bytes in the struct (for iData,
		///12 + the size of the value)</param>
		///<param name="type">The type of the struct (for iData this should be
		///130 for a regular struct, 3822 for a virtual struct, and 129 for a
		///sequence.</param>
		///<param name="nameLength">The number of bytes in "nameEncoded" that form the
		///field name.</param>
		///<param name="nameEncoded">The encoded name of the field</param>
		public TransportStructField(int length,short type,short nameLength,
									  byte[] nameEncoded):base(length,type,nameLength,nameEncoded)
		{
			_fields = null;
			_fieldNames = null;
			_fieldOffsets = null;
		}

		/// <summary>
		/// Constructs a new, empty struct.
		/// </summary>
		public TransportStructField():base()
		{
			_type = DataTypes.STRUCT;	

			_fields = new ArrayList(0);
			_fieldNames = new Hashtable(0);

			_fieldOffsets = null;
			
			_nFields=0;

			_valueLength = LOC_FIRST_FIELD; // 8: length and numFields.
			_fieldLength = _headerSize + 8;
		}

		/// <summary>
		/// Constructs a new, empty struct.
		/// </summary>
		public TransportStructField(string name):this(name,0)
		{

		}

		/// <summary>
		/// Constructs a new, empty struct.
		/// </summary>
		public TransportStructField(string name,int nFields):
			base(name)
		{
			_type = DataTypes.STRUCT;	

			_fields = new ArrayList(nFields);
			_fieldNames = new Hashtable(nFields);

			_fieldOffsets = null;			
			
			_nFields=0;

			_valueLength = LOC_FIRST_FIELD; // 8: length and numFields.
			_fieldLength = _headerSize + 8;
		}

		public override Object Clone()
		{
			// Clone the struct itself.
			TransportStructField f = (TransportStructField)base.Clone();

			// Clone the field list and the name hashtable.
			f._fields = null;
			if (_fields != null)
			{
				f._fields = new ArrayList(_fields.Count);
				foreach (TransportField field in _fields)
					f._fields.Add(field != null ? field.Clone() : null);
			}
			f._fieldNames = (Hashtable)(_fieldNames != null ? _fieldNames.Clone():null);

			// Clone the offsets.
			f._fieldOffsets = (int[])(_fieldOffsets != null ? 
										_fieldOffsets.Clone() : null);

			// Clone the transport data (probably not necessary)
			f._transportData = (byte[])(_transportData != null ? _transportData.Clone() : null);

			return f;
		}
        
		/// <summary>
		/// Purges the transport cache.
		/// </summary>
		protected internal virtual void purgeCache()
		{
			if (_fields == null)
				unmarshalFields();						
			_transportData = null;
			_fieldOffsets = null;
		}

		/// <summary>
		/// Unmarshals the struct data.
		/// </summary>
		///<remarks>
		///The length does not distinguish between a struct and a virtual
		///struct.   After calling the this should be reset to 
		///VIRTUAL_STRUCT.
		///</remarks>
		///<param name="data">Byte array</param>
		///<param name="offset">Location of first byte of struct in "data"</param>
		///<returns>Index of byte following the struct.</returns>
		protected internal override int unmarshalValue(byte[] data,int offset)
		{		
			// Completely clear all the fields just in case the transport data has changed.
			// (This happens if the struct being unmarshalled is used
			// as a container for another struct or sequence).
			_fields = null;
			_fieldOffsets = null;
			_fieldNames = null;	

			_valueLength = TransportUtils.unmarshalInt(data,offset+LOC_STRUCT_LENGTH);
			_nFields = TransportUtils.unmarshalShort(data,offset+LOC_N_FIELDS);

			if (_valueLength < STRUCT_HEADER_SIZE || _nFields < 0 ||
				_valueLength > data.Length - offset)
			{
				throw new TransportException();
			}

			_fieldLength = _headerSize + _valueLength;

			// For now, just make a copy of the entire struct.
			_transportData = new byte[_fieldLength];
			base.marshal(_transportData,0);
			Array.Copy(data,offset,_transportData,_headerSize,_valueLength);


			return offset+_valueLength;
		}

		/// <summary>
		/// Writes marshalled data.
		/// </summary>
		///<param name="destination">Destination buffer</param>
		///<param name="offset">Placement in destination buffer</param>
		///<returns>Updated offset in destination buffer</returns>
		public override int marshal(byte[] destination,int offset)
		{
			if (_nFields == 0)
				return offset;

			if (_transportData == null)
			{				
				// create cache only if the size of the new struct is less than MAX_CACHE_SIZE
				byte[] data;
				int valueOffset=0;
				if (_fieldLength < MAX_CACHE_SIZE)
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

				valueOffset = base.marshal(data,valueOffset);
				valueOffset = TransportUtils.marshalInt(data,valueOffset,_valueLength);
				valueOffset = TransportUtils.marshalShort(data,valueOffset,(short)_fields.Count);

				// pad4
				valueOffset = TransportUtils.marshalShort(data,valueOffset,0);
		
				for (int i=0;i < _fields.Count;i++)
				{
					if (_fieldOffsets != null)
						_fieldOffsets[i]=valueOffset;
					TransportField f = (TransportField)_fields[i];
					valueOffset = f.marshal(data,valueOffset);
				}				
			}
			
			if (_transportData != null)
			{
				Array.Copy(_transportData,0,destination,offset,_transportData.Length);
			}
			return( offset+_fieldLength);
		}

		/// <summary>
		/// Creates list of fields from raw struct data.
		/// </summary>
		protected internal virtual void unmarshalFields()
		{
			_fields = new ArrayList(_nFields);
			_fieldNames = new Hashtable(_nFields);
			
			_fieldOffsets = new int[_nFields];

			int offset=LOC_FIRST_FIELD+_headerSize;
			for (int i=0;i < _nFields;i++)
			{
				TransportField f = TransportField.unmarshal(_transportData,offset);
				
				_fieldOffsets[i]=offset;
				offset+=f.Length;

				_fields.Add(f);
				_fieldNames[f.Name]=i;
			}	
		}

		/// <summary>
		/// Writes marshalled value of single field when the entire struct is
		/// in the cache.
		/// </summary>
		///<param name="name">Name of the field being marshalled.</param>
		///<param name="field">The field to marshal.</param>
		private void marshalField(string name,TransportField field)
		{
			int index = (int)_fieldNames[name];
			int offset = _fieldOffsets[index];

		    field.marshal(_transportData,offset);
		}

		/// <summary>
		/// Adds a new field to the local cache.
		/// </summary>
		///<param name="name">The name of the new field.</param>
		///<param name="fieldType">The type of new field.</param>
		private TransportField addField(string name,short fieldType)
		{
			TransportField field=null;

			int index = _fields.Count;
			_fieldNames[name]=index;

			switch (fieldType)
			{
				case DataTypes.STRING_CHAR:
				case DataTypes.RAWDATA8:
				case DataTypes.BYTE:
				case DataTypes.SHORT:
				case DataTypes.INT:
				case DataTypes.LONG:
				case DataTypes.FLOAT:
				case DataTypes.DOUBLE:
				case DataTypes.STRING_UNICODE:
				case DataTypes.CHAR:
				case DataTypes.NULL:
				case DataTypes.BOOLEAN:
				case DataTypes.REF:
				case DataTypes.UNKNOWN:
				{
					field=new TransportBasicField(name);
					break;
				}
				case DataTypes.STRUCT:
				{
					field=new TransportStructField(name);
					break;
				}
				case DataTypes.SEQUENCE:
				{
					field=new TransportSequenceField(name);
					break;
				}
				default:
					break;
			}
			_fields.Add(field);
			_nFields++;	
			
			return field;
		}


		/// <summary>
		/// Looks up the field to be assigned, creating it if needed.
		/// </summary>
		///<param name="name">Name of field whose value is to be set</param>
		///<param name="fieldType">The type of the field to set.</param>
		///<param name="newValueLength">The length of the new value, in bytes, if
		///known in advance.  If it is not know in advance, this parameter can
		///be given the value "-1".  In this case, the length of the existing
		///field (if the field already exists) will be used to determine if the
		///field value can be overwritten without changing the length of the
		///field.</param>
		///<returns>Returns the field. If the field doesn't exist, returns null</returns>
		private TransportField setField(string name,short fieldType,int newValueLength)
		{

			if (_fields == null)
				unmarshalFields();

			TransportField field;

			if (_fieldNames.ContainsKey(name))         					// name alread exists
			{
				int index = (int)_fieldNames[name];
				field = (TransportField)_fields[index];

				if (field.Type == fieldType)                                    // type hasn't changed
				{
					if ((field.ValueLength != newValueLength)		            // value length has changed
						&& (_transportData != null)) // there is a cache
						{
							_transportData = null;                              // need to rewrite transport data
							_fieldOffsets = null;

							_valueLength -= field.Length;                       // update struct value length
						}
						else														// value length hasn't changed or there's no cache
							return field;
				}
				else                                                            // type changed
				{
					_valueLength -= field.Length;                                   
					_transportData = null;                                          // need to rewrite transport data
					_fieldOffsets = null;
					_nFields--;
					field = addField(name,fieldType);
					_fields.RemoveAt(_fields.Count-1);
					_fields[index] = field;
					_fieldNames[name] = index;
				}
			}
			else
			{
				field = addField(name,fieldType);
				_transportData = null;
				_fieldOffsets = null;
			}

			return field;
		}

		/// <summary>
		/// Looks up a field by name.
		/// </summary>
		///<param name="name">Name of field (name being looked up)</param>
		///<returns>The field. If the field doesn't exist, returns null</returns>
		/// <remarks>
		/// This method will not throw an exception.	
		/// </remarks>		    
		public virtual TransportField lookupField(string name)
		{
			// lazy unmarshalling
			if (_fields == null)
				unmarshalFields();

			if (_fieldNames.ContainsKey(name))
			{
				int index = (int)_fieldNames[name];
				TransportField field = (TransportField)_fields[index];
				return field;
			}
			else
				return null;
		}

		/// <summary>
		/// Removes a field by name.
		/// </summary>
		///<param name="name">Name of field to remove</param>
		public virtual void removeField(string name)
		{
			// lazy unmarshalling
			if (_fields == null)
				unmarshalFields();

			if (_fieldNames.ContainsKey(name))
			{
				int index = (int)(Int32)_fieldNames[name];
				_fields.RemoveAt(index);
				_fieldNames.Remove(name);
				foreach (object key in new ArrayList(_fieldNames.Keys))
				{
					int i = (int)_fieldNames[key];
					if (i > index)
						_fieldNames[key] = i - 1;
				}
				_nFields--;
				_transportData = null;
				_fieldOffsets = null;
				_valueLength = calcValueLength();
				_fieldLength = calcLength();
			}
			return;
		}

		/// <summary>
		/// Sets value of a string field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setStringField(string name,string value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.RAWDATA8,2*value.Length);
				
			field.setStringValue(value);
				
			// if the data is cached, then we need to remarshal the field.
			if (_transportData != null)
				marshalField(name,field);

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets value of a character field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setCharField(string name,char value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.CHAR,2);

			int deltaLength = field.setCharValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the value of a byte array.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setByteArrayField(string name,byte[] value)
		{
			TransportSequenceField field = (TransportSequenceField)
				setField(name,DataTypes.SEQUENCE,value.Length);

			int deltaLength = field.setByteArrayValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the boolean value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setBooleanField(string name,bool value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.BOOLEAN,1);

			int deltaLength = field.setBooleanValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the byte value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setByteField(string name,byte value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.BYTE,1);

			int deltaLength = field.setByteValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the short value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setShortField(string name,short value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.SHORT,2);


			int deltaLength = field.setShortValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the int value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setIntField(string name,int value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.INT,4);

			int deltaLength = field.setIntValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the long value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setLongField(string name,long value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.LONG,8);

			int deltaLength = field.setLongValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the float value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setFloatField(string name,float value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.FLOAT,4);

			int deltaLength = field.setFloatValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Sets the double value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be set.</param>
		///<param name="value">The new value of the field.</param>
		///<exception>This routine lazily unmarshals the fields as is needed.</exception>
		public virtual void setDoubleField(string name,double value)
		{
			TransportBasicField field = (TransportBasicField)
				setField(name,DataTypes.DOUBLE,8);

			int deltaLength = field.setDoubleValue(value);

			if (_transportData != null)
			{
				marshalField(name,field);
			}
			else
			{
				_valueLength += deltaLength;
			}

			_valueLength = calcValueLength();
			_fieldLength = calcLength();
		}

		/// <summary>
		/// Gets value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as an object.</returns>
		public virtual Object getField(string name)
		{
			TransportField field = this.lookupField(name);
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
		
		/// <summary>
		/// Gets string value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a string.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual string getStringField(string name) 
		{
			TransportBasicField field = (TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getStringValue();
		}
		
		/// <summary>
		/// Gets character value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a character.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual char getCharField(string name)
		{		
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getCharValue();
		}
		
		/// <summary>
		/// Gets byte array value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Byte array value of field.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual byte[] getByteArrayField(string name)
		{	
			TransportField field = lookupField(name);	
			if (field == null)
			{
				throw new TransportFieldNotFoundException();
			}

			if (field is TransportSequenceField)
			{
				return ((TransportSequenceField)field).getByteArrayValue();
			}
			else
				// Not supported.
				return null;
		}

		/// <summary>
		/// Gets boolean value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a boolean.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual bool getBooleanField(string name)
		{	
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getBooleanValue();
		}
		    
		/// <summary>
		/// Gets byte value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a byte.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual byte getByteField(string name) 	
		{			
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getByteValue();
		}
		
		/// <summary>
		/// Gets short value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a short.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual short getShortField(string name)
		{	
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getShortValue();
		}
		
		/// <summary>
		/// Gets int value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as an int.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual int getIntField(string name)
		{	
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getIntValue();
		}

		/// <summary>
		/// Gets long value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a long.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual long getLongField(string name)
		{	
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getLongValue();
		}

		/// <summary>
		/// Gets float value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a float.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual float getFloatField(string name)
		{	
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getFloatValue();
		}

		/// <summary>
		/// Gets double value of a field.
		/// </summary>
		///<param name="name">Name of field whose value is to be returned.</param>
		///<returns>Value of field as a double.</returns>
		/// <exception cref="TransportFieldNotFoundException">Is thrown when field could
		/// not be found.</exception>
		public virtual double getDoubleField(string name)
		{	
			TransportBasicField field=(TransportBasicField)
				this.lookupField(name);
			if (field==null)
			{
				throw new TransportFieldNotFoundException();
			}
			return field.getDoubleValue();
		}

		/// <summary>
		/// Calculates length of struct.
		/// </summary>
		///<returns>Length of struct.</returns>
		protected internal virtual int calcLength()
		{
			return _headerSize + _valueLength;
		}

		/// <summary>
		/// Calculates length of struct value (not including header).
		/// </summary>
		///<returns>Length of struct value (not including header).</returns>
		protected internal virtual int calcValueLength()
		{
			// Add the size of the length and the number of fields, plus the tail padding.
			int calculatedValueLength = 8;
			for (int i=0;i < _fields.Count;i++)
			{
				TransportField field = (TransportField)_fields[i];
				calculatedValueLength += field.Length;
			}
			return calculatedValueLength;
		}

		static TransportStructField()
		{
			MAX_CACHE_SIZE = MsgConfig.TransportMaxCacheSize;	
		}
	}
}
