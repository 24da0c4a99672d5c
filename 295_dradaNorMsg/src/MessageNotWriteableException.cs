using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Thrown on an attempt to write to a message that cannot be written to.
	/// </summary>
	[Serializable]
	public class MessageNotWriteableException : MsgException
	{
		/// <summary>
		/// Only code inside this assembly can construct this; each overload passes its resource
		/// key, arguments and cause straight to MsgException.
		/// </summary>
		internal MessageNotWriteableException() : base()
		{
		}

		internal MessageNotWriteableException(string resourceID) : base(resourceID)
		{
		}

		internal MessageNotWriteableException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal MessageNotWriteableException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal MessageNotWriteableException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
