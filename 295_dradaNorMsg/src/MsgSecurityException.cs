/*
 * Signals a security failure, as a MsgException; the five internal constructors forward a resource
 * ID, optional arguments and an optional cause to the base.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Security related problem
	/// </summary>
	[Serializable]
	public class MsgSecurityException : MsgException
	{
		internal MsgSecurityException() : base()
		{
		}

		internal MsgSecurityException(string resourceID) : base(resourceID)
		{
		}

		internal MsgSecurityException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal MsgSecurityException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal MsgSecurityException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
