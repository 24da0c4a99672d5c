using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// A message whose body is a stream of primitive values, read in the order written.
	/// </summary>
	public interface IStreamMessage : IMessage
	{
		bool ReadBoolean();
		byte ReadByte();
		int ReadBytes(byte[] array);
		char ReadChar();
		double ReadDouble();
		float ReadFloat();
		int ReadInt();
		long ReadLong();
		object ReadObject();
		short ReadShort();
		String ReadString();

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
		void WriteString(string value);
	}
}
