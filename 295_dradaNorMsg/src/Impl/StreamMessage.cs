using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using dradaNor.Msg.Transport;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A StreamMessage is used to send a stream of primitive types in the Java programming language. It is filled sequentially. 
	/// It is similar to BytesMessage, but while it may contain bytes, it preserves type information 
	/// and automatically converts to requested types for the caller. A StreamMessage is complementary to a BytesMessage.
	/// The primitive types can be read or written explicitly using methods for each type. They may also be read or written
	/// generically as objects.
	/// For instance, the method WriteInt writes an int to an output stream. The corresponding method ReadInt reads an int 
	/// from a stream. Two more generic methods WriteObject and ReadObject read and write objects.
	/// </summary>
	[Serializable]
	internal class StreamMessage : Message, IStreamMessage
	{
		private int		position		= 0;
		private	byte[]	bytesArray		= null;
		private int		bytesArrayOffset= 0;

		/// <summary>
		/// Creates an instance of a StreamMessage.
		/// </summary>
		public StreamMessage()
		{
			transport	= new TransportMessage(5);
		}
		/// <summary>
		/// Creates an instance of a StreamMessage with a transport attribute of type transport message.
		/// </summary>
		/// <param name="transport">The transport message.</param>
		public StreamMessage(TransportMessage transport)
		{
			this.transport	= transport;
		}
		/// <summary>
		/// Deserializes a StreamMesage object.
		/// </summary>
		/// <param name="info">The deserialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected StreamMessage(SerializationInfo info, StreamingContext context) : base(info, context) {}
		/// <summary>
		/// Serializes a StreamMessage object.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Reads a Boolean value.
		/// </summary>
		/// <returns>The Boolean value read.</returns>
		/// <exception cref="MessageNotReadableException">If message in write-only mode.</exception>
		/// <exception cref="MessageEOFException">If end of message stream.</exception>
		/// <exception cref="MessageFormatException">If the data cannot be converted to a Boolean.</exception>
		public bool ReadBoolean()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			bool ret;
			object obj = transport.getField(position);

			if(obj == null)
			{
				ret = false;
			}
			else if(obj is Boolean)
			{
				ret = (bool)obj;
			}
			else if(obj is String)
			{
				ret = (String.Compare(true.ToString(), (string)obj, true) == 0);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Boolean");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a byte value.
		/// </summary>
		/// <returns>The byte value read.</returns>
		public byte ReadByte()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			byte ret;
			object obj = transport.getField(position);

			if(obj == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if(obj is Byte)
			{
				ret = (byte)obj;
			}
			else if(obj is String)
			{
				ret = byte.Parse((string)obj);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Byte");
			}
			position++;
			return ret;
		}
		/// <summary>
		/// Reads a byte array field into the specified byte array.
		/// The number of bytes to read is equal to the length of the 
		/// specified byte array.
		/// </summary>
		/// <param name="array">The buffer into which the data is read.</param>
		/// <returns>
		/// The total number of bytes read into the buffer. 
		/// This will be less than the length of the specified byte 
		/// array if there are no more bytes available in this stream. 
		/// End of stream is returned as -1.
		/// </returns>
		public int ReadBytes(byte[] array)
		{
			CheckReadBody();
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			object obj;
			int length;
			
			if(bytesArray == null)
			{
				if(position >= transport.NumberOfFields)
				{
					throw new MessageEOFException();
				}

				obj = transport.getField(position);
				if(obj != null && !(obj is Byte[]))
				{
					throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Byte[]");
				}
				position++;
				if(obj == null)
				{
					return -1;
				}
				bytesArray	= (byte[])obj;
				bytesArrayOffset = 0;
			}
			
			if(bytesArrayOffset == bytesArray.Length)
			{
				bytesArray	= null;
				return -1;
			}
			
			length = Math.Min(bytesArray.Length - bytesArrayOffset, array.Length);
			Array.Copy(bytesArray, bytesArrayOffset, array, 0, length);
			bytesArrayOffset += length;
			
			return length;
		}
		/// <summary>
		/// Reads a Char value.
		/// </summary>
		/// <returns>The next byte from the stream message as a char.</returns>
		public char ReadChar()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			char ret;
			object obj = transport.getField(position);

			if(obj == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if(obj is Char)
			{
				ret = (char)obj;
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Char");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a double value.
		/// </summary>
		/// <returns>The double value read.</returns>
		public double ReadDouble()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			double ret;
			object obj = transport.getField(position);

			if(obj == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if(obj is Double)
			{
				ret = (double)obj;
			}
			else if (obj is float)
			{
				ret = (float)obj;
			}
			else if(obj is String)
			{
				ret = double.Parse((string)obj);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Double");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a float value.
		/// </summary>
		/// <returns>The float value read.</returns>
		public float ReadFloat()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			float ret;
			object obj = transport.getField(position);

			if(obj == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if(obj is Single)
			{
				ret = (float)obj;
			}
			else if(obj is String)
			{
				ret = float.Parse((string)obj);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Single");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a int value.
		/// </summary>
		/// <returns>The int value read.</returns>
		public int ReadInt()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			int ret;
			object obj = transport.getField(position);
			if(obj == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if(obj is Int32)
			{
				ret = (int)obj;
			}
			else if(obj is Byte)
			{
				ret = (byte)obj;
			}
			else if(obj is Int16)
			{
				ret = (short)obj;
			}
			else if(obj is String)
			{
				ret = int.Parse((string)obj);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Int32");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a long value.
		/// </summary>
		/// <returns>The long value read.</returns>
		public long ReadLong()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			long ret;
			object obj = transport.getField(position);
			if(obj == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if(obj is Int64)
			{
				ret = (long)obj;
			}
			else if(obj is Int32)
			{
				ret = (int)obj;
			}
			else if(obj is Byte)
			{
				ret = (byte)obj;
			}
			else if(obj is Int16)
			{
				ret = (Int16)obj;
			}
			else if(obj is String)
			{
				ret = long.Parse((string)obj);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Int64");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads an object. The object might be a bool, byte, char, short, int, long, float,
		/// double, or string value.
		/// </summary>
		/// <returns>The object read.</returns>
		public object ReadObject()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}
			object ret = transport.getField(position);
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a short value.
		/// </summary>
		/// <returns>The short value read.</returns>
		public short ReadShort()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			short ret;
			object obj = transport.getField(position);
			if(obj == null)
			{
				throw new MessageFormatException("null");
			}
			if(obj is Int16)
			{
				ret = (short)obj;
			}
			else if(obj is Byte)
			{
				ret = (byte)obj;
			}
			else if(obj is String)
			{
				ret = Int16.Parse((string)obj);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "Int16");
			}
			position++;
			return ret;
		}

		/// <summary>
		/// Reads a String value.
		/// </summary>
		/// <returns>The String value read.</returns>
		public String ReadString()
		{
			CheckReadBody();
			if(position >= transport.NumberOfFields)
			{
				throw new MessageEOFException();
			}

			String ret;
			object obj = transport.getField(position);
			if(obj == null)
			{
				ret = null;
			}
			else if(obj is String || obj is Boolean || obj is Byte || obj is Int16 || obj is Int32 ||
				obj is Int64 || obj is Single || obj is Double || obj is Char)
			{
				ret = obj.ToString();
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", obj.GetType().FullName, "String");
			}
			position++;
			return ret;
		}
		/// <summary>
		/// Resets a message to read-only mode and repositions the stream to the beginning.
		/// </summary>
		public void Reset()
		{
			SetReadOnly(true);
			position = 0;
			bytesArray	= null;
			bytesArrayOffset = 0;
		}

		/// <summary>
		/// Writes a Boolean value.
		/// </summary>
		/// <param name="value">The boolean value to be written.</param>
		public void WriteBoolean(bool value)
		{
			CheckWriteBody();
			transport.setBooleanField(position++, value);
		}

		/// <summary>
		/// Writes a byte value to the output stream.
		/// </summary>
		/// <param name="value">The byte value to be written.</param>
		public void WriteByte(byte value)
		{
			CheckWriteBody();
			transport.setByteField(position++, value);
		}

		/// <summary>
		/// Writes a byte array value to the output stream.
		/// </summary>
		/// <param name="value">The byte array field value to be written.</param>
		public void WriteBytes(byte[] value)
		{
			CheckWriteBody();
			transport.setByteArrayField(position++, value);
		}

		/// <summary>
		/// Writes a byte array value to the output stream.
		/// </summary>
		/// <param name="value">The byte array field value to be written.</param>
		/// <param name="offset">The initial offset within the byte array. </param>
		/// <param name="length">The number of bytes to use.</param>
		public void WriteBytes(byte[] value, int offset, int length)
		{
			CheckWriteBody();
			byte[] value2		= new byte[length];
			Array.Copy(value, offset, value2, 0, length);
			transport.setByteArrayField(position++, value2);
		}

		/// <summary>
		/// Writes a Char value.
		/// </summary>
		/// <param name="value">The char value to be written.</param>
		public void WriteChar(char value)
		{
			CheckWriteBody();
			transport.setCharField(position++, value);
		}
		/// <summary>
		/// Writes a double value.
		/// </summary>
		/// <param name="value">The double value to be written.</param>
		public void WriteDouble(double value)
		{
			CheckWriteBody();
			transport.setDoubleField(position++, value);
		}
		/// <summary>
		/// Writes a float value.
		/// </summary>
		/// <param name="value">The float value to be written.</param>
		public void WriteFloat(float value)
		{
			CheckWriteBody();
			transport.setFloatField(position++, value);
		}
		/// <summary>
		/// Writes a int value.
		/// </summary>
		/// <param name="value">The int value to be written.</param>
		public void WriteInt(int value)
		{
			CheckWriteBody();
			transport.setIntField(position++, value);
		}
		/// <summary>
		/// Writes a long value.
		/// </summary>
		/// <param name="value">The long value to be written.</param>
		public void WriteLong(long value)
		{
			CheckWriteBody();
			transport.setLongField(position++, value);
		}
		/// <summary>
		/// Writes an object field to the stream message. The object may be a string, a bool, a byte,
		/// a short, an int, a long, a float, a double or a char.
		/// </summary>
		/// <param name="value">The object to be written.</param>
		public void WriteObject(object value)
		{
			CheckWriteBody();
			if(value == null)
			{
				transport.setStringField(position++, null);
			}
			else if(value is Boolean)
			{
				transport.setBooleanField(position++, (bool)value);
			}
			else if(value is Byte)
			{
				transport.setByteField(position++, (byte)value);
			}
			else if(value is Int16)
			{
				transport.setShortField(position++, (short)value);
			}
			else if(value is Int32)
			{
				transport.setIntField(position++, (int)value);
			}
			else if(value is Int64)
			{
				transport.setLongField(position++, (long)value);
			}
			else if(value is Double)
			{
				transport.setDoubleField(position++, (double)value);
			}
			else if(value is Single)
			{
				transport.setFloatField(position++, (float)value);
			}
			else if(value is Char)
			{
				transport.setCharField(position++, (char)value);
			}
			else if(value is String)
			{
				transport.setStringField(position++, (string)value);
			}
			else if(value is Byte[])
			{
				transport.setByteArrayField(position++, (byte[])value);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.InvalidObject", value.GetType().FullName);
			}
		}
		/// <summary>
		/// Writes a short value to the output stream.
		/// </summary>
		/// <param name="value">The short value to be written.</param>
		public void WriteShort(short value)
		{
			CheckWriteBody();
			transport.setShortField(position++, value);
		}
		/// <summary>
		/// Writes a string field to the output stream.
		/// </summary>
		/// <param name="value">The string field value to be written.</param>
		public void WriteString(string value)
		{
			CheckWriteBody();
			transport.setStringField(position++, value);
		}
		/// <summary>
		/// Returns a String object that represents the current StreamMessage.
		/// </summary>
		/// <returns>String object.</returns>
		public override string ToString()
		{
			return base.ToString();
		}
	}
}
