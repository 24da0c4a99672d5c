/*
 * Holds one message as four parts and converts it to and from a flat byte array: a header, a body,
 * a properties struct and an envelope of control fields. The type-based constructor builds empty
 * parts. The byte-array constructor reads the header, then the body and properties according to
 * the header's message type code, then the envelope at the header's EventLength. TransportData
 * writes the parts back in that same order. Property names starting with the envelope prefix
 * address envelope fields; all other names address the properties struct. CompressedTransportData
 * wraps the whole marshalled message in one bytes field, and uncompress reverses that by
 * reparsing.
 */
namespace dradaNor.Msg.Transport
{
	using System;

	using DeliveryMode                          = dradaNor.Msg.DeliveryMode;
	using Time                                  = dradaNor.Msg.Util.Time;
	using CompressionManager                    = dradaNor.Msg.Util.CompressionManager;

	/// <summary>
	/// Clone replaces each part reference with that part's own Clone result, so a copy does not
	/// share the header, properties, envelope or body objects with its source.
	/// </summary>
	internal class TransportMessage : ICloneable
	{
		#region VOLATILE_STORAGE_TYPE public field
		/// <summary>
		/// Storage code read and written by JMSDeliveryMode. Only this value reads as
		/// NonPersistent; any other stored value reads as Persistent.
		/// </summary>
		public const int VOLATILE_STORAGE_TYPE = 4;
		#endregion

		#region GUARANTEED_STORAGE_TYPE public field
		/// <summary>
		/// Written by the JMSDeliveryMode setter when the mode is Persistent. Every other mode
		/// writes VOLATILE_STORAGE_TYPE.
		/// </summary>
		public const int GUARANTEED_STORAGE_TYPE = 1;
		#endregion

		#region PROPERTIES_NAME private const
		/// <summary>
		/// Name of the properties struct. When parsing, a struct field with exactly this name
		/// becomes _properties instead of body data.
		/// </summary>
		private const string PROPERTIES_NAME = "Properties";
		#endregion

		#region TEXT_BODY_FIELD_NAME private const
		/// <summary>
		/// Default name of the text body field. It is also used when Text is set on a struct body
		/// that has no fields yet.
		/// </summary>
		private const string TEXT_BODY_FIELD_NAME = "text";
		#endregion

		#region BYTES_BODY_FIELD_NAME private const
		/// <summary>
		/// Default name of the bytes body field. Parsing also uses it for the field that holds a
		/// raw copy of input it cannot map into the body struct.
		/// </summary>
		private const string BYTES_BODY_FIELD_NAME = "bytes";
		#endregion

		#region OBJECT_BODY_FIELD_NAME private const
		/// <summary>
		/// Default name of the object body. TransportMessageType checks this name to tell an object
		/// body from a bytes body, since both are byte sequences.
		/// </summary>
		private const string OBJECT_BODY_FIELD_NAME = "object";
		#endregion

		#region STREAM_MESSAGE_FIELD_PREFIX private const
		/// <summary>
		/// Prefix for index-addressed body fields. For example, index 3 on a body with fewer than 4
		/// fields becomes "_sf_3".
		/// </summary>
		private const string STREAM_MESSAGE_FIELD_PREFIX = "_sf_";
		#endregion

		#region WM_JMS_PROPERTY_PREFIX private const
		/// <summary>
		/// Names that start with this prefix go to the envelope with the prefix removed. For
		/// example, "JMS_WM_env.foo" reads or writes the envelope field "foo".
		/// </summary>
		private const string WM_JMS_PROPERTY_PREFIX = "JMS_WM_env.";
		#endregion

		#region WM_JMS_PROPERTY_PREFIX_LEN private field
		/// <summary>
		/// Computed from the same literal as WM_JMS_PROPERTY_PREFIX and used by every Substring
		/// call that strips the prefix. Keep the two in step.
		/// </summary>
		private static readonly int WM_JMS_PROPERTY_PREFIX_LEN =
		    "JMS_WM_env.".Length;
		#endregion

		#region Field type codes
		/// <summary>
		/// Field type codes compared with TransportField.Type, both to infer the message type and
		/// to classify fields while parsing.
		/// </summary>
		private const short CHAR_FIELD_TYPE = 65;
		private const short STRING_FIELD_TYPE = 66;
		private const short SEQUENCE_FIELD_TYPE = 129;
		private const short STRUCT_FIELD_TYPE = 130;
		private const short BYTE_ELEMENT_TYPE = 1;
		#endregion

		#region TRANSPORT_TYPES
		/// <summary>
		/// Message type codes stored in the header's JmsMsgType. A header value of -1 marks an
		/// event without a JMS type.
		/// </summary>
		public const int TRANSPORT_TYPE_MESSAGE =      1;
		public const int TRANSPORT_TYPE_BYTES_MESSAGE =2;
		public const int TRANSPORT_TYPE_TEXT_MESSAGE =3;
		public const int TRANSPORT_TYPE_OBJECT_MESSAGE =4;
		public const int TRANSPORT_TYPE_STREAM_MESSAGE =5;
		public const int TRANSPORT_TYPE_MAP_MESSAGE =6;
		public const int TRANSPORT_TYPE_FILE_MESSAGE =7;
		#endregion

		#region _transportType protected internal field
		/// <summary>
		/// A value of -1 means the type is not yet known. The TransportMessageType getter fills it
		/// in from the header.
		/// </summary>
		protected internal int _transportType = -1;
		#endregion

		#region _eventHeader protected internal field
		/// <summary>
		/// The header carries the event length, the field count and the JMS type code.
		/// TransportData and CompressedTransportData overwrite the length and count before
		/// marshalling.
		/// </summary>
		protected internal TransportHeader _eventHeader;
		#endregion

		#region _properties protected internal field
		/// <summary>
		/// Written only when it holds fields. Both constructors leave it non-null, and the property
		/// methods rely on that.
		/// </summary>
		protected internal TransportStructField _properties;
		#endregion

		#region _envelope protected internal field
		/// <summary>
		/// Control fields such as destination, priority, TTL, timestamp and IDs. They are
		/// marshalled after the event, outside the length counted in the header.
		/// </summary>
		protected internal TransportEnvelope _envelope;
		#endregion

		#region _bodyStruct protected internal field
		/// <summary>
		/// Named-field body used for map, stream, plain and other types. It is null when the body
		/// is a single field in _bodyField.
		/// </summary>
		protected internal TransportVirtualStructField _bodyStruct;
		#endregion

		#region _bodyField protected internal field
		/// <summary>
		/// Single body field for bytes, object and text messages. When it is set, marshalling and
		/// the body accessors use it instead of _bodyStruct.
		/// </summary>
		protected internal TransportField _bodyField;
		#endregion

		#region _isJmsEvent protected internal field
		/// <summary>
		/// Selects the JMSTimestamp fallback. When this is false, a missing timestamp is derived
		/// from the envelope's recvTime.
		/// </summary>
		protected internal bool _isJmsEvent;
		#endregion

		#region compressionLevel field
		/// <summary>
		/// Passed to CompressionManager when CompressedTransportData compresses.
		/// </summary>
		protected int compressionLevel;
		#endregion
		#region compressionRatio field
		/// <summary>
		/// Percentage of size saved, set as a side effect of CompressedTransportData and
		/// uncompress. For example, 100 bytes compressed to 40 gives 60.
		/// </summary>
		protected int compressionRatio = 0;
		#endregion

		#region TransportMessageType property
		/// <summary>
		/// Works out the message type. It uses the cached code first, then the header code. Failing
		/// both, it infers the type from the body struct's shape. Only the first two results are
		/// cached.
		/// </summary>
		public virtual int TransportMessageType
		{
			get
			{
				if(_transportType!=-1) return _transportType;

				// A header code other than -1 wins and is cached. The inference below runs only
				// for events whose header carries no type.
				int epMsgType = _eventHeader.JmsMsgType;
				if(epMsgType!= -1)
				{
					_transportType = epMsgType;
					return _transportType;
				}

				// An absent or empty body struct means a plain message.
				if(_bodyStruct == null
				|| _bodyStruct.NumberOfFields == 0)
					return TRANSPORT_TYPE_MESSAGE;
				
				// A single string or char field means text. A single byte sequence means object
				// when it is named "object", and bytes otherwise.
				if(_bodyStruct.NumberOfFields == 1)
				{
					TransportField bodyField = _bodyStruct.FirstField;
					short bodyFieldType = bodyField.Type;
					if(bodyFieldType == STRING_FIELD_TYPE
					|| bodyFieldType == CHAR_FIELD_TYPE)
					{
						return TRANSPORT_TYPE_TEXT_MESSAGE;
					}
					else if(bodyFieldType == SEQUENCE_FIELD_TYPE)
					{
						// This cast is reached only after the type code matched
						// SEQUENCE_FIELD_TYPE.
						if(((TransportSequenceField)bodyField).ElementType ==
						    BYTE_ELEMENT_TYPE)
						{
							if(bodyField.Name.Equals(OBJECT_BODY_FIELD_NAME))
							    return TRANSPORT_TYPE_OBJECT_MESSAGE;
							return TRANSPORT_TYPE_BYTES_MESSAGE;
						}
					}
				}
				// Anything else, such as two or more fields or one field of another type, is
				// treated as a map.
				return TRANSPORT_TYPE_MAP_MESSAGE;
			}
		}
		#endregion
		#region TransportTypeName property
		public virtual string TransportTypeName
		{
			// The event type name is kept in the header. TopicName also falls back to it.
			get{return _eventHeader.EventTypeName;}
			set{_eventHeader.EventTypeName=value;}
		}
		#endregion

		#region DestinationId property
		public virtual System.String DestinationId
		{
			get
			{
				try
				{
					// A missing DestId field reads as null instead of throwing.
					return _envelope.DestId;
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			set{_envelope.DestId=value;}
		}
		#endregion

		#region TopicName property
		public virtual System.String TopicName
		{
			get
			{
				try
				{
					// When the envelope has no destination, the header's event type name is
					// returned instead.
					return _envelope.Destination;
				}
				catch(TransportFieldNotFoundException)
				{
					return _eventHeader.EventTypeName;
				}
			}
			set{_envelope.Destination=value;}
		}
		#endregion

		#region EventBodyLength private property
		/// <summary>
		/// Length of the event without the envelope. It adds header, non-empty properties and body;
		/// for example, header 20 + properties 30 + body 50 gives 100. It reads _bodyStruct
		/// whenever _bodyField is null.
		/// </summary>
		private int EventBodyLength
		{
			get
			{
				int length = 0;
				// Add header length
				length += _eventHeader.HeaderLength;

				// Add Properties length
				length += (_properties.NumberOfFields > 0 ? _properties.Length : 0);

				// Add Message body length
				if(_bodyField!=null)
					length += _bodyField.Length;
				else
					length += (_bodyStruct.NumberOfFields > 0 ? _bodyStruct.Length : 0);

				return length;
			}
		}
		#endregion

		#region TransportDataLength property
		public virtual int TransportDataLength
		{
			get
			{
				// Total length on the wire, which is the event plus the envelope.
				int length = EventBodyLength;
				// Add envelope length
				return length+_envelope.Length;
			}
		}
		#endregion

		#region TransportData property
		/// <summary>
		/// Marshals the whole message. This getter has a side effect: it first writes the current
		/// length and field count into the header, so that readers can find the envelope.
		/// </summary>
		public virtual byte[] TransportData
		{
			get
			{
				// Calculate event length
				int length = EventBodyLength;

				// Calculate number of fields
				short numberOfFields = (short)((_properties.NumberOfFields > 0 ? 1 : 0) + (_bodyField != null ? 1 : _bodyStruct.NumberOfFields));
			
				// Update event header length and number of fields
				_eventHeader.EventLength = length;
				// The field count is one for non-empty properties, plus one for a single body
				// field or else the struct's field count. For example, properties plus a 3-field
				// struct gives 4.
				_eventHeader.NumberOfFields = numberOfFields;
			
				// Allocate buffer for marshalling
				byte[] data = new byte[length+_envelope.Length];

				// Marshal event header
				int dataOffset = 0;
				// The order is header, body, properties, envelope. The parsing constructor reads
				// in this same order, with the body before the properties.
				dataOffset = _eventHeader.marshal(data,dataOffset);
			
				// Marshal message body
				if(_bodyField!=null)
					dataOffset = _bodyField.marshal(data,dataOffset);
				else
				{
					// An empty struct writes nothing, which matches the zero length counted by
					// EventBodyLength.
					if(_bodyStruct.NumberOfFields > 0)
						dataOffset = _bodyStruct.marshal(data,dataOffset);
				}

				// Marshal properties
				if(_properties.NumberOfFields>0)
					dataOffset = _properties.marshal(data, dataOffset);

				// Marshal Control fields in the envelope
				_envelope.marshal(data, dataOffset);	

				return data;
			}
		}
		#endregion

		#region NumberOfProperties property
		public virtual int NumberOfProperties
		{
			// Counts properties only; envelope fields reached through the prefix are not included.
			get{return _properties.NumberOfFields;}
		}
		#endregion
		#region PropertyNames property
		public virtual System.Collections.IEnumerator PropertyNames
		{
			get
			{
				// Returns an enumerator over the properties struct's own name list.
				System.Collections.ArrayList fieldNames = _properties.FieldNames;
				return fieldNames.GetEnumerator();
			}
		}
		#endregion

		#region JMSDeliveryMode property
		public virtual DeliveryMode JMSDeliveryMode
		{
			// Only VOLATILE_STORAGE_TYPE maps to NonPersistent.
			get{return ((_envelope.StorageType == VOLATILE_STORAGE_TYPE)
					? dradaNor.Msg.DeliveryMode.NonPersistent
					: dradaNor.Msg.DeliveryMode.Persistent);}
			set{_envelope.StorageType=
					(value == dradaNor.Msg.DeliveryMode.Persistent
					? GUARANTEED_STORAGE_TYPE : VOLATILE_STORAGE_TYPE);}
		}
		#endregion
		#region JMSPriority property
		public virtual int JMSPriority
		{
			get
			{
				try
				{
					int priority = 0;
					priority = _envelope.Priority;
					// Stored values are clamped to 0..9, so a stored 12 reads as 9 and -3 reads as
					// 0.
					if(priority>9) return 9;
					if(priority<0) return 0;
					return priority;
				}
				catch(TransportFieldNotFoundException)
				{
					// An absent priority field reads as 4.
					return 4; // priority 4 is the default
				}
			}
			set
			{
				// Setting 4 removes the field rather than storing it. Reading it back still gives
				// 4 through the not-found branch of the getter.
				if(value==4) _envelope.removePriority(); // priority 4 is the default
				else _envelope.Priority=value;
			}
		}
		#endregion

		#region AccessLabel property
		public virtual short[] AccessLabel
		{
			get{
				try
				{
					// A missing access label reads as null.
					return _envelope.AccessLabel;
				}
				catch(TransportFieldNotFoundException)
				{
					return null;
				}
			}
			set{
				_envelope.AccessLabel=value;
			}
		}
		#endregion
		#region JMSExpiration property
		/// <summary>
		/// Expiration is an absolute time in milliseconds, while the envelope stores a TTL in
		/// seconds. A value of 0 means no expiration.
		/// </summary>
		public virtual long JMSExpiration
		{
			get
			{
				try
				{
					// The TTL in seconds is converted to milliseconds and added to the timestamp.
					// For example, Ttl 30 with timestamp 1,000,000 gives 1,030,000. A TTL of zero
					// or less, or a missing one, gives 0.
					long time_to_live = _envelope.Ttl*1000;
					if(time_to_live>0)
					{
						long timestamp = 0L;
						try
						{
							timestamp = _envelope.Timestamp;
						}
						catch(TransportFieldNotFoundException)
						{
							// Derive the timestamp from recvTime (broker time) if not present as a separate field.
							long recvTime = _envelope.getLongField("recvTime");
							// If recvTime is also missing, the exception reaches the outer catch
							// and the result is 0.
							timestamp = TransportUtils.brokerDateToJmsDate(recvTime);
						}
						return timestamp+time_to_live;
					}
					else return 0L;
				}
				catch(TransportFieldNotFoundException)
				{
					return 0L;
				}
			}
			set
			{
				// Setting 0 removes the TTL so that the message does not expire.
				if(value==0L)
				{
					_envelope.removeTtl();
				}
				else
				{
					// value is milliseconds, TTL in the envelope is seconds
					double timeToLive = (value - Time.CurrentMillis())/1000d;
					// The TTL is rounded up to whole seconds with a floor of 1. For example, an
					// expiration 2,500 ms ahead gives 3, and one already past gives 1.
					int time_to_live = (int)Math.Ceiling(timeToLive);
					if(time_to_live<1) time_to_live = 1;
					
					_envelope.Ttl = time_to_live;
				}
			}
		}
		#endregion
		#region JMSTimestamp property
		public virtual long JMSTimestamp
		{
			get
			{
				long jmsDate;
				try
				{
					// A stored timestamp is returned as is. The fallbacks below apply only when it
					// is absent.
					jmsDate = _envelope.Timestamp;
				}
				catch(TransportFieldNotFoundException)
				{
					// If there is no timestamp in the event,
					// derive it from recvTime (broker time),
					// for non-JMS events.
					if(_isJmsEvent)
					{
						// JMS events without a timestamp read as 0 and do not use recvTime.
						jmsDate = 0; // If there is no timestamp for a JMS type event then the value should be 0.
					}
					else
					{
						try
						{
							long epochTime = _envelope.getLongField("recvTime");
							// Non-JMS events take the converted broker receive time, or 0 if
							// recvTime is missing as well.
							jmsDate = TransportUtils.brokerDateToJmsDate(epochTime);
						}
						catch(TransportFieldNotFoundException) {jmsDate = 0;}
					}
				}
				return jmsDate;
			}
			// Setting 0 removes the field, so a later read goes through the fallbacks above.
			set{if(value==0L) _envelope.removeTimestamp(); else _envelope.Timestamp=value;}
		}
		#endregion
		#region JMSMessageID property
		public virtual System.String JMSMessageID
		{
			get{return _envelope.MessageId;}
			// Setting null removes the envelope field instead of storing null. The ReplyTo,
			// ReplyToDestination, JMSCorrelationID and JMSType setters follow the same rule.
			set
			{
				if(value!=null)
					_envelope.MessageId = value;
				else
					_envelope.removeMessageId();
			}
		}
		#endregion
		#region JMSDestination property
		public virtual System.String JMSDestination
		{
			get{return _envelope.Destination;}
			// Reads and writes the same envelope field as TopicName, but without TopicName's
			// fallback on read.
			set{_envelope.Destination=value;}
		}
		#endregion

		#region ReplyTo property
		public virtual System.String ReplyTo
		{
			get{return _envelope.ReplyTo;}
			set
			{
				if(value!=null)
					_envelope.ReplyTo=value;
				else
					_envelope.removeReplyTo();
			}
		}
		#endregion
		#region ReplyToDestination property
		public virtual System.String ReplyToDestination
		{
			get{return _envelope.ReplyToDestination;}
			set
			{
				if(value!=null)
					_envelope.ReplyToDestination=value;
				else
					_envelope.removeReplyToDestination();
			}
		}
		#endregion
		#region JMSCorrelationID property
		public virtual System.String JMSCorrelationID
		{
			get{return _envelope.CorrelationId;}
			set
			{
				if(value!=null)
					_envelope.CorrelationId=value;
				else
					_envelope.removeCorrelationId();
			}
		}
		#endregion
		#region JMSType property
		public virtual System.String JMSType
		{
			get{return _envelope.JmsType;}
			set
			{
				if(value!=null)
					_envelope.JmsType=value;
				else
					_envelope.removeJmsType();
			}
		}
		#endregion

		#region Text property
		/// <summary>
		/// Reads the single text field when present. Otherwise it reads the struct's first field,
		/// or returns null when the struct is empty. Either way the field is cast to
		/// TransportBasicField.
		/// </summary>
		public virtual System.String Text
		{
			get
			{
				if(_bodyField!=null) 
					return ((TransportBasicField)_bodyField).getStringValue();
				else
				{
					TransportField bodyField = _bodyStruct.FirstField;
					if(bodyField == null) return null;
					return ((TransportBasicField)bodyField).getStringValue();
				}
			}
			set
			{
				if(_bodyField!=null) 
					((TransportBasicField)_bodyField).setStringValue(value);
				else
				{
					TransportField bodyField = _bodyStruct.FirstField;
					// Overwrites the struct's first field by its existing name, or creates a
					// "text" field when the struct is empty.
					String bodyFieldName = (bodyField == null ? TEXT_BODY_FIELD_NAME : bodyField.Name);
					_bodyStruct.setStringField(bodyFieldName, value);
				}
			}
		}
		#endregion
		#region BytesBody property
		/// <summary>
		/// Reads the body as a byte sequence. ObjectBody reads the same storage; the two differ
		/// only in the field name used when the setter creates a field.
		/// </summary>
		public virtual byte[] BytesBody
		{
			get
			{
				if(_bodyField!=null) 
					return ((TransportSequenceField)_bodyField).getByteArrayValue();
				else
				{
					TransportSequenceField bodyField = (TransportSequenceField)_bodyStruct.FirstField;
					if(bodyField == null) return null;
					return bodyField.getByteArrayValue();
				}
			}
			set
			{
				if(_bodyField!=null) 
					((TransportSequenceField)_bodyField).setByteArrayValue(value);
				else
				{
					TransportField bodyField = _bodyStruct.FirstField;
					// Reuses the name of the first field when there is one, so an existing
					// object-named field keeps its name.
					String bodyFieldName = (bodyField == null ? BYTES_BODY_FIELD_NAME : bodyField.Name);
					_bodyStruct.setByteArrayField(bodyFieldName, value);
				}
			}
		}
		#endregion
		#region ObjectBody property
		/// <summary>
		/// Same storage as BytesBody. The default name "object" keeps TransportMessageType
		/// reporting an object message for a one-field struct.
		/// </summary>
		public virtual byte[] ObjectBody
		{
			get
			{
				if(_bodyField!=null) 
					return ((TransportSequenceField)_bodyField).getByteArrayValue();
				else
				{
					TransportSequenceField bodyField = (TransportSequenceField)_bodyStruct.FirstField;
					if(bodyField == null) return null;
					return bodyField.getByteArrayValue();
				}
			}
			set
			{
				if(_bodyField!=null) 
					((TransportSequenceField)_bodyField).setByteArrayValue(value);
				else
				{
					TransportField bodyField = _bodyStruct.FirstField;
					String bodyFieldName = (bodyField == null ? OBJECT_BODY_FIELD_NAME : bodyField.Name);
					_bodyStruct.setByteArrayField(bodyFieldName, value);
				}
			}
		}
		#endregion
			#region NumberOfFields property
		public virtual int NumberOfFields
		{
			// Dereferences _bodyStruct, so this assumes a struct body rather than a single body
			// field.
			get{return _bodyStruct.NumberOfFields;}
		}
		#endregion
		#region FieldNames property
		public virtual System.Collections.ArrayList FieldNames
		{
			get{return _bodyStruct.FieldNames;}
		}
		#endregion

		#region CompressionLevel property
		/// <summary>
		/// Read by CompressedTransportData when it configures the compressor.
		/// </summary>
		public virtual int CompressionLevel
		{
			get{return compressionLevel;}
			set{compressionLevel = value;}
		}
		#endregion
		#region CompressionRatio property
		/// <summary>
		/// There is no setter; the value is set only by compressing or uncompressing.
		/// </summary>
		public virtual int CompressionRatio
		{
			get{return compressionRatio;}
		}
		#endregion

		#region Constructors (2)
		/// <summary>
		/// Builds an empty message of the given type and records the type in the header so that it
		/// is marshalled. Bytes, object and text get one body field; every other code, including
		/// stream, map and file, gets a struct body.
		/// </summary>
		public TransportMessage(int transportMessageType)
		{
			_transportType = transportMessageType;
			_eventHeader = new TransportHeader();
			_eventHeader.JmsMsgType = transportMessageType;
			_isJmsEvent = true;
			_properties = new TransportStructField(PROPERTIES_NAME);
			_envelope = new TransportEnvelope();
			if(transportMessageType == TRANSPORT_TYPE_BYTES_MESSAGE)
			{
				_bodyField = new TransportSequenceField(BYTES_BODY_FIELD_NAME);
				_bodyStruct = null;
			}
			else if(transportMessageType == TRANSPORT_TYPE_OBJECT_MESSAGE)
			{
				_bodyField = new TransportSequenceField(OBJECT_BODY_FIELD_NAME);
				_bodyStruct = null;
			}
			else if(transportMessageType == TRANSPORT_TYPE_TEXT_MESSAGE)
			{
				_bodyField = new TransportBasicField(TEXT_BODY_FIELD_NAME);
				_bodyStruct = null;
			}
			else
			{
				_bodyStruct = new TransportVirtualStructField();
				_bodyField = null;
			}
		}

		/// <summary>
		/// Parses the data span starting at dataOffset. The header comes first, then the body and
		/// properties laid out according to the header's type code, then the envelope at the
		/// header's EventLength. dataLength covers the envelope too.
		/// </summary>
		public TransportMessage(byte[] data, int dataOffset, int dataLength) 
		{
			int offset;
			byte[] byte_body = null;
			bool byte_body_is_optional = false;

			// Unmarshal event header
			this._eventHeader = new TransportHeader(data, dataOffset);
			// The header's own length decides where the first field begins.
			offset = this._eventHeader.HeaderLength + dataOffset;

			// Determine type of event based on event header transport type
			this._transportType = _eventHeader.JmsMsgType;
			// A header type of -1 marks a non-JMS event, which changes how JMSTimestamp falls
			// back.
			_isJmsEvent = !(_transportType == -1);

			// Get number of fields of the event byte body
			int numberOfFields = _eventHeader.NumberOfFields;

			// Depending on type unmarshal body and properties
			switch(_transportType) 
			{
				case TRANSPORT_TYPE_BYTES_MESSAGE:
				case TRANSPORT_TYPE_TEXT_MESSAGE:
				case TRANSPORT_TYPE_OBJECT_MESSAGE:
					// The single body field comes first. A second field, if counted, is the
					// properties struct, matching the order TransportData writes.
					if(numberOfFields > 0) 
					{
						this._bodyStruct = null;
						this._bodyField = TransportField.unmarshal(data, offset);
						offset = offset + this._bodyField.Length;
						if(numberOfFields > 1) 
						{
							this._properties = (TransportStructField)TransportField.unmarshal(data, offset);
							offset = offset + this._properties.Length;
						}
					}
					break;
				// A plain message has no body, so any field present is taken to be the properties
				// struct.
				case TRANSPORT_TYPE_MESSAGE:
					this._bodyStruct = new TransportVirtualStructField();
					this._bodyField = null;
					if(numberOfFields > 0) 
					{
						this._properties = (TransportStructField)TransportField.unmarshal(data, offset);
						offset = offset + this._properties.Length;
					}
					break;
		
				case TRANSPORT_TYPE_MAP_MESSAGE:
				default:
					// Unmarshal message
					this._bodyStruct = new TransportVirtualStructField();
					this._bodyField = null;
					// Classifies each field. A struct named "Properties" becomes the properties;
					// other structs and non-byte sequences set the raw-copy flag and are not
					// added; everything else joins the body struct.
					for(int i = 0; i < numberOfFields; i++) 
					{
						TransportField field = TransportField.unmarshal(data, offset);
						offset = offset + field.Length;
						String name = field.Name;
						short fieldType = field.Type;
						if(fieldType == STRUCT_FIELD_TYPE
						&& name.Equals(PROPERTIES_NAME)) 
						{
							// handle properties
							this._properties = (TransportStructField)field;
						} 
						else if(fieldType == STRUCT_FIELD_TYPE) 
						{
							// handle body struct
							byte_body_is_optional = true;
						} 
						else if(fieldType == SEQUENCE_FIELD_TYPE) 
						{
							// handle sequence type
							TransportSequenceField seqField = (TransportSequenceField)field;
							if(seqField.ElementType != BYTE_ELEMENT_TYPE) {
								byte_body_is_optional = true;
							} else {
								this._bodyStruct.addField(field);
							}
						} 
						else 
						{
							_bodyStruct.addField(field);
						}					
					}
					// Re-evaluates the type. This infers from the collected fields only when the
					// header carried -1; otherwise the header's code stands.
					this._transportType = this.TransportMessageType;
					break;
			}
		
			// make sure properties is defined
			if(_properties == null) 
			{
				// Later property calls dereference _properties without checking, so it must never
				// be left null.
				_properties = new TransportStructField(PROPERTIES_NAME);
			}
		
			// could be wrapped inside struct
			if(byte_body_is_optional) 
			{
				// The whole input span, header included, is copied into one "bytes" field of a new
				// struct. This replaces every field gathered by the loop above.
				byte_body = new byte[dataLength];
				Array.Copy(data, dataOffset, byte_body, 0, dataLength);
				this._bodyStruct = new TransportVirtualStructField();
				this._bodyStruct.setByteArrayField(BYTES_BODY_FIELD_NAME, byte_body);
			}
		
			// Unmarshal Control fields in the envelope
			this._envelope = new TransportEnvelope();
			// EventLength counts from dataOffset. For example, EventLength 100 with dataLength 120
			// puts the envelope at dataOffset+100. Without trailing bytes the envelope stays
			// empty.
			offset = this._eventHeader.EventLength;
			if(offset < dataLength) 
			{
				this._envelope.unmarshal(data, offset + dataOffset);
			}				
		}
		#endregion

		#region uncompress method
		/// <summary>
		/// Treats the bytes body as a compressed, fully marshalled message. It decompresses and
		/// parses it, then adopts its header, type, flag and body. This instance's own properties
		/// and envelope are kept.
		/// </summary>
		public virtual void uncompress()
		{
			int compressedLength = BytesBody.Length;
			CompressionManager compressor = new CompressionManager();
			byte[] uncompressed = compressor.Uncompress(BytesBody);
			int uncompressedLength = uncompressed.Length;
			
			// The ratio is the percentage saved relative to the uncompressed size. For example, 40
			// compressed bytes and 100 uncompressed bytes give 60.
			compressionRatio = ((uncompressedLength - compressedLength) * 100) / uncompressedLength;

			TransportMessage msg = new TransportMessage(uncompressed, 0, uncompressed.Length);
			
			// Copy fields from uncompressed_msg to this_msg
			this._eventHeader = msg._eventHeader;
			this._transportType = msg._transportType;
			this._isJmsEvent = msg._isJmsEvent;
			this._bodyStruct = msg._bodyStruct;
			this._bodyField = msg._bodyField;
		}	
		#endregion

		#region clone
		/// <summary>
		/// Any exception during cloning makes this return null instead of propagating.
		/// </summary>
		public virtual object Clone()
		{
			try
			{
				TransportMessage clonedMessage = (TransportMessage)this.MemberwiseClone();
				clonedMessage._transportType = this._transportType;
				clonedMessage._eventHeader = (TransportHeader)this._eventHeader.Clone();
				clonedMessage._properties = (TransportStructField)this._properties.Clone();
				clonedMessage._envelope = (TransportEnvelope)this._envelope.Clone();
				if(this._bodyField != null)
				{
					// The concrete body field type is preserved, so the Text or BytesBody casts
					// still work on the copy.
					if(this._bodyField is TransportBasicField) clonedMessage._bodyField = (TransportBasicField)this._bodyField.Clone();
					else clonedMessage._bodyField = (TransportSequenceField)this._bodyField.Clone();
					clonedMessage._bodyStruct = null;
				}
				else 
				{
					clonedMessage._bodyStruct = (TransportVirtualStructField)this._bodyStruct.Clone();
					clonedMessage._bodyField = null;
				}
				return clonedMessage;
			}
			catch(Exception) {return null;}
		}

		#endregion

		#region CompressedTransportData property
		/// <summary>
		/// Compresses the complete marshalled message into one "bytes" sequence field. It then
		/// writes a new frame of header, compressed body, properties and envelope. The properties
		/// and envelope therefore appear both inside the compressed payload and outside it. The
		/// header keeps the compressed length and count afterwards.
		/// </summary>
		public virtual byte[] CompressedTransportData
		{
			get
			{
				TransportSequenceField compressedBody = new TransportSequenceField(BYTES_BODY_FIELD_NAME);
				CompressionManager compressor = new CompressionManager();
				compressor.CompressionLevel = this.CompressionLevel;

				// Each read of TransportData re-marshals the message and resets the header length
				// and count, before they are overwritten below.
				int uncompressedLength = this.TransportData.Length;				
				byte[] compressed = compressor.Compress(this.TransportData);
				int compressedLength = compressed.Length;

				compressionRatio = ((uncompressedLength - compressedLength) * 100) / uncompressedLength;

				compressedBody.setByteArrayValue(compressed);

				// Calculate event length
				int length = 0;

				// Add header length
				length += this._eventHeader.HeaderLength;

				// Add Properties length
				length += (this._properties.NumberOfFields > 0 ? this._properties.Length : 0);
				
				// Add Compressed Body length
				length += compressedBody.Length;
				
				// Calculate number of fields
				short numberOfFields = 1;
				// One field for the compressed body, plus one when there are properties to write.
				numberOfFields += (short)(this._properties.NumberOfFields > 0 ? 1 : 0);
			
				// Update event header length and number of fields
				_eventHeader.EventLength = length;
				_eventHeader.NumberOfFields = numberOfFields;
			
				// Allocate buffer for marshalling
				byte[] data = new byte[length+_envelope.Length];

				// Marshal event header
				int dataOffset = 0;
				// The header is written as a bytes message so a receiver parses the compressed
				// body as a single byte field. The original code is restored at once, so this
				// message keeps its own type.
				int savedTransportMsgType = this._eventHeader.JmsMsgType;
				this._eventHeader.JmsMsgType = TRANSPORT_TYPE_BYTES_MESSAGE;
				dataOffset = this._eventHeader.marshal(data,dataOffset);
				this._eventHeader.JmsMsgType = savedTransportMsgType;

				// Marshal compressed body
				dataOffset = compressedBody.marshal(data, dataOffset);

				// Marshal properties
				if(this._properties.NumberOfFields>0)
					dataOffset = this._properties.marshal(data, dataOffset);
			
				// Marshal Control fields in the envelope
				this._envelope.marshal(data, dataOffset);	

				return data;
			}
		}
		#endregion

		#region clearProperties method
		/// <summary>
		/// Replaces the struct instead of emptying it, so earlier references to the old struct are
		/// not changed.
		/// </summary>
		public virtual void clearProperties()
		{
			this._properties = new TransportStructField(PROPERTIES_NAME);
		}
		#endregion
		#region propertyExists method
		public virtual bool propertyExists(String propertyName)
		{
			// A property exists when lookupField finds it. Only the properties struct is searched;
			// envelope-prefixed names are not recognized here.
			return !(this._properties.lookupField(propertyName) == null);
		}
		#endregion

		#region clearBody method
		/// <summary>
		/// Resets the body according to the stored type. The single-field types get a fresh empty
		/// field; every other type gets a new empty struct.
		/// </summary>
		public virtual void clearBody()
		{
			if (_transportType == TRANSPORT_TYPE_BYTES_MESSAGE)
			{
				this._bodyField = new TransportSequenceField(BYTES_BODY_FIELD_NAME);
			}
			else if (_transportType == TRANSPORT_TYPE_OBJECT_MESSAGE)
			{
				this._bodyField = new TransportSequenceField(OBJECT_BODY_FIELD_NAME);
			}
			else if (_transportType == TRANSPORT_TYPE_TEXT_MESSAGE)
			{
				this._bodyField = new TransportBasicField(TEXT_BODY_FIELD_NAME);
			}
			else
			{
				this._bodyStruct = new TransportVirtualStructField();
			}
		}
		#endregion

		#region getProperty method
		/// <summary>
		/// Envelope-prefixed names read the envelope field with the prefix stripped, and return
		/// null if it is missing. All other names go to the properties struct.
		/// </summary>
		public virtual object getProperty(String name)
		{
			if(isEnvelopeField(name))
			{
				try
				{
					return this._envelope.getField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN));
				}
				catch(TransportFieldNotFoundException) {return null;}
			}
			else
			{
				return this._properties.getField(name);
			}
		}
		#endregion

		#region setNullProperty method
		/// <summary>
		/// Routes the same way as getProperty, but removes the field instead of reading it.
		/// </summary>
		public virtual void setNullProperty(String name)
		{
			if(isEnvelopeField(name))
			{
				this._envelope.removeField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN));
			}
			else
			{
				this._properties.removeField(name);
			}
		}
		#endregion
		#region setStringProperty method
		public virtual void setStringProperty(String name, String value_Renamed)
		{
			// A null value removes the property rather than storing a null.
			if(value_Renamed == null) setNullProperty(name);
			else if(isEnvelopeField(name)) this._envelope.setStringField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setStringField(name, value_Renamed);
		}
		#endregion
		#region setByteArrayProperty method
		public virtual void setByteArrayProperty(String name, byte[] value_Renamed)
		{
			if(value_Renamed == null) setNullProperty(name);
			else if(isEnvelopeField(name)) this._envelope.setByteArrayField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setByteArrayField(name, value_Renamed);
		}
		#endregion
		#region setBooleanProperty method
		public virtual void setBooleanProperty(String name, bool value_Renamed)
		{
			// Value types cannot be null, so these setters have no removal branch and only route
			// by prefix.
			if(isEnvelopeField(name)) this._envelope.setBooleanField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setBooleanField(name, value_Renamed);
		}
		#endregion
		#region setByteProperty method
		public virtual void setByteProperty(String name, byte value_Renamed)
		{
			if(isEnvelopeField(name)) this._envelope.setByteField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setByteField(name, value_Renamed);
		}
		#endregion
		#region setShortProperty method
		public virtual void setShortProperty(String name, short value_Renamed)
		{
			if(isEnvelopeField(name)) this._envelope.setShortField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setShortField(name, value_Renamed);
		}
		#endregion
		#region setIntProperty method
		public virtual void setIntProperty(String name, int value_Renamed)
		{
			if(isEnvelopeField(name)) this._envelope.setIntField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setIntField(name, value_Renamed);
		}
		#endregion
		#region setLongProperty method
		public virtual void setLongProperty(String name, long value_Renamed)
		{
			if(isEnvelopeField(name)) this._envelope.setLongField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setLongField(name, value_Renamed);
		}
		#endregion
		#region setFloatProperty method
		public virtual void setFloatProperty(String name, float value_Renamed)
		{
			if(isEnvelopeField(name)) this._envelope.setFloatField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setFloatField(name, value_Renamed);
		}
		#endregion
		#region setDoubleProperty method
		public virtual void setDoubleProperty(String name, double value_Renamed)
		{
			if(isEnvelopeField(name)) this._envelope.setDoubleField(name.Substring(WM_JMS_PROPERTY_PREFIX_LEN), value_Renamed);
			else this._properties.setDoubleField(name, value_Renamed);
		}
		#endregion

		#region isEnvelopeField private method
		/// <summary>
		/// Only the leading prefix is tested. The rest of the name is passed to the envelope
		/// unchanged.
		/// </summary>
		private bool isEnvelopeField(String name)
		{
			return name.StartsWith(WM_JMS_PROPERTY_PREFIX);
		}
		#endregion
		#region fieldExists method
		public virtual bool fieldExists(String name)
		{
			// Searches only the body struct, so it assumes a struct body.
			return !(this._bodyStruct.lookupField(name) == null);
		}
		#endregion

		#region getField method
		public virtual object getField(String name)
		{
			return this._bodyStruct.getField(name);
		}

		public virtual object getField(int index)
		{
			return this._bodyStruct.getField(index);
		}
		#endregion

		#region getStreamFieldName private method
		/// <summary>
		/// An index within the current count reuses that field's name, so the set overwrites that
		/// field. A larger index makes a new name. For example, with 2 fields, index 1 gives the
		/// second field's name and index 5 gives "_sf_5".
		/// </summary>
		private String getStreamFieldName(int index)
		{
			String fieldName;
			if(index < _bodyStruct.NumberOfFields)
			{
				TransportField field = this._bodyStruct.lookupField(index);
				fieldName = field.Name;
			}
			else
			{
				fieldName = STREAM_MESSAGE_FIELD_PREFIX+index;
			}
			return fieldName;
		}
		#endregion
		#region setBooleanField methods (2)
		public virtual void setBooleanField(String name, bool value_Renamed)
		{
			this._bodyStruct.setBooleanField(name, value_Renamed);
		}

		public virtual void setBooleanField(int index, bool value_Renamed)
		{
			// Index overloads resolve a name through getStreamFieldName and then behave like the
			// named setter.
			this._bodyStruct.setBooleanField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setByteField methods (2)
		public virtual void setByteField(String name, byte value_Renamed)
		{
			this._bodyStruct.setByteField(name, value_Renamed);
		}

		public virtual void setByteField(int index, byte value_Renamed)
		{
			this._bodyStruct.setByteField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setShortField methods (2)
		public virtual void setShortField(String name, short value_Renamed)
		{
			this._bodyStruct.setShortField(name, value_Renamed);
		}

		public virtual void setShortField(int index, short value_Renamed)
		{
			this._bodyStruct.setShortField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setIntField methods (2)
		public virtual void setIntField(String name, int value_Renamed)
		{
			this._bodyStruct.setIntField(name, value_Renamed);
		}

		public virtual void setIntField(int index, int value_Renamed)
		{
			this._bodyStruct.setIntField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setLongField methods (2)
		public virtual void setLongField(String name, long value_Renamed)
		{
			this._bodyStruct.setLongField(name, value_Renamed);
		}

		public virtual void setLongField(int index, long value_Renamed)
		{
			this._bodyStruct.setLongField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setFloatField methods (2)
		public virtual void setFloatField(String name, float value_Renamed)
		{
			this._bodyStruct.setFloatField(name, value_Renamed);
		}

		public virtual void setFloatField(int index, float value_Renamed)
		{
			this._bodyStruct.setFloatField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setDoubleField methods (2)
		public virtual void setDoubleField(String name, double value_Renamed)
		{
			this._bodyStruct.setDoubleField(name, value_Renamed);
		}

		public virtual void setDoubleField(int index, double value_Renamed)
		{
			this._bodyStruct.setDoubleField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setCharField methods (2)
		public virtual void setCharField(String name, char value_Renamed)
		{
			this._bodyStruct.setCharField(name, value_Renamed);
		}

		public virtual void setCharField(int index, char value_Renamed)
		{
			this._bodyStruct.setCharField(getStreamFieldName(index), value_Renamed);
		}
		#endregion
		#region setStringField methods (2)
		public virtual void setStringField(String name, String value_Renamed)
		{
			// A null value records the name through NullField rather than removing the field.
			if(value_Renamed != null)
			{
				this._bodyStruct.setStringField(name, value_Renamed);
			}
			else
			{
				this._bodyStruct.NullField = name;
			}
		}
		public virtual void setStringField(int index, System.String value_Renamed)
		{
			if(value_Renamed != null)
			{
				this._bodyStruct.setStringField(getStreamFieldName(index), value_Renamed);
			}
			else
			{
				this._bodyStruct.NullField = getStreamFieldName(index);
			}
		}
		#endregion
		#region setByteArrayField methods (2)
		public virtual void setByteArrayField(String name, byte[] value_Renamed)
		{
			// A null array is recorded through NullField, as in setStringField.
			if(value_Renamed != null)
			{
				this._bodyStruct.setByteArrayField(name, value_Renamed);
			}
			else
			{
				this._bodyStruct.NullField = name;
			}
		}

		public virtual void setByteArrayField(int index, byte[] value_Renamed)
		{
			if(value_Renamed != null)
			{
				// The name is resolved once per branch through getStreamFieldName, and a null
				// value goes to NullField.
				this._bodyStruct.setByteArrayField(getStreamFieldName(index), value_Renamed);
			}
			else
			{
				this._bodyStruct.NullField = getStreamFieldName(index);
			}
		}
		#endregion
	}
}
