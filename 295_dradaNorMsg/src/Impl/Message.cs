/*
 * Wraps an encoded transport message, which holds headers, properties and body, and exposes typed
 * property access and message header properties over it. Deserialize reads a broker reply,
 * uncompresses the body if it is flagged as compressed, picks the subclass that matches the
 * transport type code, and marks body and properties read-only. Serialize, SerializeDataLength and
 * SerializeData write the transport bytes, compressed or not, into a broker request. Property
 * setters check the read-only flag and then the name through CheckValidName. GetObjectData and the
 * protected constructor carry the transport bytes and a few header values through .NET runtime
 * serialization, tagged with a version.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Permissions;
using System.Runtime.Serialization;
using dradaNor.Msg.Protocol;
using dradaNor.Msg.Transport;
using dradaNor.Msg.Util;

namespace dradaNor.Msg.Impl
{
	[Serializable]
	internal class Message : IMessage, ISerializable
	{
		/// <summary>
		/// Scope codes that CheckValidName returns to classify a property name by its prefix; they
		/// are independent of the read-only flags.
		/// </summary>
		private const int NC_USER_PROPERTY_NAME = 0;
		private const int NC_WM_SPECIFIC_PROPERTY_NAME = 1;
		private const int NC_WM_ENVELOPE_PROPERTY_NAME = 2;
		private const int NC_VENDOR_SPECIFIC_PROPERTY_NAME = 3;
		private const int NC_JMSX_PROPERTY_NAME = 4;
		private const int NC_DELIVERY_COUNT = 5;

		/// <summary>
		/// Owns the encoded headers, properties and body. It is protected so subclasses can read
		/// the body and replace it; ObjectMessage swaps in a transport with its own type code.
		/// </summary>
		protected TransportMessage transport;

		/// <summary>
		/// Set by Deserialize from the delivery count and also through MsgRedelivered. It lives
		/// only in this object, not in the transport bytes.
		/// </summary>
		private bool redelivered = false;

		// Body contents can be modified after a message has been deserialized.
		// Properties can never be modified after deserialization.
		private bool readOnlyBody = false;
		/// <summary>
		/// Set only by Deserialize and cleared only by ClearProperties. While it is set, every
		/// Set…Property call throws.
		/// </summary>
		private bool readOnlyProperties = false;

		// Consumer to which the message was delivered
		private MessageConsumer consumer = null;

		/// <summary>
		/// Filled only by Deserialize from the broker reply and exposed through read-only
		/// properties.
		/// </summary>
		private int requestID;
		/// <summary>
		/// Holds the body length received from the broker, which can be the compressed length. It
		/// can differ from Size, which reads the transport's current length.
		/// </summary>
		private int size;
		private long sequenceNumber;
		private int replyNumber;
		private long transactionID;
		private int age = 0;

		private bool compression;
		private int compressionRatio;
		/// <summary>
		/// Starts from the configured default when the message is created. Only Serialize copies it
		/// into the transport.
		/// </summary>
		private int compressionLevel = MsgConfig.CompressionLevel;

		public Message()
		{
			// Type code 1, which Deserialize maps back to a plain Message.
			transport = new TransportMessage(1);
		}

		public Message(TransportMessage transport)
		{
			this.transport = transport;
		}

		// Create a message or a subclass instance from a reply containing message 
		// contents
		protected internal static Message Deserialize(BrokerReply reply) 
		{
			// The reply must carry six leading fields: body length, reply number, sequence number,
			// age, redelivery count and the position count. Fewer than six is rejected before
			// anything is read.
			if (reply.ParameterCount < 6) 
			{
				throw new MsgException("MsgException.InvalidMessage");
			}

			// Read in the parameters, insisting that we can read all of them, as requested.
			int len = reply.ReadInt();
			int replyNumber = reply.ReadInt();
			long seqNumber = reply.ReadLong ();
			
			Int32 age = reply.ReadInt() ;
			// The broker count is one lower than this delivery's number. A reply value of 0 gives
			// 1, which is not redelivered; a value of 1 gives 2, which is redelivered.
			int redeliveryCount = reply.ReadInt() + 1;

			int[] positions = null;
			// The positions are length-prefixed. Reading them advances the reply to the body bytes
			// that follow.
			if (reply.ParameterCount >= 6) 
			{
				positions = new Int32[ reply.ReadInt() ];
				for (int i = 0; i < positions.Length; i++) 
				{
					positions[i] = reply.ReadInt();
				}
			}
			
			// The body is exactly len bytes. The same len is stored later as the message size.
			byte[] bodyBuf = reply.ReadBytes(len);
			TransportMessage transport = new TransportMessage(bodyBuf, 0, bodyBuf.Length);
	
			// The compression flag can arrive as a bool or as a string. A string counts as true
			// only if it matches "True" ignoring case, so "true" uncompresses and "yes" does not.
			object compressed = transport.getProperty("JMS_WM_COMPRESSED");
			if (compressed != null) 
			{
				bool doCompress = false;

				if (compressed is Boolean) 
				{
					doCompress = ((bool) compressed);
				} 
				else if (compressed is String) 
				{
					// Compare the string to the .net representation for the string true
					doCompress = (String.Compare(Boolean.TrueString, ((string) compressed), true) == 0);
				}
				if (doCompress) 
				{
					// The body is uncompressed before the type switch, so the subclass always
					// receives a readable body.
					transport.uncompress();
				}
			}

			// Create a message of an appropriate type. The transport message type is used to
			// determine the message class
			Message msg;
			// The transport type code picks the subclass. Code 1 and any unknown code fall back to
			// a plain Message.
			switch(transport.TransportMessageType)
			{
				case 2	: msg = new BytesMessage(transport);
					break;
				case 6	: msg = new MapMessage(transport);
					break;
				case 4	: msg = new ObjectMessage(transport);
					break;
				case 5	: msg = new StreamMessage(transport);
					break;
				case 3	: msg = new TextMessage(transport);
					break;
				case 1	:
				default: msg = new Message(transport);
				break;
			}			
			
			msg.requestID = reply.RequestID;
			msg.size = len;
			msg.replyNumber = replyNumber;
			msg.sequenceNumber = seqNumber;
			msg.age = age;
			// A delivered message starts fully read-only. ClearBody and ClearProperties are the
			// only ways to make it writable again.
			msg.readOnlyBody = true;
			msg.readOnlyProperties = true;
			msg.redelivered = (redeliveryCount > 1);
			// This writes straight to the transport, so it works even though readOnlyProperties
			// was set just above.
			msg.MsgXDeliveryCount = redeliveryCount;
			return msg;
		}

		// Serialize a message (into a broker request)
		protected internal virtual void Serialize(BrokerRequest request)
		{
			byte [] transportData;
			// The flag is put on the transport before the compressed bytes are taken, because
			// Deserialize looks for it before it uncompresses. It is set to null afterwards, so
			// the local message does not keep it between sends.
			if (compression)
			{
				transport.setBooleanProperty("JMS_WM_COMPRESSED", true); 
				transport.CompressionLevel = compressionLevel;
				transportData = transport.CompressedTransportData;
				transport.setNullProperty("JMS_WM_COMPRESSED");
				compressionRatio = transport.CompressionRatio;
			}
			else
			{
				transportData = transport.TransportData;
				// A ratio of 0 marks an uncompressed send for CompressionRatio readers.
				compressionRatio = 0;
			}
			// The body is length-prefixed, matching the len and ReadBytes(len) pair that
			// Deserialize reads.
			request.WriteInt(transportData.Length);
			request.Write(transportData);
		}

		// Serialize a message data length (into a broker request)
		protected internal virtual void SerializeDataLength(BrokerRequest request)
		{
			byte [] transportData;
			if (compression)
			{
				transport.setBooleanProperty("JMS_WM_COMPRESSED", true); 
				transportData = transport.CompressedTransportData;
				transport.setNullProperty("JMS_WM_COMPRESSED");
				compressionRatio = transport.CompressionRatio;
			}
			else
			{
				transportData = transport.TransportData;
				compressionRatio = 0;
			}
			request.WriteInt(transportData.Length);
		}

		
		// Serialize a message data(into a broker request)
		protected internal virtual void SerializeData(BrokerRequest request)
		{
			byte [] transportData;
			if (compression)
			{
				transport.setBooleanProperty("JMS_WM_COMPRESSED", true); 
				transportData = transport.CompressedTransportData;
				transport.setNullProperty("JMS_WM_COMPRESSED");
				compressionRatio = transport.CompressionRatio;
			}
			else
			{
				transportData = transport.TransportData;
				compressionRatio = 0;
			}
			request.Write(transportData);
		}

		#region Methods from IMessage
		/// <summary>
		/// Delegates to the consumer that delivered the message. It does nothing for a message that
		/// was never delivered to a consumer.
		/// </summary>
		public void Acknowledge()
		{
			if (consumer != null)
			{
				consumer.Acknowledge();
			}
		}

		/// <summary>
		/// Re-enables body writes only. Properties stay read-only until ClearProperties is called.
		/// </summary>
		public virtual void ClearBody()
		{
			transport.clearBody();
			readOnlyBody = false;
		}

		public void ClearProperties()
		{
			transport.clearProperties();
			readOnlyProperties = false;
		}

		/// <summary>
		/// Unlike the other typed getters, a missing property gives false instead of throwing. A
		/// string converts by a case-insensitive match with "True", so "TRUE" gives true and "1"
		/// gives false.
		/// </summary>
		public bool GetBooleanProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				return false;
			}
			else if (val is bool)
			{
				return (bool)val;
			}
			else if (val is string)
			{
				return String.Compare(Boolean.TrueString, ((string)val), true) == 0;
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Boolean"});
			}
		}

		/// <summary>
		/// A string is parsed with Byte.Parse, so an out-of-range value such as "300" or text that
		/// is not a number throws that method's own exception.
		/// </summary>
		public byte GetByteProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if (val is byte)
			{
				return (byte)val;
			}
			else if (val is string)
			{
				return Byte.Parse((string)val);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Byte"});
			}
		}

		/// <summary>
		/// A stored float widens to double. Integer types are not accepted and fall through to the
		/// conversion error.
		/// </summary>
		public double GetDoubleProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if (val is double)
			{
				return (double)val;
			}
			else if (val is float)
			{
				return (float)val;
			}
			else if (val is string)
			{
				return Double.Parse((string)val);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Double"});
			}
		}

		/// <summary>
		/// Only float or a parsable string is accepted; a stored double is rejected rather than
		/// narrowed.
		/// </summary>
		public float GetFloatProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if (val is float)
			{
				return (float)val;
			}
			else if (val is string)
			{
				return Single.Parse((string)val);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Single"});
			}
		}

		/// <summary>
		/// Only lossless widening is allowed: byte and short convert, while long, float and double
		/// throw the conversion error.
		/// </summary>
		public int GetIntProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if (val is int)
			{
				return (int)val;
			}
			else if (val is byte)
			{
				return (byte)val;
			}
			else if (val is short)
			{
				return (short)val;
			}
			else if (val is string)
			{
				return Int32.Parse((string)val);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Int32"});
			}
		}

		/// <summary>
		/// Accepts every integer width up to long, and a string parsed with Int64.Parse.
		/// </summary>
		public long GetLongProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if (val is long)
			{
				return (long)val;
			}
			else if (val is int)
			{
				return (int)val;
			}
			else if (val is byte)
			{
				return (byte)val;
			}
			else if (val is short)
			{
				return (short)val;
			}
			else if (val is string)
			{
				return Int64.Parse((string)val);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Int64"});
			}
		}

		/// <summary>
		/// Returns the raw stored value without conversion, or null when the name is missing.
		/// </summary>
		public object GetObjectProperty(string name)
		{
			CheckValidName(name);
			return transport.getProperty(name);
		}

		/// <summary>
		/// Accepts short, byte, or a string parsed with Int16.Parse. A stored int is rejected even
		/// if it is small.
		/// </summary>
		public short GetShortProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null)
			{
				throw new MessageFormatException("MessageFormatException.IsNull");
			}
			if (val is short)
			{
				return (short)val;
			}
			else if (val is byte)
			{
				return (byte)val;
			}
			else if (val is string)
			{
				return Int16.Parse((string)val);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "Int16"});
			}
		}

		/// <summary>
		/// A missing property gives null. Primitive values go through ToString, so a stored true
		/// gives "True", which GetBooleanProperty accepts back.
		/// </summary>
		public string GetStringProperty(string name)
		{
			CheckValidName(name);
			object val = transport.getProperty(name);
			if (val == null || val is string)
			{
				return (string)val;
			}
			else if (val is bool || val is byte || val is short || val is int || val is long || val is float || val is double)
			{
				return val.ToString();
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.ConversionError", new object[]{val.GetType().FullName, "String"});
			}
		}

		/// <summary>
		/// The name is validated first, so an invalid name throws instead of returning false.
		/// </summary>
		public bool PropertyExists(string name)
		{
			CheckValidName(name);
			return transport.propertyExists(name);
		}

		/// <summary>
		/// The writability check runs before name validation, so a read-only message throws
		/// MessageNotWriteableException even for a bad name.
		/// </summary>
		public void SetBooleanProperty(string name, bool value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setBooleanProperty(name, value);
		}

		public void SetByteProperty(string name, byte value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setByteProperty(name, value);
		}

		public void SetDoubleProperty(string name, double value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setDoubleProperty(name, value);
		}

		public void SetFloatProperty(string name, float value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setFloatProperty(name, value);
		}

		public void SetIntProperty(string name, int value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setIntProperty(name, value);
		}

		public void SetLongProperty(string name, long value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setLongProperty(name, value);
		}

		/// <summary>
		/// Only null, the primitive types listed and string are accepted. Null is stored as a null
		/// property, not removed, and any other type throws.
		/// </summary>
		public void SetObjectProperty(string name, object value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			if (value == null)
			{
				transport.setNullProperty(name);
			}
			else if (value is bool)
			{
				transport.setBooleanProperty(name, (bool)value);
			}
			else if (value is byte)
			{
				transport.setByteProperty(name, (byte)value);
			}
			else if (value is short)
			{
				transport.setShortProperty(name, (short)value);
			}
			else if (value is int)
			{
				transport.setIntProperty(name, (int)value);
			}
			else if (value is long)
			{
				transport.setLongProperty(name, (long)value);
			}
			else if (value is float)
			{
				transport.setFloatProperty(name, (float)value);
			}
			else if (value is double)
			{
				transport.setDoubleProperty(name, (double)value);
			}
			else if (value is string)
			{
				transport.setStringProperty(name, (string)value);
			}
			else
			{
				throw new MessageFormatException("MessageFormatException.InvalidObject", new object[]{value.GetType().FullName});
			}
		}

		public void SetShortProperty(string name, short value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setShortProperty(name, value);
		}

		public void SetStringProperty(string name, string value)
		{
			CheckWriteProperty();
			CheckValidName(name);
			transport.setStringProperty(name, value);
		}

		public IEnumerator PropertyNames
		{
			get 
			{ 
				return transport.PropertyNames; 
			}
		}

		#endregion Methods from IMessage

		#region Properties from IMessage

		/// <summary>
		/// The header properties below map onto transport fields. Their getters turn a missing
		/// field into a default, and their setters do not check the read-only flags, so headers can
		/// be set on a delivered message.
		/// </summary>
		public string MsgCorrelationID
		{
			get
			{
				try
				{
					return transport.JMSCorrelationID;
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			set
			{
				transport.JMSCorrelationID = value;
			}
		}

		public DeliveryMode MsgDeliveryMode
		{
			get
			{
				try
				{
					// A missing delivery mode reads as Persistent.
					return transport.JMSDeliveryMode;
				}
				catch(TransportFieldNotFoundException)
				{
					return DeliveryMode.Persistent;
				}
			}
			set
			{
				transport.JMSDeliveryMode = value;
			}
		}

		public IDestination MsgDestination
		{
			get
			{
				try
				{
					return new Destination(transport.JMSDestination);
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			// The value must be a Destination, because the cast is unconditional. Queue and
			// temporary queue destinations store their Name as DestinationId; other types clear
			// it.
			set
			{
				transport.JMSDestination = ((Destination)value).FullName;
				transport.TransportTypeName = ((Destination)value).EventTypeName;
				if (value.Type == DestinationType.Queue || value.Type == DestinationType.TemporaryQueue)
				{
					transport.DestinationId = ((Destination)value).Name;
				}
				else
				{
					transport.DestinationId = null;
				}
			}
		}

		/// <summary>
		/// This getter has no missing-field handling. ToString treats 0 as "no expiration".
		/// </summary>
		public long MsgExpiration
		{
			get
			{
				return transport.JMSExpiration;
			}
			set
			{
				transport.JMSExpiration = value;
			}
		}

		public string MsgMessageID
		{
			get
			{
				try
				{
					return transport.JMSMessageID;
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			set
			{
				transport.JMSMessageID = value;
			}
		}

		public int MsgPriority
		{
			get
			{
				try
				{
					return transport.JMSPriority;
				}
				catch(TransportFieldNotFoundException)
				{
					return DefaultValue.DefaultPriority;
				}
			}
			set
			{
				transport.JMSPriority = value;
			}
		}

		/// <summary>
		/// The value lives in a plain field, so it is not carried by Serialize or GetObjectData.
		/// </summary>
		public bool MsgRedelivered
		{
			get { return redelivered; }
			set { redelivered = value; }
		}

		public IDestination MsgReplyTo
		{
			get
			{
				try
				{
					// Only ReplyToDestination rebuilds the destination; a missing or null field
					// gives null.
					string fullReplyTo = transport.ReplyToDestination;
					if (fullReplyTo != null)
					{
						return new Destination(transport.ReplyToDestination);
					}
				}
				catch(TransportFieldNotFoundException) {}
				return null;
			}
			set
			{
				// Queue types also store the short name in ReplyTo. Topics set only the full name
				// and leave any earlier ReplyTo value unchanged.
				if (value.Type == DestinationType.Queue || value.Type == DestinationType.TemporaryQueue)
				{
					transport.ReplyTo = value.Name;
					transport.ReplyToDestination = value.FullName;
				}
				else
				{
					transport.ReplyToDestination = value.FullName;
				}
			}
		}

		public long MsgTimestamp
		{
			get
			{
				return transport.JMSTimestamp;
			}
			set
			{
				transport.JMSTimestamp = value;
			}
		}

		public string MsgType
		{
			get
			{
				try
				{
					return transport.JMSType;
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			set
			{
				transport.JMSType = value;
			}
		}

		#endregion Properties from IMessage

		/// <summary>
		/// Reads the transport's current uncompressed length, not the received length held in size.
		/// </summary>
		public int Size
		{
			get{ return transport.TransportDataLength; }
		}

		public bool Compression
		{
			get{ return compression; }
			set{ compression = value; }
		}

		/// <summary>
		/// Updated by each serialize call. It stays 0 until the message has been sent with
		/// compression.
		/// </summary>
		public int CompressionRatio
		{
			get{ return compressionRatio; }
		}

		public int CompressionLevel
		{
			get{ return compressionLevel; }
			set{ compressionLevel = value; }
		}
		public short[] AccessLabel
		{
			get{ 
				try
				{
					return transport.AccessLabel;
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			set{ 
				// Every entry is checked before the label is stored. For {1, -2} the call throws
				// and the previous label stays in place.
				for (int i =0; i < value.Length; i++)
				{
					if (value[i] < 0) throw new MsgException("Access label can not be set to negative value(s).");
				}
				transport.AccessLabel = value;
			}
		}

		// These are protected since from the API point of view this is an internal concept.
		protected internal int MsgXDeliveryCount
		{
			// The count is unboxed directly, so it needs the int stored by Deserialize or by the
			// setter.
			get{ return (int)transport.getProperty("JMSXDeliveryCount"); }
			set{ transport.setIntProperty("JMSXDeliveryCount", value); }
		}

		protected internal long SequenceNumber
		{
			get{ return sequenceNumber; }
		}

		protected internal long TransactionID
		{
			get{ return transactionID; }
			set{ transactionID = value; }
		}

		protected internal MessageConsumer Consumer
		{
			get{ return consumer; }
			set{ consumer = value; }
		}

		protected internal int ReplyNumber
		{
			get{ return replyNumber; }
		}

		protected internal int RequestID
		{
			get{ return requestID; }
		}

		public override string ToString() 
		{
			// Headers are read through the public getters, so missing fields print as their
			// defaults. Properties print "<null>" when their stored value is null.
			StringBuilder buf = new StringBuilder(this.GetType().FullName);

			buf.Append("[");
			buf.Append("\n  envelope={");
			buf.Append("\n    sequenceNumber=");
			buf.Append(sequenceNumber);
			buf.Append("\n  }");
			buf.Append("\n  headers={");
			buf.Append("\n    CorrelationID=");
			buf.Append(MsgCorrelationID);
			buf.Append("\n    DeliveryMode=");
			buf.Append(MsgDeliveryMode);
			buf.Append("\n    Destination=");
			buf.Append(MsgDestination);
			buf.Append("\n    Expiration=");
			// An expiration or timestamp of 0 prints as 0; any other value is formatted through
			// Time.
			if (0 == MsgExpiration)
			{
				buf.Append(0);
			} 
			else 
			{
				buf.Append(new Time(MsgExpiration));
			}
			buf.Append("\n    MessageID=");
			buf.Append(MsgMessageID);
			buf.Append("\n    Priority=");
			buf.Append(MsgPriority);
			buf.Append("\n    Redelivered=");
			buf.Append(MsgRedelivered);
			buf.Append("\n    ReplyTo=");
			buf.Append(MsgReplyTo);
			buf.Append("\n    Timestamp=");
			if (0 == MsgTimestamp) 
			{
				buf.Append(0);
			} 
			else 
			{
				buf.Append(new Time(MsgTimestamp));
			}
			buf.Append("\n    Type=");
			buf.Append(MsgType);
			buf.Append("\n  }");
			buf.Append("\n  properties={");
			IEnumerator itr = PropertyNames;
			while (itr.MoveNext())
			{
				object obj = GetObjectProperty((string)itr.Current);
				buf.Append("\n    ");
				buf.Append(itr.Current);
				buf.Append("=");
				buf.Append((obj != null ? obj.ToString() : "<null>"));
			}
			buf.Append("\n  }");
			buf.Append("\n]");
			return buf.ToString();
		}

		private void CheckWriteProperty() 
		{
			if (readOnlyProperties) 
			{
				throw new MessageNotWriteableException();
			}
		}

		protected void CheckWriteBody() 
		{
			if (readOnlyBody) 
			{
				throw new MessageNotWriteableException();
			}
		}

		/// <summary>
		/// The body is readable only after delivery or after SetReadOnly(true). A message still
		/// being built throws here.
		/// </summary>
		protected void CheckReadBody() 
		{
			if (!readOnlyBody) 
			{
				throw new MessageNotReadableException();
			}
		}

		/// <summary>
		/// Changes only the body flag; property writability is not affected.
		/// </summary>
		protected void SetReadOnly(bool readOnly)
		{
			readOnlyBody = readOnly;
		}

		// Check the property name to be set is a valid name
		private int CheckValidName(string name)
		{
			int scopeID = NC_USER_PROPERTY_NAME;

			// A name made only of whitespace is also rejected, because of the Trim.
			if (name == null || name.Trim().Length == 0)
			{
				throw new ArgumentException("Property name can not be null or empty");
			}

			if (name.StartsWith("JMS"))
			{
				// The prefixes are tested from most to least specific, because each one also
				// matches the shorter ones after it. For example, "JMS_WM_envX" is envelope scope,
				// "JMS_WM_COMPRESSED" is WM scope and "JMS_Foo" is vendor scope.
				if (name.StartsWith("JMS_WM_env"))
				{
					scopeID = NC_WM_ENVELOPE_PROPERTY_NAME;
				}
				else if (name.StartsWith("JMS_WM"))
				{
					scopeID = NC_WM_SPECIFIC_PROPERTY_NAME;
				}
				else if (name.StartsWith("JMS_"))
				{
					scopeID = NC_VENDOR_SPECIFIC_PROPERTY_NAME;
				}
				else if (name.StartsWith("JMSX"))
				{
					if (name.Equals("JMSXGroupID") || name.Equals("JMSXGroupSeq"))
					{
						scopeID = NC_JMSX_PROPERTY_NAME;
					}
					else if (name.Equals("JMSXDeliveryCount"))
					{
						scopeID = NC_DELIVERY_COUNT;
					}
					else
					{
						throw new MsgException("MsgException.PropertyName.StartWithJMS", new Object[]{name});
					}
				}
				else
				{
					throw new MsgException("MsgException.PropertyName.StartWithJMS", new Object[]{name});
				}
			}
			else
			{
				char[] tmp = name.ToCharArray();

				// Check the first char is identifier start
				if (!IsIdentifierStart(tmp[0]))
				{
					throw new MsgException("MsgException.PropertyName.IdentifierStart", new Object[]{name});
				}

				// Check other chars are identifier parts
				for (int i = 0; i < tmp.Length; i++)
				{
					if (!IsIdentifierPart(tmp[i]))
					{
						throw new MsgException("MsgException.PropertyName.IdentifierPart", new Object[]{name});
					}
				}
			}

			// Check name isn't a SQL92 keyword
			if (name.Equals("NULL", StringComparison.InvariantCultureIgnoreCase) || name.Equals("NOT", StringComparison.InvariantCultureIgnoreCase) || name.Equals("TRUE", StringComparison.InvariantCultureIgnoreCase) ||
				name.Equals("FALSE", StringComparison.InvariantCultureIgnoreCase) || name.Equals("IS", StringComparison.InvariantCultureIgnoreCase) || name.Equals("AND", StringComparison.InvariantCultureIgnoreCase) ||
				name.Equals("OR", StringComparison.InvariantCultureIgnoreCase) || name.Equals("ESCAPE", StringComparison.InvariantCultureIgnoreCase) || name.Equals("IN", StringComparison.InvariantCultureIgnoreCase) ||
				name.Equals("BETWEEN", StringComparison.InvariantCultureIgnoreCase) || name.Equals("LIKE", StringComparison.InvariantCultureIgnoreCase))
			{
				throw new MsgException("MsgException.PropertyName.ContainJMSKeyword", new Object[]{name});
			}
			return scopeID;
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			try
			{
				//serialize the data
				byte [] data = this.transport.TransportData;
				//write the version info
				info.AddValue("version_label","version");
				// The constructor below requires this label and number, and rejects any other
				// version.
				info.AddValue("version_number","2");		
				//add the length of the message data
				info.AddValue("dataLength",data.Length);
				info.AddValue("data",data,typeof(Byte[]));

				info.AddValue("deliveryMode",MsgDeliveryMode,typeof(DeliveryMode));

				IDestination messageDestination = MsgDestination;
				// The destination and message ID are added only when present. The constructor
				// detects their absence by enumerating the entries.
				if (messageDestination != null)
					info.AddValue("destination",MsgDestination,typeof(Destination));

				info.AddValue("expiration", MsgExpiration);

				string messageID = MsgMessageID;
				if (messageID != null )
					info.AddValue("messageID", MsgMessageID, typeof(String));

				info.AddValue("priority", MsgPriority);
			}
			catch(IOException ioe)
			{
				throw new IOException(ioe.Message);
			}
		}

		/// <summary>
		/// Any failure, including a missing required entry, is rethrown as SerializationException
		/// with the original message. The read-only flags keep their false defaults, so a restored
		/// message is writable.
		/// </summary>
		protected Message(SerializationInfo info, StreamingContext context) 
		{
			try
			{
				//retrieve the version number
				string versionLabel = (string)info.GetString("version_label");
				int versionNumber = (int)info.GetInt32("version_number");

				// Verify Version Number
				if (versionLabel != null)
				{
					if (!versionLabel.Equals("version"))
					{
						throw new MsgException("MsgException.NoVersionField");
					}
					else if (versionNumber != 2)
					{
						throw new MsgException("MsgException.Incorrect.Message.Version");
					}
				}
				
				byte[] messageData = null;
				
				//get the data (serialized) of the message
				messageData = (byte[])info.GetValue("data",typeof(Byte[]));
				if (messageData == null)
				{
					throw new MsgException("MsgException.Message.Data.Missing");
				}
				// The transport must be rebuilt before the header setters run, because they write
				// into it.
				transport = new TransportMessage(messageData, 0, messageData.Length);
				
				MsgDeliveryMode = (DeliveryMode)info.GetValue("deliveryMode",typeof(DeliveryMode));

				bool hasDestination = false;
				bool hasMessageID = false;
				// Optional entries are found by enumerating, because GetValue throws when an entry
				// is missing.
				foreach (SerializationEntry entry in info)
				{
					if (entry.Name == "destination") hasDestination = true;
					else if (entry.Name == "messageID") hasMessageID = true;
				}

				if (hasDestination)
					MsgDestination = (Destination)info.GetValue("destination",typeof(Destination));

				MsgExpiration = info.GetInt64("expiration");

				if (hasMessageID)
					MsgMessageID = (string)info.GetString("messageID");

				MsgPriority = info.GetInt32("priority");
			}
			catch (Exception exception) 
			{
				throw new SerializationException(exception.Message);
			}
		}

		// Check whether a character can be start part of an identifier
		private bool IsIdentifierStart(char myChar)
		{
			// Char.IsLetter accepts any Unicode letter, not only ASCII letters.
			if (Char.IsLetter(myChar) || myChar.Equals('$') || myChar.Equals('_'))
				return true;
			else
				return false; 
		}

		// Check whether a character can be part of an identifier
		private bool IsIdentifierPart(char myChar)
		{
			if (Char.IsLetterOrDigit(myChar) || myChar.Equals('$') || myChar.Equals('_'))
				return true;
			else
				return false; 
		}
	}
}
