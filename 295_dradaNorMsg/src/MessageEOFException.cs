/*
 * Signals that a message ended before a read finished, as a MsgException; all constructors are
 * internal and pass straight through to MsgException.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// An unexpected end of message has been reached
	/// </summary>
	[Serializable]
	public class MessageEOFException : MsgException
	{
		internal MessageEOFException() : base()
		{
		}

		internal MessageEOFException(string resourceID) : base(resourceID)
		{
		}

		internal MessageEOFException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal MessageEOFException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal MessageEOFException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
