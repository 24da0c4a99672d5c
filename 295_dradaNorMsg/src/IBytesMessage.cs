using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// A message whose body is a stream of uninterpreted bytes.
	/// </summary>
	public interface IBytesMessage : IMessage
	{
		bool ReadBoolean();
		byte ReadByte();
		int ReadBytes(byte[] array);
		int ReadBytes(byte[] array, int length);
		char ReadChar();
		double ReadDouble();
		float ReadFloat();
		int ReadInt();
		long ReadLong();
		short ReadShort();
		int ReadUnsignedByte();
		int ReadUnsignedShort();
		string ReadUTF();

		/// <summary>Puts the body in read-only mode and moves to its start.</summary>
		void Reset();

		void WriteBoolean(bool value);
		void WriteByte(byte value);
		void WriteBytes(byte[] value);
		void WriteBytes(byte[] value, int offset, int length);
		void WriteChar(char value);
		void WriteDouble(double value);
		void WriteFloat(float value);
		void WriteInt(int value);
		void WriteLong(long value);
		void WriteObject(object value);
		void WriteShort(short value);
		void WriteUTF(string value);

		/// <summary>Gets the number of bytes of the body.</summary>
		long BodyLength { get; }
	}
}
