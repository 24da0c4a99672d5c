using System;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// Transport exception is the base class for all transport level errors.
	/// </summary>
	[Serializable] internal class TransportException : Exception
	{
		/// <summary>
		/// Constructs a TransportException with no message.
		/// </summary>
		public TransportException() : base(){}
	}
}
