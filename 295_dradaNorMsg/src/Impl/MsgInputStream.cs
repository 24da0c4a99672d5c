/*
 * Reads as one stream the byte bodies of the messages a consumer receives. It holds one message's
 * body at a time in packet and hands it out across Read calls. A message flagged as the end, or a
 * receive that returns no message, stops the stream.
 */
using System;
using System.IO;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A read-only stream of what MsgOutputStream sent: the bytes of the consumer's messages in turn,
	/// up to the message that carries JMS_WM_END_OF_STREAM = true.
	/// </summary>
	internal class MsgInputStream : Stream
	{
		private readonly MessageConsumer consumer;
		private byte[] packet = new byte[0];
		private int position;
		private long read;
		private bool ended;

		public MsgInputStream(MessageConsumer consumer)
		{
			this.consumer = consumer;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// The loop skips messages with empty bodies and messages of other kinds, whose packet
			// has length zero. Once the stream has ended, an exhausted packet gives 0 without
			// receiving again.
			while (position == packet.Length)
			{
				if (ended)
				{
					return 0;
				}
				IMessage message = consumer.Receive();
				if (message == null)
				{
					ended = true;
					return 0;
				}
				ended = message.PropertyExists("JMS_WM_END_OF_STREAM") && message.GetBooleanProperty("JMS_WM_END_OF_STREAM");
				IBytesMessage bytes = message as IBytesMessage;
				packet = new byte[bytes != null ? bytes.BodyLength : 0];
				if (packet.Length > 0)
				{
					bytes.ReadBytes(packet);
				}
				position = 0;
			}
			// A call returns no more than is left of the current message, so it may return fewer
			// than count bytes before the stream ends.
			int n = Math.Min(count, packet.Length - position);
			Array.Copy(packet, position, buffer, offset, n);
			position += n;
			read += n;
			return n;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { return read; } set { throw new NotSupportedException(); } }
		public override void Flush() { }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	}
}
