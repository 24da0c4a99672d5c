/*
 * Signals a missing required parameter, as a MsgException; the class itself is internal and,
 * unlike the public exceptions beside it, not marked Serializable, so it cannot be caught by type
 * outside this assembly.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Signals required parameter is missing
	/// </summary>
	internal class MissingParameterException : MsgException
	{
		internal MissingParameterException() : base()
		{
		}

		internal MissingParameterException(string resourceID) : base(resourceID)
		{
		}

		internal MissingParameterException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal MissingParameterException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal MissingParameterException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
