using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using dradaNor.Msg.Impl;

namespace dradaNor.Msg.Protocol
{
	/// <summary>
	/// The protocol of a connection, with the broker kept in this process: the broker server and its wire
	/// protocol are not in the code and can't be had here, so, as stubs/IBM.WMQ does for MQ, each broker
	/// (by its URL, "[name@]host:port") is a set of queues held here, shared by every connection of the
	/// process. A queue has its messages, in priority order (higher first, then first sent first); a topic's
	/// messages go to the queue of each consumer subscribed to its event type when they are sent. A message
	/// is kept as the bytes it writes of itself (Message.Serialize) and read back from them on delivery
	/// (Message.Deserialize), so a consumer gets a copy. Messages sent in a transaction reach their queues
	/// at its commit; a rollback drops them. Filters are kept with the subscriptions but not evaluated
	/// (the broker's filter language is not in the code), and no permission, keep-alive or access label
	/// check is made: nothing of the server's security is here.
	/// </summary>
	internal class BrokerProtocol : IProtocol
	{
		private static readonly Dictionary<string, BrokerState> brokers = new Dictionary<string, BrokerState>();
		private static int nextID;

		private readonly string brokerURL;
		private readonly string clientGroup;
		private readonly string application;
		private BrokerState broker;
		private string connectionName;
		private readonly Dictionary<long, List<byte[]>> transactions = new Dictionary<long, List<byte[]>>();
		private readonly Dictionary<int, ConsumerState> consumers = new Dictionary<int, ConsumerState>();

		public BrokerProtocol(string brokerURL, string clientGroup, string application,
			string serverCertDistiguishedName, string clientCertDistiguishedName, bool encryption)
		{
			this.brokerURL = new BrokerURL(brokerURL).URL;
			this.clientGroup = clientGroup;
			this.application = application;
		}

		public string ConnectionName { get { return connectionName; } }
		public string Territory { get { return clientGroup; } }
		public string Broker { get { return brokerURL; } }
		public int Timeout { get; set; }
		public CultureInfo CurrentCultureInfo { get; set; }
		public int BrokerKeepAliveAttempts { get; set; }
		public int BrokerKeepAliveInterval { get; set; }
		public int BrokerKeepAliveTimeout { get; set; }
		public string AccessLabelHint { get; set; }
		public bool AutomaticControlLabel { get; set; }
		public string UserName { get; set; }
		public string UserPassword { get; set; }
		public Connection Connection { get; set; }
		public short[] AccessLabel { get { return null; } }

		public void Connect(string clientID, ExceptionListener exceptionListener)
		{
			lock (brokers)
			{
				if (!brokers.TryGetValue(brokerURL, out broker))
				{
					broker = new BrokerState();
					brokers.Add(brokerURL, broker);
				}
			}
			connectionName = string.IsNullOrEmpty(clientID) ? application + "#" + Interlocked.Increment(ref nextID) : clientID;
		}

		public void Reconnect(string clientID)
		{
			connectionName = clientID;
		}

		public void ReconnectServer()
		{
			Connect(connectionName, null);
		}

		public void Reconnected()
		{
		}

		public void Disconnect()
		{
			lock (broker)
			{
				foreach (int id in consumers.Keys.ToList())
				{
					Close(id);
				}
				transactions.Clear();
			}
		}

		public void SendKeepAlive(int keepAliveTimeout)
		{
		}

		// Transactions

		public long BeginTransaction()
		{
			long id = Interlocked.Increment(ref nextID);
			lock (broker) { transactions[id] = new List<byte[]>(); }
			return id;
		}

		public long BeginTransaction(int consumerID)
		{
			return BeginTransaction();
		}

		public void CommitTransaction(long transactionID)
		{
			lock (broker)
			{
				List<byte[]> sent;
				if (transactions.TryGetValue(transactionID, out sent))
				{
					transactions.Remove(transactionID);
					foreach (byte[] data in sent)
					{
						broker.Route(data);
					}
				}
			}
		}

		public void CommitTransaction(int consumerID, long transactionID)
		{
			CommitTransaction(transactionID);
		}

		public void RollbackTransaction(long transactionID)
		{
			lock (broker) { transactions.Remove(transactionID); }
		}

		public void RollbackTransaction(int consumerID, long transactionID)
		{
			RollbackTransaction(transactionID);
		}

		// Sending

		public void Send(Message message, long transactionID)
		{
			BrokerRequest request = new BrokerRequest();
			message.Serialize(request);
			byte[] data = request.ToArray();
			lock (broker)
			{
				List<byte[]> sent;
				if (transactions.TryGetValue(transactionID, out sent))
				{
					sent.Add(data);
				}
				else
				{
					broker.Route(data);
				}
			}
		}

		public void Send(IMessage[] messages, long transactionID, IDestination destination, DeliveryMode deliveryMode)
		{
			foreach (IMessage message in messages)
			{
				if (destination != null)
				{
					message.MsgDestination = destination;
				}
				message.MsgDeliveryMode = deliveryMode;
				Send((Message)message, transactionID);
			}
		}

		public string GenerateMessageID()
		{
			return "ID:" + Guid.NewGuid().ToString("N");
		}

		public void CheckSendPermissions(string name)
		{
		}

		public void CheckReceivePermissions(int consumerID, string name)
		{
		}

		public int CreateDestination(Destination destination)
		{
			lock (broker) { broker.Queue(destination.Name); }
			return 0;
		}

		// Consumers

		public int CreateConsumer(string name, bool queue)
		{
			lock (broker)
			{
				int id = Interlocked.Increment(ref nextID);
				ClientQueue clientQueue = name != null ? broker.Queue(queue ? name : "durable:" + name) : new ClientQueue();
				consumers[id] = new ConsumerState { Queue = clientQueue };
				return id;
			}
		}

		public void Close(int consumerID)
		{
			lock (broker)
			{
				ConsumerState consumer;
				if (consumers.TryGetValue(consumerID, out consumer))
				{
					consumers.Remove(consumerID);
					consumer.Queue.Readers.Remove(consumer);
					if (!broker.IsNamed(consumer.Queue))
					{
						broker.Subscribers.Remove(consumer.Queue);
					}
				}
			}
		}

		public void SetFilter(int consumerID, string filter)
		{
			lock (broker) { Consumer(consumerID).Filter = filter; }
		}

		public void Subscribe(int consumerID, string name, string filter)
		{
			lock (broker)
			{
				ClientQueue queue = Consumer(consumerID).Queue;
				queue.Subscriptions.Add(new Subscription(name, filter));
				if (!broker.Subscribers.Contains(queue))
				{
					broker.Subscribers.Add(queue);
				}
			}
		}

		public Subscription[] Subscriptions(int consumerID)
		{
			lock (broker) { return Consumer(consumerID).Queue.Subscriptions.ToArray(); }
		}

		public void Unsubscribe(int consumerID, string name, string filter)
		{
			lock (broker) { Consumer(consumerID).Queue.Subscriptions.RemoveAll(s => s.Name == name && s.Filter == filter); }
		}

		public void Unsubscribe(string name)
		{
			lock (broker)
			{
				ClientQueue queue = broker.Queue("durable:" + name);
				queue.Subscriptions.Clear();
				broker.Subscribers.Remove(queue);
			}
		}

		/// <summary>
		/// Asks for the consumer's next message: the listener gets it, on another thread, as the reply to
		/// the request whose id is returned, now if one is queued, else when one arrives.
		/// </summary>
		public int Receive(int consumerID, long transactionID, int max, MessageListener messageListener)
		{
			lock (broker)
			{
				ConsumerState consumer = Consumer(consumerID);
				int requestID = Interlocked.Increment(ref nextID);
				consumer.RequestID = requestID;
				consumer.Listener = messageListener;
				if (!consumer.Queue.Readers.Contains(consumer))
				{
					consumer.Queue.Readers.Add(consumer);
				}
				consumer.Queue.Deliver();
				return requestID;
			}
		}

		/// <summary>As Receive, but with no message queued the answer is none (null) at once.</summary>
		public int ReceiveSynchronous(int consumerID, long transactionID, int max, MessageListener messageListener)
		{
			lock (broker)
			{
				if (Consumer(consumerID).Queue.Messages.Count > 0)
				{
					return Receive(consumerID, transactionID, max, messageListener);
				}
				Later(() => messageListener(null));
				return Interlocked.Increment(ref nextID);
			}
		}

		public void CancelReceive(int consumerID, int requestID)
		{
			lock (broker)
			{
				foreach (ConsumerState consumer in consumers.Values.Where(c => c.RequestID == requestID))
				{
					consumer.RequestID = 0;
				}
			}
		}

		public void Acknowledge(int consumerID, long transactionID, long sequenceNumber)
		{
			lock (broker) { Consumer(consumerID).Unacknowledged.Remove(sequenceNumber); }
		}

		/// <summary>A message not taken goes back to the front of its queue.</summary>
		public void NegativeAcknowledge(int consumerID, long transactionID, long sequenceNumber)
		{
			lock (broker)
			{
				ConsumerState consumer = Consumer(consumerID);
				StoredMessage message;
				if (consumer.Unacknowledged.TryGetValue(sequenceNumber, out message))
				{
					consumer.Unacknowledged.Remove(sequenceNumber);
					message.DeliveryCount++;
					consumer.Queue.Messages.Insert(0, message);
				}
			}
		}

		public void ClearQueue(int consumerID)
		{
			lock (broker) { Consumer(consumerID).Queue.Messages.Clear(); }
		}

		public long GetQueueLength(int consumerID)
		{
			lock (broker) { return Consumer(consumerID).Queue.Messages.Count; }
		}

		// Queue browser: a copy of the queue's messages, read in turn.

		public int BeginBrowse(int consumerID, string name, string filter)
		{
			lock (broker)
			{
				ConsumerState consumer = Consumer(consumerID);
				consumer.Browsed = new Queue<StoredMessage>(consumer.Queue.Messages);
				return Interlocked.Increment(ref nextID);
			}
		}

		public void EndBrowse(int consumerID, string name, int browseID)
		{
			lock (broker) { Consumer(consumerID).Browsed = null; }
		}

		public Message Browse(int consumerID, string name, int browseID)
		{
			lock (broker)
			{
				Queue<StoredMessage> browsed = Consumer(consumerID).Browsed;
				return browsed == null || browsed.Count == 0 ? null : browsed.Dequeue().Read(browseID);
			}
		}

		/// <summary>
		/// Runs a delivery on a thread of its own, after the request that it answers has returned its id (the
		/// pool's threads may all be taken by the host's listeners).
		/// </summary>
		private static void Later(ThreadStart delivery)
		{
			new Thread(delivery) { IsBackground = true }.Start();
		}

		private ConsumerState Consumer(int consumerID)
		{
			ConsumerState consumer;
			if (!consumers.TryGetValue(consumerID, out consumer))
			{
				throw new IllegalStateException("IllegalStateException.Closed");
			}
			return consumer;
		}

		/// <summary>The queues of one broker; its lock guards them and every protocol's state on it.</summary>
		private class BrokerState
		{
			private readonly Dictionary<string, ClientQueue> queues = new Dictionary<string, ClientQueue>();
			private long sequence;

			public readonly List<ClientQueue> Subscribers = new List<ClientQueue>();

			public ClientQueue Queue(string name)
			{
				ClientQueue queue;
				if (!queues.TryGetValue(name, out queue))
				{
					queue = new ClientQueue();
					queues.Add(name, queue);
				}
				return queue;
			}

			public bool IsNamed(ClientQueue queue)
			{
				return queues.ContainsValue(queue);
			}

			/// <summary>A message to its queue, or to the queue of each subscriber of its topic's event type.</summary>
			public void Route(byte[] data)
			{
				StoredMessage stored = new StoredMessage(data, ++sequence);
				Message message = stored.Read(0);
				IDestination destination = message.MsgDestination;
				if (destination == null)
				{
					throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
				}
				stored.Priority = message.MsgPriority;
				if (destination.Type == DestinationType.Queue || destination.Type == DestinationType.TemporaryQueue)
				{
					Queue(destination.Name).Add(stored);
					return;
				}
				string eventType = ((Destination)destination).EventTypeName;
				foreach (ClientQueue queue in Subscribers.Where(q => q.Subscriptions.Any(s => s.Name == eventType)))
				{
					queue.Add(new StoredMessage(data, ++sequence) { Priority = stored.Priority });
				}
			}
		}

		private class ClientQueue
		{
			public readonly List<StoredMessage> Messages = new List<StoredMessage>();
			public readonly List<Subscription> Subscriptions = new List<Subscription>();
			public readonly List<ConsumerState> Readers = new List<ConsumerState>();

			public void Add(StoredMessage message)
			{
				int at = Messages.FindIndex(m => m.Priority < message.Priority);
				Messages.Insert(at < 0 ? Messages.Count : at, message);
				Deliver();
			}

			/// <summary>Hands the first messages to the readers that wait for one, each on a thread of its own.</summary>
			public void Deliver()
			{
				foreach (ConsumerState reader in Readers)
				{
					if (Messages.Count == 0)
					{
						return;
					}
					if (reader.RequestID == 0)
					{
						continue;
					}
					StoredMessage stored = Messages[0];
					Messages.RemoveAt(0);
					reader.Unacknowledged[stored.Sequence] = stored;
					int requestID = reader.RequestID;
					MessageListener listener = reader.Listener;
					reader.RequestID = 0;
					Later(() => listener(stored.Read(requestID)));
				}
			}
		}

		private class ConsumerState
		{
			public ClientQueue Queue;
			public string Filter;
			public int RequestID;
			public MessageListener Listener;
			public Queue<StoredMessage> Browsed;
			public readonly Dictionary<long, StoredMessage> Unacknowledged = new Dictionary<long, StoredMessage>();
		}

		/// <summary>A message as the broker keeps it: what Message.Serialize wrote (its length, then its bytes).</summary>
		private class StoredMessage
		{
			private readonly byte[] data;
			public readonly long Sequence;
			public readonly long Received = DateTime.UtcNow.Ticks;
			public int Priority;
			public int DeliveryCount;

			public StoredMessage(byte[] data, long sequence)
			{
				this.data = data;
				Sequence = sequence;
			}

			/// <summary>The message, as the reply to a request: length, reply number (0: the last), sequence
			/// number, age, times delivered before, no field positions, then the message's bytes.</summary>
			public Message Read(int requestID)
			{
				int length = data.Length - 4;
				byte[] body = new byte[length];
				Array.Copy(data, 4, body, 0, length);
				int age = (int)((DateTime.UtcNow.Ticks - Received) / TimeSpan.TicksPerSecond);
				return Message.Deserialize(new BrokerReply(requestID, length, 0, Sequence, age, DeliveryCount, 0, body));
			}
		}
	}
}
