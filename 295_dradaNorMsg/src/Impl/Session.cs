#region Using Directives

using System;
using System.Reflection;
using System.Text;

using log4net;

using dradaNor.Msg;
using dradaNor.Msg.Protocol;
using dradaNor.Msg.Util;

#endregion Using Directives

namespace dradaNor.Msg.Impl 
{
	#region Session

	/// <summary>
	/// One dispatcher thread per session delivers queued messages to their consumers in arrival
	/// order. State changes run under lock(this), and every public operation except the Retrieve*
	/// calls throws IllegalStateException once closed is set.
	/// </summary>
	internal class Session : ISession, IDisposable
	{
		#region Logging

		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion Logging

		#region Fields

		private IProtocol protocol;
		private Connection connection;

		private AcknowledgeMode acknowledgeMode;
		private bool transacted;
		private bool stopped;
		private bool closed;

		private bool _closeInProgress;

		private ActorList actors;

		private long transactionID;

		// Dispatch Thread fields
		private MessageQueue messageQueue;
		private System.Collections.ArrayList clientAcknowledgeList;
		private System.Threading.Thread sessionThread;

		private bool closeOnException;

		private bool dispatcherExited;

		#endregion Fields

		#region Constructor

		public Session(IProtocol protocol, Connection connection, bool transacted, AcknowledgeMode acknowledgeMode)
		{
			this.protocol = protocol;
			this.connection = connection;

			this.transacted = transacted;
			// A transacted session always reports AcknowledgeMode.Transacted, whatever mode the
			// caller passed.
			this.acknowledgeMode = transacted ? AcknowledgeMode.Transacted : acknowledgeMode;

			// Sessions start stopped, so consumers created before Start are not started until
			// Start runs.
			stopped = true;

			logger.DebugFormat("---> Session" + this.ToString() + " Connection: " + this.connection.ToString() + "Protocol: " + this.protocol.ToString());
			actors = new ActorList();

			if (transacted)
			{
				// A transaction is open from construction, so every producer and consumer created
				// later can join transactionID straight away.
				transactionID = protocol.BeginTransaction();
			}

			// Create Dispatching Resources
			messageQueue = new MessageQueue();
			clientAcknowledgeList = new System.Collections.ArrayList();

			// create and start session dispatcher thread
			sessionThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.Dispatch));
			// A background thread does not keep the process alive if the session is never closed.
			sessionThread.IsBackground = true;
			sessionThread.Start();

			logger.DebugFormat("<--- Session" + this.ToString() + " Connection: " + this.connection.ToString() + "Protocol: " + this.protocol.ToString());
		}

		#endregion Constructor

		/// <summary>
		/// The queue is cleared first so messages buffered before the reconnect are not dispatched.
		/// Rollback and Recover both call CheckState, so on a closed session they throw.
		/// </summary>
		internal void Reconnect()
		{
			// clear any messages that are in the queue
			messageQueue.Clear();

			// reconnect the actors
			ReconnectActors();

			// restore the session state
			if (transacted)
			{
				// for transacted sessions, rollback the transaction
				Rollback();
			}
			else
			{
				// for non-transacted sessions call recover to redeliver any
				// cached async/client-ack messages
				Recover();
			}

		}

		// Reconnect the actors
		internal void ReconnectActors()
		{
			// Reconnect the actors
			actors.Reconnect();
		}

		//
		// Session Dispatcher 
		//
		public void Dispatch() 
		{

			logger.Debug("---> Session Dispatcher " + ToString());

			try 
			{
				while (!closed)
				{
					// A null result is skipped and the loop checks closed again; Close relies on
					// this to let the thread leave.
					Message m = messageQueue.Dequeue();
					if (m != null)
					{
						// Consumers are processed on this thread only, so deliveries within one
						// session never run concurrently.
						m.Consumer.Process(m);
					}
				}
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				logger.Debug("Session Dispatcher - Interrupted");
			}
			catch (IllegalStateException) when (closed)
			{
				// Closed while a message was being dispatched: its acknowledge found the session closed.
				logger.Debug("Session Dispatcher - Closed");
			}
			finally
			{
				lock (this)
				{
					dispatcherExited = true;
					System.Threading.Monitor.PulseAll(this);
				}
			}

			logger.Debug("<--- Session Dispatcher " + ToString());

		}
		
		#region IDisposable members

		public void Dispose()
		{
			logger.DebugFormat("---> Session Dispose: " +
				ToString() + " Connection: " +
				connection.ToString() +
				"Protocol: " + protocol.ToString());

			// The closed flag makes a second Dispose a no-op.
			lock (this)
			{
				// We are not disposed yet...
				if (!closed)
				{
					// This flag must be set before Rollback so that it does not open a new
					// transaction. Rollback must also run before closed is set, because its
					// CheckState would throw afterwards. Actors are closed only after the
					// dispatcher has stopped or been interrupted, so Process is not called on a
					// closing consumer.
					_closeInProgress = true;

					if (transacted)
					{
						Rollback();
					}

					// Indicate that we are closed..
					closed = true;

					// Wake up the session dispatcher thread so that it can exit
					messageQueue.Close();

					// Wait for the session dispatcher thread to exit. The wait releases the session
					// lock so a listener in the dispatcher can finish a locked call. A close made
					// on the dispatcher thread itself does not wait.
					if (!closeOnException)
					{
						if (System.Threading.Thread.CurrentThread != sessionThread)
						{
							while (!dispatcherExited)
							{
								System.Threading.Monitor.Wait(this);
							}
							sessionThread.Join();
						}
					}
					else
					{
						// Interrupt does not wait. The dispatcher ends through the
						// ThreadInterruptedException caught in Dispatch.
						sessionThread.Interrupt();
					}

					closeOnException = false;

					// Close all the actors - producers and consumers
					actors.Close();

					// Remove ourselves from the owning connection
					connection.RemoveSession(this);

					_closeInProgress = false;
				}
			}

			logger.DebugFormat("<--- Session Dispose: " +
				ToString() + " Connection: " +
				connection.ToString() +
				"Protocol: " + protocol.ToString());
		}

		#endregion IDisposable members

		#region ISession members

		public void Close()
		{
			// Just call Dispose.
			Dispose();
		}

		/// <summary>
		/// The commit is followed at once by a new transaction, so a transacted session is never
		/// without an open transactionID.
		/// </summary>
		public void Commit()
		{
			lock (this)
			{
				// Check Closed..
				CheckState();

				// Make sure we are a transacted session
				if (!transacted)
				{
					throw new IllegalStateException("IllegalStateException.SessionNotTransacted");
				}

				// commit the current transaction
				protocol.CommitTransaction(transactionID);
				
				// commit the actors; a failed actor commit still opens the new transaction
				try
				{
					actors.CommitTransaction();
				}
				finally
				{
					// Start the new transaction
					transactionID = protocol.BeginTransaction();
					// Start transactions on actors..
					actors.BeginTransaction(transactionID);
				}
			}
		}

		public IQueueBrowser CreateBrowser(IDestination queue)
		{
			return CreateBrowser(queue, null);
		}

		/// <summary>
		/// Only a Queue or a TemporaryQueue is accepted. A temporary queue must belong to this
		/// connection and must not be deleted. A temporary topic fails as NotAQueue.
		/// </summary>
		public IQueueBrowser CreateBrowser(IDestination queue, string messageSelector)
		{
			lock (this)
			{
				// Check Closed..
				CheckState();

				// Make sure destination is a queue.
				if (queue == null) 
				{
					throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
				}
				else if (queue.Type == DestinationType.TemporaryQueue)
				{
					if (((Destination) queue).Connection != connection)
					{
						throw new InvalidDestinationException("InvalidDestinationException.TemporaryDestinationNotOfThisConnection");
					}
					else if (((Destination) queue).Deleted)
					{
						throw new InvalidDestinationException("InvalidDestinationException.TemporaryDestinationDeleted");
					}
				}
				else if (queue.Type != DestinationType.Queue)
				{
					throw new InvalidDestinationException("InvalidDestinationException.NotAQueue", queue.Name);
				}

				QueueBrowser r = new QueueBrowser(protocol, (Destination) queue, messageSelector);

				// Register the receiver with ourselves.
				r.Add(actors);
				return r;
			}
		}

		public IBytesMessage CreateBytesMessage()
		{
			// Check Closed..
			CheckState();
			return new BytesMessage();
		}

		public IMessageConsumer CreateConsumer(IDestination destination)
		{
			return CreateConsumer(destination, null, false);
		}

		public IMessageConsumer CreateConsumer(IDestination destination, string messageSelector) 
		{
			return CreateConsumer(destination, messageSelector, false);
		}

		/// <summary>
		/// noLocal is passed on only for topics. For queues it is ignored.
		/// </summary>
		public IMessageConsumer CreateConsumer(IDestination destination, string messageSelector, bool noLocal) 
		{
			lock (this) 
			{
				// Check Closed..
				CheckState();

				// Make sure destination is not null
				if (destination == null)
				{
					throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
				}
				// Is the destination a temporary destination - if yes, then check its validity
				if ((destination.Type == DestinationType.TemporaryQueue) || (destination.Type == DestinationType.TemporaryTopic))
				{
					if (((Destination) destination).Connection != connection)
					{
						throw new InvalidDestinationException("InvalidDestinationException.TemporaryDestinationNotOfThisConnection");
					}
					else if (((Destination) destination).Deleted)
					{
						throw new InvalidDestinationException("InvalidDestinationException.TemporaryDestinationDeleted");
					}
				}

				MessageConsumer r;
				// Is it Queue or TemporaryQueue
				if (destination.Type == DestinationType.Queue || destination.Type == DestinationType.TemporaryQueue)
				{
					// Queues and temporary queues are refused when the broker list holds more than
					// one URL. Plain topics skip this check.
					CheckForClusteringSupport(destination);
					r = new MessageConsumer(protocol, this, (Destination) destination, messageSelector);
				}
				else // otherwise, use the constructor that takes noLocal..
				{
					if (destination.Type == DestinationType.TemporaryTopic)
						CheckForClusteringSupport(destination);
					r = new MessageConsumer(protocol, this, (Destination) destination, messageSelector, noLocal);
				}

				// If consumer is a transacted consumer - the subscribe is already in 
				// transaction - send and subscribe to start messages in the 
				// transaction...
				if (transacted)
				{
					// The consumer joins the transaction before it is started, so its first
					// delivery already belongs to the current transaction.
					r.BeginTransaction(transactionID);
				}

				// If session has been started because of previous consumers, then start
				// messages on the new consumers too...
				if (!stopped)
				{
					r.Start();
				}

				// Register the receiver with ourselves.
				r.Add(actors);
				return r;
			}
		}

		public IMessageConsumer CreateDurableSubscriber(IDestination topic, string name) 
		{
			return CreateDurableSubscriber(topic, name, null, false);
		}

		public IMessageConsumer CreateDurableSubscriber(IDestination topic, string name, string messageSelector, bool noLocal) 
		{
			// The cluster check runs before the lock and before the null and type checks. It
			// rejects any subscriber, durable or not, when more than one broker URL is configured.
			CheckForClusteringSupport(topic); 

			lock (this) 
			{

				// Check Closed..
				CheckState();

				// Make sure destination is not null and is a topic
				if (topic == null) 
				{
					throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
				}
				else if (topic.Type != DestinationType.Topic)
				{
					throw new InvalidDestinationException("InvalidDestinationException.NotATopic", topic.Name);
				}
			
				// The subscribers name may be null - if it is - then we don't
				// have a durable subscriber
				MessageConsumer mc;
				String key;
				if (name != null) 
				{
					// make sure that the ClientID of the connection has been set..
					if (connection.ClientID == null) 
					{
						throw new MsgException("MsgException.ClientIDNotSet");
					}

					// The durable key must be built exactly as in Unsubscribe. For example,
					// ClientID "c1" and name "sub" give "c1##sub".
					key = connection.ClientID + "##" + name;
					mc = new MessageConsumer(protocol, this, (Destination) topic, messageSelector, noLocal, key);
				}
				else
				{
					// Create a non-durable subscriber
					mc = new MessageConsumer(protocol, this, (Destination) topic, messageSelector, noLocal);
				}

				// If consumer is a transacted consumer - the subscribe is already in 
				// transaction - send and subscribe to start messages in the 
				// transaction...
				if (transacted)
				{
					mc.BeginTransaction(transactionID);
				}

				// If session has been started because of previous consumers, then start
				// messages on the new consumers too...
				if (!stopped)
				{
					mc.Start();
				}

				// Register the receiver with ourselves.
				mc.Add(actors);
				return mc;
			}
		}

		public IMapMessage CreateMapMessage()
		{
			// Check Closed..
			CheckState();
			return new MapMessage();
		}

		public IMessage CreateMessage()
		{
			// Check Closed..
			CheckState();
			return new Message();
		}

		public IObjectMessage CreateObjectMessage()
		{
			// Check Closed..
			CheckState();
			return new ObjectMessage();
		}
		
		public IObjectMessage CreateObjectMessage(Object obj)
		{
			// Check Closed..
			CheckState();
			ObjectMessage om =  new ObjectMessage();
			om.Object = obj;
			return om;
		}

		public IMessageProducer CreateProducer(IDestination destination)
		{
			// Check Closed..
			CheckState();
			// No type or null check is made here, unlike the consumer and browser factories.
			MessageProducer p = new MessageProducer(protocol, this, (Destination) destination);
			// If the producer is a transacted producer send message
			// in a transaction...
			if (transacted)
			{
				p.BeginTransaction(transactionID);
			}

			// Register the producer with ourselves.
			p.Add(actors);
			return p;
		}

		public IDestination CreateQueue(string name)
		{
			// Check Closed..
			CheckState();
			return new Destination(DestinationType.Queue, name);
		}


#if LDAP_LOOKUP // MsgFactory's LDAP look-up of administered objects is not in the code: see README
		public IDestination RetrieveQueue(string bindingName)
		{
			return MsgFactory.RetrieveQueue(bindingName);
		}



		public IDestination RetrieveQueue(string bindingName, string ldapUrl, string userName, string password)
		{
			return MsgFactory.RetrieveQueue(bindingName, ldapUrl, userName, password);
		}
#endif

		public IStreamMessage CreateStreamMessage()
		{
			// Check Closed..
			CheckState();
			return new StreamMessage();
		}

		public IDestination CreateTemporaryQueue()
		{
			// Check Closed..
			CheckState();
			// name should be unique - use uuid.
			string name = "/" + protocol.Territory + "/" + protocol.Broker + "/TEMP_" + UUID.Generate();
			// Temporary queue names are scoped by territory and broker, as in "/T/B/TEMP_<uuid>".
			// Temporary topic names carry only the TEMP_ prefix.
			Destination d = new Destination(DestinationType.TemporaryQueue, name);

			// Create this queue
			d.Create(protocol, connection);
			return d;
		}

		public IDestination CreateTemporaryTopic()
		{
			// Check Closed..
			CheckState();
			string name = "TEMP_" + UUID.Generate();
			Destination d = new Destination(DestinationType.TemporaryTopic, name);

			// Create this topic
			d.Create(protocol, connection);
			return d;
		}

		public ITextMessage CreateTextMessage()
		{
			// Check Closed..
			CheckState();
			return new TextMessage();
		}

		public ITextMessage CreateTextMessage(string text)
		{
			// Check Closed..
			CheckState();
			TextMessage m = new TextMessage();
			m.Text = text;
			return m;
		}

		public IDestination CreateTopic(string name)
		{
			// Check Closed..
			CheckState();
			return new Destination(DestinationType.Topic, name);
		}

#if LDAP_LOOKUP // MsgFactory's LDAP look-up of administered objects is not in the code: see README
		public IDestination RetrieveTopic(string bindingName)
		{
			return MsgFactory.RetrieveTopic(bindingName);
		}



		public IDestination RetrieveTopic(string bindingName, string ldapUrl, string userName, string password)
		{
			return MsgFactory.RetrieveTopic(bindingName, ldapUrl, userName, password);
		}
#endif

		public void Recover()
		{
			lock (this)
			{
				// Check Closed..
				CheckState();

				// Make sure we are a non-transacted session
				if (transacted)
				{
					throw new IllegalStateException("IllegalStateException.SessionTransacted");
				}

				// obtain the list of client ack messages to redeliver
				Message[] clientAckMsgArray = (Message[])clientAcknowledgeList.ToArray(typeof(Message));
				// create an array holding the messages to redeliver
				Message[] msgArray = new Message[clientAckMsgArray.Length];

				// go through the msg list and mark the redelivered flag
				// and recover the delivery count
				Message msg = null;
				for (int i=0; i < clientAckMsgArray.Length; i++)
				{
					msg = clientAckMsgArray[i];
					msg.MsgRedelivered = true;
					msg.MsgXDeliveryCount += 1;
					msgArray[i] = msg;
				}

				// get the consumer from the last message and call recover
				if (msg != null) 
				{
					msg.Consumer.Recover(msgArray);
				}
				
				clientAcknowledgeList.Clear();
				
			}
		}

		/// <summary>
		/// A new transaction is begun after the rollback unless Dispose is in progress, so that
		/// closing does not leave a fresh transaction open.
		/// </summary>
		public void Rollback()
		{
			lock (this)
			{
				// Check Closed..
				CheckState();
    
				// Make sure we are a transacted session
				if (!transacted)
				{
					throw new IllegalStateException("IllegalStateException.SessionNotTransacted");
				}

				// Rollback the current transaction
				protocol.RollbackTransaction(transactionID);

				// Rollback the actors
				actors.RollbackTransaction();

				// decide whether to start a new transaction..
				// Only start a new transaction if close is not waiting for the actors... 
				if (!_closeInProgress)
				{
					// Start the new transaction
					transactionID = protocol.BeginTransaction();
					// Start transactions on actors..
					actors.BeginTransaction(transactionID);
				}
			}
		}

		public void Unsubscribe(string name)
		{
			lock (this)
			{
				// Check Closed..
				CheckState();

				if (name == null)
				{
					throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
				}

				// make sure that the ClientID of the connection has been set..
				if (connection.ClientID == null) 
				{
					throw new MsgException("MsgException.ClientIDNotSet");
				}

				// Same key format as CreateDurableSubscriber. A different format would unsubscribe
				// a different subscriber.
				string key = connection.ClientID + "##" + name;

				// unsubscribe the durable subscriber
				protocol.Unsubscribe(key);
			}
		}
		#endregion ISession members

		#region Properties

		public AcknowledgeMode AcknowledgeMode
		{
			get { return acknowledgeMode; }
		}

		public bool Transacted
		{
			get { return this.transacted; }
		}

		public bool CloseOnException 
		{
			get { return this.closeOnException; }
			set { this.closeOnException = value; }
		}
		
		#endregion Properties

		#region Object override
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(this.GetType().FullName);
			builder.Append("[");
			builder.Append("Transacted=");
			builder.Append(transacted);
			builder.Append(" AcknowledgeMode=");
			builder.Append(acknowledgeMode.ToString());
			builder.Append(" Connetion=");
			builder.Append(connection.ToString());
			builder.Append("]");
			return builder.ToString();
		}
		#endregion Object override

		/// <summary>
		/// Zero or one broker URL is allowed. Two or more throw InvalidDestinationException naming
		/// the destination.
		/// </summary>
		private void CheckForClusteringSupport(IDestination destination)
		{
			// Only one url should be defined in the brokerList to create  
			// local durable subscribers
			BrokerURLList brokerList = connection.BrokerList;
			int size = brokerList.List.Count;
			if (size > 1)
			{
				throw new InvalidDestinationException("InvalidDestinationException.CreationNotAllowedInClustering", destination.Name);
			}
		}
		// internal methods

		internal void Start() 
		{
			lock (this)
			{
				// The Create* methods read this flag to decide whether to start new consumers at
				// once.
				stopped = false;

				// Start the Actors
				actors.Start();

				// Start the messageQueue..
				messageQueue.Start();
			}
		}

		internal void Stop() 
		{
			lock (this)
			{
				stopped = true;

				// Stop the actors
				actors.Stop();

				// Stop the messageQueue..
				messageQueue.Stop();
			}
		}

		/// <summary>
		/// Called from outside the dispatcher thread without the session lock. The message queue is
		/// the only hand-off to Dispatch.
		/// </summary>
		internal void OnMessage(IMessage message) 
		{
			messageQueue.Enqueue((Message) message);
		}

		/// <summary>
		/// Each pending message is acknowledged through its own consumer. The list is then emptied,
		/// so a later Recover has nothing to redeliver.
		/// </summary>
		internal void Acknowledge()
		{
			// iterate through the list of clientAcknowledgeMessages and call
			// acknowledge on all the consumers for each message..
			foreach (Message m in clientAcknowledgeList)
			{
				m.Consumer.Acknowledge(m);
			}

			// Clear the list of clientAcknowledgeMessages..
			clientAcknowledgeList.Clear();
		}

		internal void NegativeAcknowledge()
		{
			// iterate through the list of clientAcknowledgedMessages and call
			// negative acknowledge on all the consumers for each message..
			foreach (Message m in clientAcknowledgeList)
			{
				m.Consumer.NegativeAcknowledge(m);
			}

			// Clear the list of clientAcknowledgeMessages..
			clientAcknowledgeList.Clear();
		}

		/// <summary>
		/// Only Client mode defers the acknowledgement until Acknowledge() is called. Every other
		/// mode acknowledges at once.
		/// </summary>
		internal void Acknowledge(Message message)
		{
			CheckState();
			switch (acknowledgeMode)
			{
				case AcknowledgeMode.Client :
					// queue up the client acknowledge message...
					clientAcknowledgeList.Add(message);
					break;
				case AcknowledgeMode.Transacted :
				case AcknowledgeMode.DupsOK :
				default :
					// acknowledge the message
					message.Consumer.Acknowledge(message);
					break;
			}
		}

		private void CheckState()
		{
			// lock(this) is re-entrant, so calling this from inside the other locked methods does
			// not block.
			lock (this)
			{
				if (closed)
				{
					throw new IllegalStateException("IllegalStateException.Closed");
				}
			}
		}

		internal Connection Connection
		{
			get {return connection;}
		}
	}
	#endregion
}
