using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// An Object message is used to send a message containing a serialized object.
	/// This message type is currently not fully supported by dradaNor client Broker.
	/// </summary>
	public interface IObjectMessage : IMessage
	{
		/// <summary>
		/// Gets or sets an Object containing the message's payload
		/// </summary>
		object Object{ get; set;}
	}
}
