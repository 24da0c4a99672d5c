/*
 * Reads and writes the fixed header that comes before an event's fields. The byte constructor
 * parses a received header and checks that the name fits in the buffer. A sender sets the
 * properties instead, then calls marshal, which returns the offset where the fields go.
 * HeaderLength gives that size on either path, and Clone gives the copy its own name bytes.
 */
using System;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// The header of a message's event: the event's length (int, header included, at 0), its number of
	/// fields (short, at 4), the JMS message type (short, at 6; -1 for an event no JMS producer sent),
	/// the length of the event type's name (short, at 8), then the name, padded to 4 bytes.
	/// </summary>
	internal class TransportHeader : ICloneable
	{
		private const int FIXED_SIZE = 12;

		private int eventLength;
		private short numberOfFields;
		/// <summary>
		/// A header made without bytes is marked as an event that no JMS producer sent.
		/// </summary>
		private int jmsMsgType = -1;
		private byte[] eventTypeName = new byte[0];

		public TransportHeader()
		{
		}

		public TransportHeader(byte[] data, int offset)
		{
			if (data.Length - offset < FIXED_SIZE)
			{
				throw new TransportException();
			}
			eventLength = TransportUtils.unmarshalInt(data, offset);
			numberOfFields = TransportUtils.unmarshalShort(data, offset + 4);
			jmsMsgType = TransportUtils.unmarshalShort(data, offset + 6);
			short nameLength = TransportUtils.unmarshalShort(data, offset + 8);
			// A name length with its sign bit set reads as negative and is refused, as is one
			// longer than the bytes after the fixed part, which keeps the copy below in bounds.
			if (nameLength < 0 || nameLength > data.Length - offset - FIXED_SIZE)
			{
				throw new TransportException();
			}
			eventTypeName = new byte[nameLength];
			Array.Copy(data, offset + FIXED_SIZE, eventTypeName, 0, nameLength);
		}

		public int HeaderLength
		{
			get { return TransportUtils.round4(FIXED_SIZE + eventTypeName.Length); }
		}

		public int EventLength
		{
			get { return eventLength; }
			set { eventLength = value; }
		}

		public short NumberOfFields
		{
			get { return numberOfFields; }
			set { numberOfFields = value; }
		}

		public int JmsMsgType
		{
			get { return jmsMsgType; }
			set { jmsMsgType = value; }
		}

		public string EventTypeName
		{
			// An empty name reads back as null, and the setter stores null as an empty name.
			get { return eventTypeName.Length == 0 ? null : TransportUtils.unmarshalString16FromA(eventTypeName, 0, eventTypeName.Length); }
			set
			{
				string name = value ?? "";
				byte[] buffer = new byte[name.Length * 6];
				int length = TransportUtils.marshalString16AsA(buffer, 0, name);
				eventTypeName = new byte[length];
				Array.Copy(buffer, 0, eventTypeName, 0, length);
			}
		}

		public int marshal(byte[] data, int offset)
		{
			int start = offset;
			offset = TransportUtils.marshalInt(data, offset, eventLength);
			offset = TransportUtils.marshalShort(data, offset, numberOfFields);
			offset = TransportUtils.marshalShort(data, offset, (short)jmsMsgType);
			offset = TransportUtils.marshalShort(data, offset, (short)eventTypeName.Length);
			// Bytes 10 and 11 are written as zero, so the name starts at 12, where the byte
			// constructor reads it.
			offset = TransportUtils.marshalShort(data, offset, 0);
			Array.Copy(eventTypeName, 0, data, offset, eventTypeName.Length);
			offset += eventTypeName.Length;
			// Zeros pad the name out to HeaderLength; for example, a 5-byte name gives 12 + 5 =
			// 17, which round4 brings to the 4-byte boundary.
			while (offset < start + HeaderLength)
			{
				data[offset++] = 0;
			}
			return offset;
		}

		public object Clone()
		{
			TransportHeader header = (TransportHeader)MemberwiseClone();
			header.eventTypeName = (byte[])eventTypeName.Clone();
			return header;
		}
	}
}
