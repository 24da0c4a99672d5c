using System;
using System.Collections;
using System.Threading;

using dradaNor.Msg.Util;

using log4net;

namespace dradaNor.Msg.Impl
{
	/// <summary> 
	/// An internal class that used to store a queue of messages. To
	/// preserver correct ordering of messages this uses synchronized
	/// methods and consequentaly may impact performance.
	/// </summary>
	/// <seealso cref="IMessageConsumer" />
    internal class MessageQueue
    {
		/// <summary>
		/// All state is guarded by the lock on queue, which is also the monitor consumers wait on.
		/// </summary>
		private Queue			queue;
		private bool			stopped;
		private bool			closed;
		
		/// <summary> 
		/// Initialises a new instance of <see cref="MessageQueue" />.
		/// </summary>
		public MessageQueue()
		{
		    queue = new Queue();
			// Starts stopped, so Dequeue blocks until Start is called even if messages arrive.
			stopped = true;
		}

		public void Close()
		{
			lock (queue)
			{
			    closed = true;
			    // Wakes every waiter; they return null because the queue is closed.
			    Monitor.PulseAll(queue);
			}
		}
		
		public void Stop()
		{
			lock (queue)
			{
			    stopped = true;
			}
		}
		
		public void Start()
		{
			lock (queue)
			{
			    stopped = false;
			    // Pulses only when messages are pending; otherwise the next Enqueue wakes waiters.
			    if (queue.Count > 0)
			  	{
			        Monitor.PulseAll(queue);
			    }
			}
		}
		
		/// <summary> 
		/// Returns a message from the queue. This is a blocking function.
		/// </summary>
		/// <returns><see cref="Message" />
		/// </returns>
		public Message Dequeue()
		{
			Message message = null;
			lock (queue)
			{
			    while (!closed && (queue.Count == 0 || stopped))
					{
				    Monitor.Wait(queue);
				    }
			    // Returns null only once closed, even if messages remain queued.
			    if (!closed && queue.Count > 0)
			    {
				    message = (Message) queue.Dequeue();
			    }
			}
			return message;
		}
		
		/// <summary> 
		/// Timed version of <see cref="Dequeue()" />. Returns a <see cref="Message" />
		/// from the queue. If no message becomes available 'null' is returned after the
	    /// specified timeout.
		/// 	
		/// </summary>
		/// <param name="timeout">Timeout value in milliseconds.</param>
		/// <returns> removed <see cref="Message" />
		/// </returns> 
		public Message Dequeue(long timeout)
		{
			Message message = null;
			long remainingTimeout = timeout;
			lock (queue)
			{
			    // The remaining time shrinks by the elapsed wall-clock time. For example, a 500 ms
			    // timeout woken after 200 ms while still stopped waits up to 300 ms more. A
			    // timeout of 0 or less does not wait. A queue still stopped at timeout yields
			    // null.
			    while (!closed && (remainingTimeout > 0) && (queue.Count == 0 || stopped))
			    {
				    long lastTime = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
				    Monitor.Wait(queue, (int)remainingTimeout);
				    long now = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
				    remainingTimeout -= (now - lastTime);
			    }
			    if (!closed && !stopped && queue.Count > 0)
			    {
				    message = (Message) queue.Dequeue();
			    }
			}
			return message;
		}
		
		/// <summary> 
		/// Adds a <see cref="Message" /> to the queue.
		/// </summary>
		/// <param name="message">Message to be added to the queue.</param>
		public void Enqueue(Message message)
		{
			lock (queue)
			{
		        queue.Enqueue(message);
		        Monitor.PulseAll(queue);
			}
		}
		
		/// <summary> 
		/// Clears the queue of all messages.
		/// </summary>
		public void Clear()
		{
			lock (queue)
			{
			    queue.Clear();
		    }
		}

		/// <summary>	
		/// Returns the number of messages in the queue.
		/// </summary>
		/// <returns> number of <see cref="Message" />s in the queue 
		/// as <code>int</code>.
		/// </returns>
		public int Count
		{
			get
			{
				lock (queue)
				{
				    return queue.Count;
				}
			}
		}

        public bool Stopped
	    {
			get
			{
				return stopped;
			}
	    }

        public bool Closed
	    {
			get
			{
				return closed;
			}
	    }
    }
}
