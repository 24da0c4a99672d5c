/*
 * Signals a message selector that could not be used, as a MsgException; the internal constructors
 * take a resource ID plus optional arguments and cause, and hand them to the base.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Message selector syntax is wrong
	/// </summary>
	[Serializable]
	public class InvalidSelectorException : MsgException
	{
		internal InvalidSelectorException() : base()
		{
		}

		internal InvalidSelectorException(string resourceID) : base(resourceID)
		{
		}

		internal InvalidSelectorException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal InvalidSelectorException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal InvalidSelectorException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
