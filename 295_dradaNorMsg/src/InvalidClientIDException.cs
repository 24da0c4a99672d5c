/*
 * Signals a rejected client ID as a MsgException; every constructor is internal, so only this
 * assembly can raise it, and each passes its arguments unchanged to the MsgException constructor
 * with the same shape.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Report use of inalid client ID
	/// </summary>
	[Serializable]
	public class InvalidClientIDException : MsgException
	{
		internal InvalidClientIDException() : base()
		{
		}

		internal InvalidClientIDException(string resourceID) : base(resourceID)
		{
		}

		internal InvalidClientIDException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal InvalidClientIDException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal InvalidClientIDException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
