using System;
using dradaNor.Msg;

namespace dradaNor.Msg
{
	/// <summary>
	/// An object that supports transaction control, creates objects (message
	/// producers, message consumers and so on) and delivers messages.
	///
	/// Concurrent use may result in unexpected behavior because Session class
	/// must not be thread safe
	/// </summary>
	public interface ISession : IDisposable
	{
		/// <summary>
		/// Closes a transacted session when system or user error occurs.
		/// Rolls back a transaction in progress.
		/// </summary>
		void Close();

		/// <summary>
		/// Commits all messages done in this transaction and releases any
		/// locks currently held.
		/// </summary>
		void Commit();

		/// <summary>
		/// Creates a QueueBrowser object to peek at the messages on the specified queue.
		/// </summary>
		/// <param name="queue">A destination to browse.</param>
		IQueueBrowser CreateBrowser(IDestination queue);

		/// <summary>
		/// Creates a QueueBrowser object to peek at the messages on the specified queue
		/// using a message selector.
		/// </summary>
		/// <param name="queue">A destination to browse labels</param>
		/// <param name="messageSelector">Selection expression</param>
		IQueueBrowser CreateBrowser(IDestination queue, string messageSelector);

		/// <summary>
		/// Creates a BytesMessage object.
		/// </summary>
		IBytesMessage CreateBytesMessage();

		/// <summary>
		/// Creates a MessageConsumer for the specified destination.
		/// </summary>
		/// <param name="destination">The Destination to access</param>
		IMessageConsumer CreateConsumer(IDestination destination);

		/// <summary>
		/// Creates a MessageConsumer for the specified destination, specifying a message selector.
		/// </summary>
		/// <param name="destination">The Destination to access</param>
		/// <param name="messageSelector">A value of null or an empty string indicates
		///  no message selector for the MessageConsumer.
		/// </param>
		IMessageConsumer CreateConsumer(IDestination destination, String messageSelector);

		/// <summary>
		/// Creates a MessageConsumer for the specified destination, specifying a message selector.
		/// </summary>
		/// <param name="destination">The Destination to access</param>
		/// <param name="messageSelector">A value of null or an empty string indicates
		///  no message selector for the MessageConsumer.
		/// </param>
		/// <param name="noLocal">True if locally delivered messages should be inhibited</param>
		IMessageConsumer CreateConsumer(IDestination destination, String messageSelector, bool noLocal);

		/// <summary>
		/// Creates a non-anonymous durable subscriber to the specified topic.
		/// Clients usually should use this method to create a durable subscriber instead
		/// of calling <c>CreateDurableSubscriber(IDestination topic, string name,
		/// string messageSelector, bool noLocal)</c>
		/// </summary>
		/// <param name="topic">The non-temporary Topic to subscribe to</param>
		/// <param name="name">The name used to identify this subscription</param>
		IMessageConsumer CreateDurableSubscriber(IDestination topic, string name);

		/// <summary>
		/// Creates a non-anonymous durable subscriber to the specified topic.
		/// </summary>
		/// <param name="topic">The non-temporary Topic to subscribe to</param>
		/// <param name="name">The name used to identify this subscription</param>
		/// <param name="messageSelector">Message selector to filter messages</param>
		/// <param name="noLocal">True if locally delivered messages should be inhibited </param>
		IMessageConsumer CreateDurableSubscriber(IDestination topic, String name, String messageSelector, bool noLocal);

		/// <summary>
		/// Creates a MapMessage object.
		/// </summary>
		IMapMessage CreateMapMessage();

		/// <summary>
		/// Creates a Message object.
		/// </summary>
		IMessage CreateMessage();

		/// <summary>
		/// Creates a ObjectMessage object.
		/// This message type is currently not fully supported by dradaNor client Broker.
		/// </summary>
		IObjectMessage CreateObjectMessage();

		/// <summary>
		/// Creates a ObjectMessage object.
		/// This message type is currently not fully supported by dradaNor client Broker.
		/// </summary>
		/// <param name="obj">The object to use for the ObjectMessage body</param>
		IObjectMessage CreateObjectMessage(Object obj);

		/// <summary>
		/// Creates a MessageProducer to send messages to the specified destination.
		/// </summary>
		/// <param name="destination">The Destination to send to</param>
		IMessageProducer CreateProducer(IDestination destination);

		/// <summary>
		/// Creates an unidentified queue object
		/// </summary>
		/// <param name="name">The name of the queue</param>
		/// <return><c>IDestination</c>that uniquely identifies the queue</return>
		IDestination CreateQueue(String name);

#if LDAP_LOOKUP // MsgFactory's LDAP look-up of administered objects is not in the code: see README
		/// <summary>
		/// Retrieves an identified queue.
		/// </summary>
		/// <param name="bindingName">The name of the queue</param>
		/// <return><c>IDestination</c>that uniquely identifies the queue</return>
		IDestination RetrieveQueue(String bindingName);

		/// <summary>
		/// Retrieves an identified queue.
		/// </summary>
		/// <param name="bindingName">The name of the queue</param>
		/// <param name="ldapUrl">LDAP connection string in the form IP_Address:Port_number</param>
		/// <param name="userName">LDAP server login name</param>
		/// <param name="password">LDAP server login password</param>
		/// <return><c>IDestination</c>that uniquely identifies the queue</return>
		IDestination RetrieveQueue(String bindingName, String ldapUrl, String userName, String password);
#endif
		
		/// <summary>
		/// Creates a StreamMessage object.
		/// </summary>
		IStreamMessage CreateStreamMessage();

		/// <summary>
		/// Creates a temporary queue.
		/// </summary>
		IDestination CreateTemporaryQueue();

		/// <summary>
		/// Creates a temporary topic.
		/// </summary>
		IDestination CreateTemporaryTopic();

		/// <summary>
		/// Creates a TextMessage object.
		/// </summary>
		ITextMessage CreateTextMessage();

		/// <summary>
		/// Creates a TextMessage initialized with the given string value.
		/// </summary>
		ITextMessage CreateTextMessage(String text);

		/// <summary>
		/// Creates an unidentified topic object
		/// </summary>
		/// <param name="name">The name of the topic</param>
		/// <return><c>IDestination</c>that uniquely identifies the topic</return>
		IDestination CreateTopic(String name);
		
#if LDAP_LOOKUP // MsgFactory's LDAP look-up of administered objects is not in the code: see README
		/// <summary>
		/// Retrieves an identified topic
		/// </summary>
		/// <param name="bindigName">The name of the topic</param>
		/// <return><c>IDestination</c>that uniquely identifies the topic</return>
		IDestination RetrieveTopic(String bindigName);

		/// <summary>
		/// Retrieves an identified topic
		/// </summary>
		/// <param name="bindingName">The name of the topic</param>
		/// <param name="ldapUrl">LDAP connection string in the form IP_Address:Port_number</param>
		/// <param name="userName">LDAP server login name</param>
		/// <param name="password">LDAP server login password</param>
		/// <return><c>IDestination</c>that uniquely identifies the topic</return>
		IDestination RetrieveTopic(String bindingName, String ldapUrl, String userName, String password);
#endif

		/// <summary>
		/// Stop message delivery in this session and restart sending messages
		/// with the oldest non-acknowledged message.
		/// </summary>
		void Recover();

		/// <summary>
		/// Rolls back any messages done in this transaction and releases any locks
		/// currently held. Only rolled back messages locked by the Broker should
		/// be taken into account.
		/// </summary>
		void Rollback();

		/// <summary>
		/// Unsubscribes a durable subscription that has been created by a client.
		/// This method order the dradaNor broker unregister a durable subscriber.
		/// It will error if there is an active consumer on the subscription.
		/// </summary>
		void Unsubscribe(String name);
		
		/// <summary>
		/// Defines the acknowledgement mode for the session.
		/// </summary>
		AcknowledgeMode AcknowledgeMode{ get;}

		/// <summary>
		/// Defines whether this session is transacted
		/// </summary>
		bool Transacted{ get;}
	}
}
