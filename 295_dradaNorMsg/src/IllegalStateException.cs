using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// An illegal operation is attempted on an object which is not in a state
	/// which allows that operation
	/// </summary>
	[Serializable]
	public class IllegalStateException : MsgException
	{
		/// <summary>
		/// Internal constructors keep creation inside the provider; every overload forwards its
		/// resource key and optional arguments and cause to MsgException.
		/// </summary>
		internal IllegalStateException() : base()
		{
		}

		internal IllegalStateException(string resourceID) : base(resourceID)
		{
		}

		internal IllegalStateException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal IllegalStateException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal IllegalStateException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
