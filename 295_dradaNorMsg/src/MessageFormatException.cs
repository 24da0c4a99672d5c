/*
 * Signals a message value of the wrong format, as a MsgException built only inside this assembly.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Signals the message is not of the expected format
	/// </summary>
	[Serializable]
	public class MessageFormatException : MsgException
	{
		internal MessageFormatException() : base()
		{
		}

		internal MessageFormatException(string resourceID) : base(resourceID)
		{
		}

		internal MessageFormatException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		/// <summary>
		/// Because of params, arguments can be listed inline; ("id") alone binds to the one-string
		/// constructor, and ("id", someException) binds to the cause constructor, not here.
		/// </summary>
		internal MessageFormatException(string resourceID, params object[] args) : base(resourceID, args)
		{
		}

		internal MessageFormatException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
