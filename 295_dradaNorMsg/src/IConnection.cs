using dradaNor.Msg;
using dradaNor.Msg.Impl;

namespace dradaNor.Msg
{
	/// <summary>
	/// Defines the communication between client and server.
	/// </summary>
	/// <remarks>
	/// : Client and server may belong to different application domain and different machine
	/// : Must be thread safe for concurrent connection operations
	/// </remarks>
	public interface IConnection  : System.IDisposable
	{
		/// <summary>
		/// Closes the connection and releases associated resources
		/// </summary>
		void Close();

		/// <summary>
		/// Creates an object that provides the session control and object creation
		/// necessary for the messaging.
		/// </summary>
		/// <param name="transacted">Sets the transacted access mode of a session</param>
		/// <param name="acknowledgeMode">Acknowledgemode of the session</param>
		/// <returns>New session object.</returns>
		ISession CreateSession(bool transacted, AcknowledgeMode acknowledgeMode);

		/// <summary>
		/// Starts the delivery thread.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops the delivery thread
		/// </summary>
		void Stop();

		/// <summary>
		/// Passes an exception to the connection's exception listener
		/// </summary>
		/// <param name="e">The exception to report</param>
		void invokeExceptionListener(System.Exception e);

		/// <summary>
		/// Sets the client identifier
		/// </summary>
		string ClientID { get; set; }

		/// <summary>
		/// The connection meta information
		/// </summary>
		IConnectionMetaData MetaData { get; }

		/// <summary>
		/// An exception listener allows connection failures to be processed
		/// asynchronously on their own thread.
		/// </summary>
		ExceptionListener ExceptionListener { get; set; }

		/// <summary>
		/// Access labels
		/// </summary>
		short[] AccessLabel { get; }

		/// <summary>
		/// USer name to connect to the broker
		/// </summary>
		string UserName { get; set; }

		/// <summary>
		/// Password to connect to the broker
		/// </summary>
		string UserPassword { set; }
	}
}
