using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Thrown on an attempt to read from a message that cannot be read from.
	/// </summary>
	[Serializable]
	public class MessageNotReadableException : MsgException
	{
		/// <summary>
		/// Internal constructors mean applications can catch this but never create it; each
		/// overload forwards its parameters to MsgException.
		/// </summary>
		internal MessageNotReadableException() : base()
		{
		}

		internal MessageNotReadableException(string resourceID) : base(resourceID)
		{
		}

		internal MessageNotReadableException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal MessageNotReadableException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal MessageNotReadableException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
