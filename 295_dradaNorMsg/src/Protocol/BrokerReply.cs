using System;

namespace dradaNor.Msg.Protocol
{
	/// <summary>
	/// The broker's answer to a receive request (RequestID): its parameters, read in turn, as
	/// Message.Deserialize reads a delivered message from them.
	/// </summary>
	internal class BrokerReply
	{
		private readonly object[] parameters;
		private int next;

		public BrokerReply(int requestID, params object[] parameters)
		{
			RequestID = requestID;
			this.parameters = parameters;
		}

		public int RequestID { get; private set; }

		public int ParameterCount
		{
			get { return parameters.Length; }
		}

		public int ReadInt()
		{
			return Convert.ToInt32(parameters[next++]);
		}

		public long ReadLong()
		{
			return Convert.ToInt64(parameters[next++]);
		}

		public byte[] ReadBytes(int length)
		{
			byte[] value = (byte[])parameters[next++];
			if (value.Length != length)
			{
				throw new MsgException("MsgException.InvalidMessage");
			}
			return value;
		}
	}
}
