/*
 * Signals a priority value that is not accepted, as a MsgException; all five constructors are
 * internal and forward their arguments to the matching base constructor.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Provided value is not a valid message priority
	/// </summary>
	[Serializable]
	public class InvalidMessagePriorityException : MsgException
	{
		internal InvalidMessagePriorityException() : base()
		{
		}

		internal InvalidMessagePriorityException(string resourceID) : base(resourceID)
		{
		}

		internal InvalidMessagePriorityException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		/// <summary>
		/// args is a plain array here, so callers must build it, for example new object[] {
		/// priority }.
		/// </summary>
		internal InvalidMessagePriorityException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal InvalidMessagePriorityException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
