using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// A Text message is used to send a message containing a collection of characters.
	/// </summary>
	public interface ITextMessage : IMessage
	{
		/// <summary>
		/// Gets or sets the string content of this message
		/// </summary>
		String Text{ get; set;}
	}
}
