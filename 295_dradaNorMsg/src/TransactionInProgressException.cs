using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// A transacted session is trying to commit or roll back. It is
	/// not allowed to do so in current program context.
	/// </summary>

	[Serializable]
	public class TransactionInProgressException : MsgException
	{
		/// <summary>
		/// Only provider code can raise this, since its constructors are internal; each overload
		/// passes the resource key and optional arguments and cause to MsgException.
		/// </summary>
		internal TransactionInProgressException() : base()
		{
		}

		internal TransactionInProgressException(string resourceID) : base(resourceID)
		{
		}

		internal TransactionInProgressException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal TransactionInProgressException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal TransactionInProgressException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
