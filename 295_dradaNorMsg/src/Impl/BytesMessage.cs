using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Permissions;

using dradaNor.Msg.Protocol;
using dradaNor.Msg.Transport;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A BytesMessage is used to send a message containing a stream of uninterpreted bytes.
	/// It inherits Message and add a bytes message body. The receiver of the
	/// message will supply the interpretation of the bytes. The header is same as
	/// Message's.
	/// </summary>
	/// <seealso cref="Message" />
	/// <seealso cref="MapMessage" />
	[Serializable]
	internal class BytesMessage : Message, IBytesMessage
	{
		/// <summary>
		/// Construct an empty BytesMessage
		/// </summary>
		public BytesMessage()
		{
			transport = new TransportMessage(2);

			// The writer and reader share this one stream and so share its position. Writes go in
			// at the position, reads start from it, and Reset rewinds it to zero for reading.
			bytesStream = new MemoryStream();
			bytesWriter = new BinaryWriter(bytesStream);
			bytesReader = new BinaryReader(bytesStream);
		}

		/// <summary>
		/// Construct a BytesMessage from TransportMessage
		/// </summary>
		/// <param name="transport"></param>
		public BytesMessage(TransportMessage transport)
			: base()
		{
			this.transport = transport;
			byte[] bytesBody = this.transport.BytesBody;
			// A missing body gives an empty, growable stream. A stream built over a received array
			// reads from its start and cannot grow beyond that array's length.
			if( bytesBody == null )
				bytesStream = new MemoryStream();
			else
				bytesStream = new MemoryStream(bytesBody);
			bytesWriter = new BinaryWriter(bytesStream);
			bytesReader = new BinaryReader(bytesStream);
		}

		protected internal override void Serialize(BrokerRequest request)
		{
			// ToArray copies the whole stream whatever its position, so the body sent is
			// everything written. The same refresh comes before each of the three serialize paths,
			// so none of them sends a stale body.
			transport.BytesBody = bytesStream.ToArray();
			base.Serialize(request);
		}

		protected internal override void SerializeDataLength(BrokerRequest request)
		{
			transport.BytesBody = bytesStream.ToArray();
			base.SerializeDataLength(request);
		}

		protected internal override void SerializeData(BrokerRequest request)
		{
			transport.BytesBody = bytesStream.ToArray();
			base.SerializeData(request);
		}

		/// <summary>
		/// Method ClearBody
		/// </summary>
		public override void ClearBody()
		{
			base.ClearBody();
			// Replacing the stream discards the old body. The reader and writer are rebuilt so
			// that neither keeps pointing at the old stream.
			bytesStream = new MemoryStream();
			bytesWriter = new BinaryWriter(bytesStream);
			bytesReader = new BinaryReader(bytesStream);
		}

        /// <summary>
        /// Sets the SerializationInfo with information about object.
        /// </summary>
        /// <param name="info">SerializationInfo.<br/>The SerializationInfo to populate with data.</param>
        /// <param name="context">StreamingContext.<br/>The destination for this serialization.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			transport.BytesBody = bytesStream.ToArray();
			base.GetObjectData(info, context);
		}

        /// <summary>
        /// Initializes a new instance of the BytesMessage class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected BytesMessage(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			byte[] bytesBody = transport != null ? transport.BytesBody : null;
			if( bytesBody == null )
				bytesStream = new MemoryStream();
			else
				bytesStream = new MemoryStream(bytesBody);
			bytesWriter = new BinaryWriter(bytesStream);
			bytesReader = new BinaryReader(bytesStream);
		}

		/// <summary>
		/// Method ReadBoolean
		/// </summary>
		/// <returns>bool</returns>
		public bool ReadBoolean()
		{
			CheckReadBody();
			try {
				return bytesReader.ReadBoolean();
			}
			catch (EndOfStreamException e) {
				// EndOfStreamException derives from IOException, so this catch has to stay above
				// the IOException one. Otherwise running off the end would surface as a plain
				// MsgException.
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadByte
		/// </summary>
		/// <returns>byte</returns>
		public byte ReadByte()
		{
			CheckReadBody();
			try {
				return bytesReader.ReadByte();
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadBytes
		/// </summary>
		/// <param name="array"></param>
		/// <returns>int</returns>
		public int ReadBytes(byte[] array)
		{
			CheckReadBody();
			try {
				// Returns how many bytes were actually copied. This is fewer than the array length
				// near the end of the body and zero once the body is used up; no end-of-stream
				// exception is raised here.
				return bytesReader.Read(array, 0, array.Length);
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadBytes
		/// </summary>
		/// <param name="array"></param>
		/// <param name="length"></param>
		/// <returns>int</returns>
		public int ReadBytes(byte[] array, int length)
		{
			CheckReadBody();
			try {
				return bytesReader.Read(array, 0, length);
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadChar
		/// </summary>
		/// <returns>char</returns>
		public char ReadChar()
		{
			CheckReadBody();
			try {
				// Values are stored big-endian, so the two bytes are brought to host order before
				// the cast.
				return (char) IPAddress.NetworkToHostOrder(bytesReader.ReadInt16());
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadDouble
		/// </summary>
		/// <returns>double</returns>
		public double ReadDouble()
		{
			CheckReadBody();
			try {
				// Eight big-endian bytes are brought to host order and their bits reinterpreted as
				// a double, with no numeric conversion.
				return BitConverter.Int64BitsToDouble(IPAddress.NetworkToHostOrder(bytesReader.ReadInt64()));
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadFloat
		/// </summary>
		/// <returns>float</returns>
		public float ReadFloat()
		{
			CheckReadBody();
			try {
				// The four bytes are brought to host order and their bits reinterpreted as a float
				// through a byte round trip.
				return BitConverter.ToSingle(BitConverter.GetBytes(IPAddress.NetworkToHostOrder(bytesReader.ReadInt32())), 0);
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadInt
		/// </summary>
		/// <returns>int</returns>
		public int ReadInt()
		{
			CheckReadBody();
			try {
				return IPAddress.NetworkToHostOrder(bytesReader.ReadInt32());
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadLong
		/// </summary>
		/// <returns>long</returns>
		public long ReadLong()
		{
			CheckReadBody();
			try {
				return IPAddress.NetworkToHostOrder(bytesReader.ReadInt64());
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadShort
		/// </summary>
		/// <returns>short</returns>
		public short ReadShort()
		{
			CheckReadBody();
			try {
				return IPAddress.NetworkToHostOrder(bytesReader.ReadInt16());
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadUnsignedByte
		/// </summary>
		/// <returns>int</returns>
		public int ReadUnsignedByte()
		{
			CheckReadBody();
			try {
				return bytesReader.ReadByte();
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadUnsignedShort
		/// </summary>
		/// <returns>int</returns>
		public int ReadUnsignedShort()
		{
			CheckReadBody();
			try {
				return (ushort) IPAddress.NetworkToHostOrder(bytesReader.ReadInt16());
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method ReadUTF
		/// </summary>
		/// <returns>string</returns>
		public string ReadUTF()
		{
			CheckReadBody();
			try {
				// The string is prefixed with its length in bytes as an unsigned big-endian 16-bit
				// value.
				int length = (ushort) IPAddress.NetworkToHostOrder(bytesReader.ReadInt16());
				return System.Text.Encoding.UTF8.GetString(bytesReader.ReadBytes(length));
			}
			catch (EndOfStreamException e) {
				throw new MessageEOFException(e.Message, e);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method Reset
		/// </summary>
		public void Reset()
		{
			// Flush first so no buffered write is lost, then rewind the shared position so the
			// next read starts at the first value.
			SetReadOnly(true);
			bytesWriter.Flush();
			bytesReader.BaseStream.Position = 0;
		}

		/// <summary>
		/// Method WriteBoolean
		/// </summary>
		/// <param name="value"></param>
		public void WriteBoolean(bool value)
		{
			CheckWriteBody();
			try {
				// A bool takes one byte.
				bytesWriter.Write(value);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteByte
		/// </summary>
		/// <param name="value"></param>
		public void WriteByte(byte value)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(value);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteBytes
		/// </summary>
		/// <param name="value"></param>
		public void WriteBytes(byte[] value)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(value);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteBytes
		/// </summary>
		/// <param name="value"></param>
		/// <param name="offset"></param>
		/// <param name="length"></param>
		public void WriteBytes(byte[] value, int offset, int length)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(value, offset, length);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteChar
		/// </summary>
		/// <param name="value"></param>
		public void WriteChar(char value)
		{
			CheckWriteBody();
			try {
				// A char goes out as its two UTF-16 bytes in big-endian order, so 'A' becomes 00
				// 41.
				bytesWriter.Write(IPAddress.HostToNetworkOrder((short)value));
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteDouble
		/// </summary>
		/// <param name="value"></param>
		public void WriteDouble(double value)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(IPAddress.HostToNetworkOrder(BitConverter.DoubleToInt64Bits(value)));
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteFloat
		/// </summary>
		/// <param name="value"></param>
		public void WriteFloat(float value)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(IPAddress.HostToNetworkOrder(BitConverter.ToInt32(BitConverter.GetBytes(value), 0)));
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteInt
		/// </summary>
		/// <param name="value"></param>
		public void WriteInt(int value)
		{
			CheckWriteBody();
			try {
				// For example, 1 is written as 00 00 00 01.
				bytesWriter.Write(IPAddress.HostToNetworkOrder(value));
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteLong
		/// </summary>
		/// <param name="value"></param>
		public void WriteLong(long value)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(IPAddress.HostToNetworkOrder(value));
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteObject
		/// </summary>
		/// <param name="value"></param>
		public void WriteObject(object value)
		{
			CheckWriteBody();
			// Null is rejected before any type test, so it never reaches a typed writer.
			if (value == null)
				throw new ArgumentNullException("value");
			// The boxed type must match exactly. Types such as sbyte, ushort, uint and decimal
			// fall through to MessageFormatException.
			if (value is bool)
				WriteBoolean((bool)value);
			else if (value is char)
				WriteChar((char)value);
			else if (value is byte)
				WriteByte((byte)value);
			else if (value is short)
				WriteShort((short)value);
			else if (value is int)
				WriteInt((int)value);
			else if (value is long)
				WriteLong((long)value);
			else if (value is double)
				WriteDouble((double)value);
			else if (value is float)
				WriteFloat((float)value);
			else if (value is string)
				WriteUTF((string)value);
			else if (value is byte[])
				WriteBytes((byte[])value);
			else
				throw new MessageFormatException("MessageFormatException.InvalidObject", new object[] { value.GetType().FullName });
		}

		/// <summary>
		/// Method WriteShort
		/// </summary>
		/// <param name="value"></param>
		public void WriteShort(short value)
		{
			CheckWriteBody();
			try {
				bytesWriter.Write(IPAddress.HostToNetworkOrder(value));
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}

		/// <summary>
		/// Method WriteUTF
		/// </summary>
		/// <param name="value"></param>
		public void WriteUTF(string value)
		{
			CheckWriteBody();
			try {
				// The prefix counts UTF-8 bytes, not characters: "hé" takes three bytes and is
				// written as 00 03 68 C3 A9.
				byte[] b = System.Text.Encoding.UTF8.GetBytes(value);
				if (b.Length > 65535)
					throw new ArgumentOutOfRangeException("value");
				bytesWriter.Write(IPAddress.HostToNetworkOrder((short)b.Length));
				bytesWriter.Write(b);
			}
			catch (IOException e) {
				throw new MsgException(e.Message, e);
			}
		}


		/// <summary>
		/// Property BodyLength
		/// </summary>
		public long BodyLength
		{
			get {
				// Allowed only in read mode. It reports the full body size, not the bytes left to
				// read.
				CheckReadBody();
				return bytesStream.Length;
			}
		}

		/// <summary>
		/// Method ToString
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			return base.ToString();
		}

		MemoryStream bytesStream;
		BinaryReader bytesReader;
		BinaryWriter bytesWriter;
	}
}
