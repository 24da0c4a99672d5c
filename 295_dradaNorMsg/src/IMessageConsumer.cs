using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// A client uses a Message consumer to receive messages
	/// </summary>
	public interface IMessageConsumer : IDisposable
	{
		/// <summary>
		///Closes the message consumer object, releasing any resources
		///associated with it.
		/// </summary>
		void Close();

		/// <summary>
		/// Receives the next message produced for this consumer.
		/// This method will block until a message is received.
		/// </summary>
		/// <returns>This consumer's next message</returns>
		IMessage Receive();

		/// <summary>
		/// Receives the next message for this consumer within given milliseconds
		/// </summary>
		/// <param name="timeout">Number of milliseconds</param>
		/// <returns>This consumer's next message or <c>null</c>.</returns>
		IMessage Receive(long timeout);

		/// <summary>
		/// Receives the next message for this consumer without blocking.
		/// </summary>
		/// <returns>This consumer's next message or <c>null</c>.</returns>
		IMessage ReceiveNoWait();

		/// <summary>
		/// Message selector expression
		/// </summary>
		string MessageSelector{ get;}

		/// <summary>
		/// The messsage client listener that handles the messages.
		/// </summary>
		MessageListener MessageListener{ get; set;}

		/// <summary>
		/// Destination represented by the message consumer
		/// </summary>
		IDestination Destination{ get;}

		/// <summary>
		/// Gets and sets the number of messages for which flow control is in effect
		/// </summary>
		int MaxPrefetch{ get; set;}

		/// <summary>
		/// Returns a side effect free input stream that provides access to the decompressed byte message.
		/// </summary>
		/// <returns>Stream for binary data</returns>
		System.IO.Stream GetInputStream();

		/// <summary>
		/// Returns number of bytes immediate available for reading
		/// </summary>
		/// <returns>
		/// An estimated number of immediate available for reading or -1 if the end of the message stream is signaled.
		/// </returns>
		long Available();

		/// <summary>
		/// Sets message consumer to its initial state.
		///
		/// Clears internal buffers, resets position to accept a new serialized stream.
		/// </summary>
		void Clear();
	}
}
