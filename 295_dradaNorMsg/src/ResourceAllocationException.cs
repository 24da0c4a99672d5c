/*
 * Signals a failure to allocate a resource, as a MsgException; each internal constructor passes
 * its resource ID, arguments and cause unchanged to the matching MsgException constructor.
 */
using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Bad PacketCompressThreshold value
	/// </summary>
	[Serializable]
	public class ResourceAllocationException : MsgException
	{
		internal ResourceAllocationException() : base()
		{
		}

		internal ResourceAllocationException(string resourceID) : base(resourceID)
		{
		}

		internal ResourceAllocationException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal ResourceAllocationException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal ResourceAllocationException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
