/*
 * Stamps outgoing messages with destination, delivery mode, priority, expiration, ID, timestamp
 * and compression settings and hands them to the protocol, singly or as a batch. Defaults come
 * from MsgConfig at construction and can be overridden per call or through properties. Every Send
 * overload funnels into one of two full forms, which check that the producer is open and that
 * arguments are valid before any message is changed. BeginTransaction records the ID passed with
 * each later send, and Dispose or Close marks the producer closed so further sends throw
 * IllegalStateException.
 */
using System;
using System.IO;

using dradaNor.Msg.Protocol;
using dradaNor.Msg.Util;
using dradaNor.Msg.Selector;

using log4net;

namespace dradaNor.Msg.Impl
{
	/// <summary> 
	/// A MessageProducer is used to send messages to a destination.
	/// </summary>
	/// <seealso cref="MessageConsumer" />
    internal class MessageProducer : Actor, IMessageProducer
    {
		private Session				session;
		private Destination			defaultDestination;
		private DeliveryMode		defaultDeliveryMode;
		private bool				disableMessageID;
		private bool				disableMessageTimestamp;
		private bool				disableMessageDestination;
		private int					defaultPriority;
		private long				defaultTimeToLive;
		private bool				closed;
		/// <summary>
		/// Last ID given to BeginTransaction; commit and rollback leave it unchanged, so it goes
		/// with every later send until the next BeginTransaction.
		/// </summary>
		private long				transactionID;
        /// <summary>
        /// -1 turns compression off; any other value is the size a message must exceed to be
        /// compressed.
        /// </summary>
        private int                 compressionThreshold;
        private int                 compressionLevel = MsgConfig.CompressionLevel;

		/// <summary> 
		/// Packages access for this constructor.
		/// </summary>
        /// <param name="protocol">
        /// The <see cref = "dradaNor.Msg.Protocol.IProtocol" /> used.
        /// </param>
        /// <param name="session">
		/// The <see cref = "Session" /> used.
		/// </param>
		/// <param name="destination">
		/// The <see cref = "Destination" /> to which the message is sent.
		/// </param> 
		protected internal MessageProducer(IProtocol protocol, Session session,
			Destination destination) : base(protocol)
		{
			this.session = session;
			this.defaultDestination = destination;
			this.defaultDeliveryMode = MsgConfig.DefaultDeliveryMode;
			this.defaultPriority = MsgConfig.DefaultPriority;
			this.defaultTimeToLive = MsgConfig.DefaultTimeToLive;
			this.disableMessageID = MsgConfig.DisableMessageID;
			this.disableMessageTimestamp = MsgConfig.DisableMessageTimestamp;
			this.disableMessageDestination = MsgConfig.DisableMessageDestination;
            this.compressionThreshold = MsgConfig.CompressionThreshold;
            this.compressionLevel = MsgConfig.CompressionLevel;
			// A producer created without a destination skips the send-permission check; Reconnect
			// repeats the same check for the default destination.
			if (destination != null)
			{
				protocol.CheckSendPermissions(destination.EventTypeName);
			}

			logger.DebugFormat("MessageProducer", this);
		}
		
        public override void Start() 
        {
        }
	
		public override void Stop()
		{
		}
	
		public override void BeginTransaction(long id) 
		{
			this.transactionID = id;
		}
	
		public override void CommitTransaction() 
		{
		}

		public override void RollbackTransaction() 
		{
		}
		
		public override void Reconnect() 
		{
			if (defaultDestination != null)
			{
				protocol.CheckSendPermissions(defaultDestination.EventTypeName);
			}
		}
	
		public void Dispose()
		{
			// Under the lock only the first call logs, sets closed and calls Remove; later calls
			// do nothing.
			lock (this)
			{
				if (!closed)
				{
					logger.DebugFormat("Dispose", this);
					this.closed = true;

					this.Remove();
				}
			}
		}

		public override void Close()
		{
			Dispose();
		}
	
		public void Send(IMessage message)
		{
			Send(message, defaultDeliveryMode, defaultPriority, defaultTimeToLive);
		}

		public void Send(IDestination destination, IMessage message)
		{
			Send(destination, message, defaultDeliveryMode, defaultPriority, defaultTimeToLive);
		}

		public void Send(IMessage message, DeliveryMode deliveryMode, int priority, 
			long timeToLive)
		{
			// Uses the default destination; if the producer has none, the full overload throws
			// InvalidDestinationException.
			Send((IDestination)defaultDestination, message, deliveryMode, priority, timeToLive);
		}

		public void Send(IDestination destination, IMessage message, DeliveryMode deliveryMode, 
			int priority, long timeToLive)
		{
			// Checks run before the message is touched: closed state, null destination, null
			// message, then a priority outside 0 to 9 inclusive.
			CheckState();
			if (destination == null)
			{
				throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
			}
			if (message == null)
			{
				throw new MessageFormatException("MessageFormatException.NullMessage");
			}
			if (priority < 0 || priority > 9)
			{
				throw new InvalidMessagePriorityException("Message priority must be between [0-9]");
			}

            message.MsgDestination = destination;
            message.MsgDeliveryMode = deliveryMode;
            message.MsgPriority = priority;

            // Expiration is absolute time from Time.CurrentMillis: a timeToLive of 5000 sent at
            // 1,000,000 gives 1,005,000; zero or a negative value sets 0.
            if (timeToLive > 0)
            {
                long expiration = Time.CurrentMillis() + timeToLive;
                message.MsgExpiration = expiration;
            }
            else
            {
                message.MsgExpiration = 0;
            }
			// Disabling IDs or timestamps writes null or 0 rather than leaving an earlier value on
			// a reused message.
			if (disableMessageID)
			{
				message.MsgMessageID = null;
			}
			else
			{
                message.MsgMessageID = protocol.GenerateMessageID();
			}

			if (disableMessageTimestamp)
			{
                message.MsgTimestamp = 0;
			}
			else
			{
                message.MsgTimestamp = Time.CurrentMillis();
			}

            // Example: threshold 1024 with a message size of 2000 sets Compression true, a size of
            // exactly 1024 leaves it false, and threshold 0 compresses any message of non-zero
            // size; at -1 neither the level nor the flag is touched.
            if (compressionThreshold != -1)
            {
                message.CompressionLevel = compressionLevel;

                // Set compression flag iff message size is greater than threshold
                message.Compression = compressionThreshold < message.Size;
            }

			// The cast requires this library's Message class; any other IMessage implementation
			// throws InvalidCastException.
			protocol.Send((Message)message, transactionID);
		}

        public void Send(IMessage[] messages)
        {
            Send(messages, defaultDeliveryMode, defaultPriority, defaultTimeToLive);
        }

        public void Send(IDestination destination, IMessage[] messages)
        {
            Send(destination, messages, defaultDeliveryMode, defaultPriority, defaultTimeToLive);
        }

        public void Send(IMessage[] messages, DeliveryMode deliveryMode, int priority,
                                 long timeToLive)
        {
            Send((IDestination) defaultDestination, messages, deliveryMode, priority, timeToLive);
        }

        public void Send(IDestination destination, IMessage[] messages, DeliveryMode deliveryMode,
                                 int priority, long timeToLive)
        {
            CheckState();
            if (destination == null)
            {
                throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
            }
            if (messages == null)
            {
                throw new MessageFormatException("MessageFormatException.NullMessage");
            }
            if (priority < 0 || priority > 9)
            {
                throw new InvalidMessagePriorityException("Message priority must be between [0-9]");
            }
            // Every element is checked for null before any is modified, so a null anywhere leaves
            // the whole array unchanged and nothing is sent.
            for (int i = 0; i < messages.Length; i++)
            {
                if (messages[i] == null)
                {
                    throw new MessageFormatException("MessageFormatException.NullMessage");
                }
            }
            for (int i = 0; i < messages.Length; i++)
            {
                messages[i].MsgDestination = destination;
                messages[i].MsgDeliveryMode = deliveryMode;
                messages[i].MsgPriority = priority;

                // Expiration, timestamp and ID are computed per message inside the loop, so
                // messages in one batch can carry slightly different times.
                if (timeToLive > 0)
                {
                    long expiration = Time.CurrentMillis() + timeToLive;
                    messages[i].MsgExpiration = expiration;
                }
                else
                {
                    messages[i].MsgExpiration = 0;
                }
                if (disableMessageID)
                {
                    messages[i].MsgMessageID = null;
                }
                else
                {
                    messages[i].MsgMessageID = protocol.GenerateMessageID();
                }

                if (disableMessageTimestamp)
                {
                    messages[i].MsgTimestamp = 0;
                }
                else
                {
                    messages[i].MsgTimestamp = Time.CurrentMillis();
                }

                if (!(compressionThreshold == -1))
                {
                    messages[i].CompressionLevel = compressionLevel;

                    // Set compression flag iff message size is greater than threshold
                    messages[i].Compression = compressionThreshold < messages[i].Size;
                }
            }

            //Send the batch of messages only if all the messages are valid
            protocol.Send(messages,transactionID, destination, deliveryMode);
        }

        public DeliveryMode DeliveryMode
        {
			get
			{
				return defaultDeliveryMode;
			}
			set
			{
			    defaultDeliveryMode = value;
		    }
	    }

	    public IDestination Destination
	    {
            get { return defaultDestination; }
        }

        public bool DisableMessageID
        {
			get
			{
				return disableMessageID;
			}
			set
			{
			    disableMessageID = value;
		    }
	    }

	    public bool DisableMessageTimestamp
        {
			get
			{
				return disableMessageTimestamp;
			}
			set
			{
			    disableMessageTimestamp = value;
		    }
	    }

        public int Priority
        {
			get
			{
				return defaultPriority;
			}
			set
			{
				// Same 0 to 9 range as the per-call check, so the default priority alone never
				// makes Send fail.
				if (value < 0 || value > 9)
				{
					throw new InvalidMessagePriorityException("Message priority must be between [0-9]");
				}

				defaultPriority = value;
			}
	    }

        
        public long TimeToLive 
        {
			get
			{
				return defaultTimeToLive;
			}
            set
            {
				// Zero is accepted and makes sent messages carry expiration 0.
				if (value < 0)
				{
					throw new ArgumentException(Convert.ToString(value));
				}

				defaultTimeToLive = value;
            }
        }

        public int CompressionThreshold
        {
            get
            {
                return compressionThreshold;
            }
            set
            {
                // -1 is the lowest accepted value and turns compression off.
                if (value < -1)
                {
                    throw new ArgumentException(Convert.ToString(value));
                }
                compressionThreshold = value;
            }
        }

        public Stream GetOutputStream(int packetSize)
        {
            CheckState();
            // The stream needs a packet size of at least 1 and a default destination, and is built
            // around this producer.
            if (packetSize < 1)
                throw new ArgumentOutOfRangeException("packetSize", "Packet size should be greater than 0");
            if (defaultDestination == null)
            {
                throw new InvalidDestinationException("InvalidDestinationException.NullDestination");
            }
            return new MsgOutputStream(this,packetSize);
        }

        public int CompressionLevel
        {
            get
            {
                return compressionLevel;
            }
            set
            {
                // Not range checked here; the value is copied onto each message only while
                // compressionThreshold is not -1.
                compressionLevel = value;
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        private void CheckState()
        {
			lock (this)
			{
				// Takes the same lock as Dispose, so the closed flag is read consistently with a
				// concurrent close.
				if (closed)
				{
				    throw new IllegalStateException("IllegalStateException.Closed");
				}
			}
		}
		
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
