using System;
using System.Collections;
using System.Text;

using dradaNor.Msg.Protocol;
using dradaNor.Msg.Selector;

using log4net;

namespace dradaNor.Msg.Impl
{
	/// <summary> 
	/// A client uses a QueueBrowser to look at message on the queue without
	/// removing it.
	/// <p>
	/// The IEnumerator method getEnumerator returns an Enumerator that can enumerate
	/// through all the messages currently on the queue.
	/// </p>
	/// Since this implements <see cref="IEnumerable "/> it has a <code>getEnumerator()</code>
	/// method that returns <see cref="IEnumerator "/>. It is used to get an
	/// enumerator that traverses all messages currently on the queue.
	/// </summary>
	/// <seealso> IQueueBrowser
	/// </seealso>
    internal class QueueBrowser : Actor, IQueueBrowser
    {
		private int 			consumerID;
		private Destination		queue;
		private string			messageSelector;
        private string          brokerFilter;
		private bool			closed;
		
        protected internal QueueBrowser(IProtocol protocol, Destination queue,
			string messageSelector) : base(protocol)
		{
			// The selector is translated to a broker filter once, here. The consumer is registered
			// on construction and released only by Dispose.
			this.queue = queue;
			this.messageSelector = messageSelector;
            this.brokerFilter = JmsSelector.JmsSelectorToBrokerFilter(messageSelector);
			consumerID = protocol.CreateConsumer(queue.Name,true);
		}
		
		/// <summary> 
		/// Start the asynchronous delivery of messages.
		/// </summary>
		public override void Start()
		{
		}
	
		/// <summary> 
		/// Stop the asynchronous delivery of messages.
		/// </summary>
		public override void Stop()
		{
		}
	
		public override void BeginTransaction(long id) 
		{
		}
	
		public override void CommitTransaction() 
		{
		}

		public override void RollbackTransaction() 
		{
		}
		
		public override void Reconnect() 
		{
			// Replaces the consumer id; Browse and EndBrowse always use the current one.
			consumerID = protocol.CreateConsumer(queue.Name,true);
		}
	
		/// <summary> 
		/// Cease the asynchronous delivery of messages for this 
		/// <see cref="QueueBrowser" />.
		/// </summary>
		public void Dispose()
		{
			// Closing a second time does nothing, so the consumer is closed on the broker only
			// once.
			lock (this)
			{
				if (!closed)
				{
					closed = true;
					protocol.Close(this.consumerID);
				}
			}
		}

		/// <summary> 
		/// Cease the asynchronous delivery of messages. Explicitly
		/// closing a <see cref="QueueBrowser" /> results in the same 
		/// as calling method <see cref="Dispose()" />.
		/// </summary>
		public override void Close()
		{
			Dispose();
		}
	
		/// <summary> 
		/// Returns the queue this queue browser is browsing.
		/// </summary>
		/// <returns>the queue
		/// </returns>
		public IDestination Queue
		{
		    get
		    {
		        return queue;
		    }
		}
	
		/// <summary> 
		/// Returns this queue browser's message selector.
		/// </summary>
		/// <returns>the message selector for this browser or null if no
		/// message selector exists for the browser
		/// </returns>
		public string MessageSelector 
		{
		    get
		    {
		        return messageSelector;
		    }
		}
		
		/// <summary> 
		/// Returns an enumerator that can enumerate the messages currently on the queue.
		/// </summary>
		/// <returns> enumerator for messages on queue. Since this object implements 
		/// <see cref="IEnumerator" /> it will have a <code>GetEnumerator</code> method
		/// that can be used to access messages on the queue.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			// Each call begins a separate browse on the broker, so enumerators do not share a
			// position.
			lock (this)
			{
			    CheckState();
			    return new QueueBrowserEnumerator(this);
			}
		}

        public override System.String ToString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder(GetType().FullName);

			str.Append("[");
			str.Append("Queue=");
			str.Append(queue);
			str.Append(" MessageSelector=");
			str.Append((MessageSelector != null)?MessageSelector:"<null>");
			str.Append("]");
			return str.ToString();
		}
		
		private void CheckState()
		{
			lock (this)
			{
				if (closed)
				{
				    throw new IllegalStateException("IllegalStateException.Closed");
				}
			}
		}

		private int BeginBrowse(string filter)
		    {
		    return protocol.BeginBrowse(this.consumerID,queue.Name,filter);
		    }
		
		private void EndBrowse(int id) 
		    {
		    protocol.EndBrowse(this.consumerID,queue.Name,id);
		    }

		private Message Browse(int id)
		    {
		    return protocol.Browse(consumerID,queue.Name,id);
		    }

		/// <summary> 
		/// Internal class that implements <code>IEnumerator.</code>
        /// <seealso cref="IEnumerator" />
		/// </summary>
		class QueueBrowserEnumerator : IEnumerator
                {
				private bool		exhausted;
				private Message	currentMessage;
				private QueueBrowser queueBrowser;
				private int browseID;

				public QueueBrowserEnumerator(QueueBrowser qb)
                    {
				    this.queueBrowser = qb;
				    // The browse begins when the enumerator is created, not on the first MoveNext.
				    this.browseID = queueBrowser.BeginBrowse(queueBrowser.brokerFilter);
                    }
			
				public void Reset()
		        {
					this.currentMessage = null;
					// Once exhausted, the browse has already been ended, so it is ended here only
					// if still open.
					if (!exhausted)
						queueBrowser.EndBrowse(this.browseID);;
					this.exhausted = false;
				    this.browseID = queueBrowser.BeginBrowse(queueBrowser.brokerFilter);
				}
			
				public object Current
				{
					get
					{
						// Throws before the first MoveNext and after the end of the queue.
						if (currentMessage == null)
						{
							throw new System.InvalidOperationException();
						}
						return currentMessage;
					}
				}
			
				public bool MoveNext()
		        {
					// Once exhausted, EndBrowse has been sent exactly once. Later calls return
					// false without contacting the broker.
					if (!queueBrowser.closed && !this.exhausted)
					{
						if ((this.currentMessage = queueBrowser.Browse(browseID)) == null)
						{
							// a null has been returned so there are no more messages
							this.exhausted = true;
							queueBrowser.EndBrowse(this.browseID);;
						}
					}
					else
					{
						this.currentMessage = null;
					}
					return !(this.currentMessage == null);
				}
                }
    }
}
