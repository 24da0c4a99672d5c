using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Client uses a <see cref="IMessageProducer"/> to send messages
	/// </summary>
	public interface IMessageProducer : IDisposable
	{
		/// <summary>
		/// Closes the message producer object.
		/// </summary>
		void Close();

		/// <summary>
		/// Sends a message using the message producer's default
		/// delivery mode, priority, and time to live
		/// </summary>
		/// <param name="message">Message to be sent</param>
		void Send(IMessage message);

		/// <summary>
		/// Sends a message
		/// </summary>
		/// <param name="destination">Destination to receive the message</param>
		/// <param name="message">Message to be sent</param>
		void Send(IDestination destination, IMessage message);

		/// <summary>
		/// Sends a message
		/// </summary>
		/// <param name="message">Message to be sent</param>
		/// <param name="deliveryMode">The message delivery mode</param>
		/// <param name="priority">The message priority level</param>
		/// <param name="timeToLive">The message lifetime in milliseconds</param>
		void Send(IMessage message, DeliveryMode deliveryMode, int priority, long timeToLive);

		/// <summary>
		/// Sends a message
		/// </summary>
		/// <param name="destination">Destination to receive the message</param>
		/// <param name="message">Message to be sent</param>
		/// <param name="deliveryMode">The message delivery mode</param>
		/// <param name="priority">The message priority level</param>
		/// <param name="timeToLive">The message lifetime in milliseconds</param>
		void Send(IDestination destination, IMessage message, DeliveryMode deliveryMode, int priority, long timeToLive);
		
		/// <summary>
		/// Sends a set of messages
		/// </summary>
		/// <param name="messages">Messages to be sent</param>
		void Send(IMessage[] messages);

		/// <summary>
		/// Sends a set of messages
		/// </summary>
		/// <param name="destination">Destination to receive the messages</param>
		/// <param name="messages">Messages to be sent</param>
		void Send(IDestination destination, IMessage[] messages);

		/// <summary>
		/// Sends a set of messages
		/// </summary>
		/// <param name="messages">Messages to be sent</param>
		/// <param name="deliveryMode">The message delivery mode</param>
		/// <param name="priority">The message priority level</param>
		/// <param name="timeToLive">The message lifetime in milliseconds</param>
		void Send(IMessage[] messages, DeliveryMode deliveryMode, int priority, long timeToLive);

		/// <summary>
		/// Sends a set of messages
		/// </summary>
		/// <param name="destination">Destination to receive the messages</param>
		/// <param name="messages">Messages to be sent</param>
		/// <param name="deliveryMode">The message delivery mode</param>
		/// <param name="priority">The message priority level</param>
		/// <param name="timeToLive">The message lifetime in milliseconds</param>
		void Send(IDestination destination, IMessage[] messages, DeliveryMode deliveryMode, int priority, long timeToLive);
		
		/// <summary>
		/// Return the output stream for appending binary data to the message.
		/// </summary>
		/// <param name="packetSize">Used by the provider as a hint for buffer sizing</param>
		/// <returns>Output Stream</returns>
		System.IO.Stream GetOutputStream(int packetSize);

		/// <summary>
		/// Sets the delivery mode of the message producer
		/// </summary>
		/// <see cref="DeliveryMode"/>
		DeliveryMode DeliveryMode{ get; set;}

		/// <summary>
		/// Destination associated with the message producer
		/// </summary>
		IDestination Destination{ get;}

		/// <summary>
		/// Disables transmission of the message id with a message over the network
		/// </summary>
		bool DisableMessageID{ get; set;}

		/// <summary>
		/// Disables transmission of the message timestamp with a message over the network
		/// </summary>
		bool DisableMessageTimestamp{ get; set;}

		/// <summary>
		/// Message priority level
		/// </summary>
		int Priority{ get; set;}

		/// <summary>
		/// The default message lifetime.
		/// </summary>
		long TimeToLive{ get; set;}

		/// <summary>
		/// Sets the compression threshold
		/// </summary>
		int CompressionThreshold{ get; set;}

		/// <summary>
		/// Sets the compression level
		/// </summary>
		int CompressionLevel{ get; set;}
	}
}
