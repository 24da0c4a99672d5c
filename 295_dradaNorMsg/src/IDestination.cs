using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Encapsulates the topic or queue object provided by the Broker.
	/// </summary>
	public interface IDestination : IDisposable
	{
		/// <summary>
		/// The name of the destination
		/// </summary>
		String Name{ get;}
		/// <summary>
		/// The full name of the destination
		/// </summary>
		String FullName{ get;}

		/// <summary>
		/// Type of the destination
		/// </summary>
		DestinationType Type{ get;}

		/// <summary>
		/// The destination is a poison message queue
		/// </summary>
		bool DeadLetterOnly{ get; set; }

		/// <summary>
		/// Only local message enqueued/dequeued by local application
		/// </summary>
		bool LocalOnly{ get; set; }

		/// <summary>
		/// The destination forbids write operations
		/// </summary>
		bool ReadOnly{ get; set; }
	}
}
