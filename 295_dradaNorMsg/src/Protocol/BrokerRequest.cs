using System.IO;

namespace dradaNor.Msg.Protocol
{
	/// <summary>The parameters that a message writes of itself for the broker: integers (big-endian) and bytes.</summary>
	internal class BrokerRequest
	{
		private readonly MemoryStream data = new MemoryStream();

		public void WriteInt(int value)
		{
			data.WriteByte((byte)(value >> 24));
			data.WriteByte((byte)(value >> 16));
			data.WriteByte((byte)(value >> 8));
			data.WriteByte((byte)value);
		}

		public void Write(byte[] value)
		{
			data.Write(value, 0, value.Length);
		}

		public byte[] ToArray()
		{
			return data.ToArray();
		}
	}
}
