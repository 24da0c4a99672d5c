// Replacement for Apache NMS (namespaces Apache.NMS and Apache.NMS.Util, with its ActiveMQ provider), which
// NuGet does not serve here, with the members that 274_PelroRioServicesWCFMQService calls (and Receive, by
// which a caller reads a queue). No ActiveMQ broker can be had here either, so the broker lives in this
// process: a queue is named by the broker's addresses (the tcp/ssl host:port list of the connect URI) and
// the queue's name. A transacted session's sends reach the queue at Commit and are dropped at Rollback or
// Close; a consumer's listener is called on a thread of its own once the connection is started, and in a
// transacted session a message whose listener throws or is rolled back is delivered again, up to six times,
// then moved to the broker's ActiveMQ.DLQ, as ActiveMQ does. A message past its time to live is discarded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Apache.NMS
{
    public enum AcknowledgementMode { AutoAcknowledge, DupsOkAcknowledge, ClientAcknowledge, Transactional, IndividualAcknowledge }

    public enum MsgDeliveryMode { Persistent, NonPersistent }

    public enum MsgPriority { Lowest, VeryLow, Low, AboveLow, BelowNormal, Normal, AboveNormal, High, VeryHigh, Highest }

    public delegate void MessageListener(IMessage message);

    public delegate void ConnectionInterruptedListener();

    public delegate void ConnectionResumedListener();

    public class NMSException : Exception
    {
        public NMSException(string message) : base(message) { }
    }

    public interface IStartable
    {
        void Start();
    }

    public interface IDestination
    {
    }

    public interface IQueue : IDestination
    {
        string QueueName { get; }
    }

    public interface IPrimitiveMap
    {
        void SetString(string key, string value);
        string GetString(string key);
    }

    public interface IMessage
    {
        IPrimitiveMap Properties { get; }
    }

    public interface IMapMessage : IMessage
    {
        IPrimitiveMap Body { get; }
    }

    public interface IConnectionFactory
    {
        IConnection CreateConnection();
    }

    public interface IConnection : IStartable, IDisposable
    {
        event ConnectionInterruptedListener ConnectionInterruptedListener;
        event ConnectionResumedListener ConnectionResumedListener;
        ISession CreateSession(AcknowledgementMode acknowledgementMode);
        void Close();
    }

    public interface ISession : IDisposable
    {
        IQueue GetQueue(string name);
        IMapMessage CreateMapMessage();
        IMessageProducer CreateProducer(IDestination destination);
        IMessageConsumer CreateConsumer(IDestination destination);
        void Commit();
        void Rollback();
        void Close();
    }

    public interface IMessageProducer : IDisposable
    {
        MsgDeliveryMode DeliveryMode { get; set; }
        void Send(IMessage message, MsgDeliveryMode deliveryMode, MsgPriority priority, TimeSpan timeToLive);
        void Close();
    }

    public interface IMessageConsumer : IDisposable
    {
        event MessageListener Listener;
        IMessage Receive(TimeSpan timeout);
        void Close();
    }

    /// <summary>Makes connections to the broker that the URI names (activemq:failover:(tcp://host:port,...)).</summary>
    public class NMSConnectionFactory : IConnectionFactory
    {
        private readonly string _broker;

        public NMSConnectionFactory(Uri uri)
        {
            var addresses = Regex.Matches(uri.OriginalString, @"(?:tcp|ssl)://([^?,)/]+)").Cast<Match>().Select(m => m.Groups[1].Value.ToLowerInvariant()).ToList();
            if (addresses.Count == 0) throw new NMSException("No broker address in " + uri);
            _broker = string.Join(",", addresses);
        }

        public IConnection CreateConnection()
        {
            return new Connection(_broker);
        }
    }

    internal sealed class PrimitiveMap : IPrimitiveMap
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void SetString(string key, string value) { _values[key] = value; }

        public string GetString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }
    }

    internal sealed class MapMessage : IMapMessage
    {
        public IPrimitiveMap Properties { get; } = new PrimitiveMap();
        public IPrimitiveMap Body { get; } = new PrimitiveMap();
        internal DateTime Expires = DateTime.MaxValue;
        internal int Redeliveries;
    }

    internal sealed class Queue : IQueue
    {
        public Queue(string name) { QueueName = name; }
        public string QueueName { get; }
        public override string ToString() { return "queue://" + QueueName; }
    }

    /// <summary>The queues of every broker that this process has reached.</summary>
    internal static class Broker
    {
        private static readonly Dictionary<string, LinkedList<MapMessage>> Queues = new Dictionary<string, LinkedList<MapMessage>>();

        private static LinkedList<MapMessage> Of(string broker, string queue)
        {
            LinkedList<MapMessage> list;
            if (!Queues.TryGetValue(broker + "/" + queue, out list)) Queues[broker + "/" + queue] = list = new LinkedList<MapMessage>();
            return list;
        }

        internal static void Put(string broker, string queue, MapMessage message, bool first = false)
        {
            lock (Queues)
            {
                if (first) Of(broker, queue).AddFirst(message); else Of(broker, queue).AddLast(message);
                Monitor.PulseAll(Queues);
            }
        }

        /// <summary>The next message of the queue, waiting up to the timeout; null when none comes or the wait is stopped.</summary>
        internal static MapMessage Take(string broker, string queue, TimeSpan timeout, Func<bool> stopped)
        {
            DateTime until = DateTime.UtcNow + timeout;
            lock (Queues)
            {
                while (!stopped())
                {
                    var list = Of(broker, queue);
                    while (list.Count > 0)
                    {
                        MapMessage message = list.First.Value;
                        list.RemoveFirst();
                        if (message.Expires > DateTime.UtcNow) return message;
                    }
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return null;
                    Monitor.Wait(Queues, left < TimeSpan.FromMilliseconds(200) ? left : TimeSpan.FromMilliseconds(200));
                }
                return null;
            }
        }
    }

    internal sealed class Connection : IConnection
    {
        internal readonly string Broker;
        internal volatile bool Started, Closed;
        private readonly List<Session> _sessions = new List<Session>();

        public Connection(string broker) { Broker = broker; }

        /// <summary>
        /// Neither event is ever raised in this stub; NMS raises them when a failover transport
        /// loses and then regains its broker.
        /// </summary>
        public event ConnectionInterruptedListener ConnectionInterruptedListener;
        public event ConnectionResumedListener ConnectionResumedListener;

        public ISession CreateSession(AcknowledgementMode acknowledgementMode)
        {
            if (Closed) throw new NMSException("The connection is closed.");
            var session = new Session(this, acknowledgementMode);
            lock (_sessions) _sessions.Add(session);
            return session;
        }

        public void Start() { Started = true; }

        public void Close()
        {
            if (Closed) return;
            Closed = true;
            lock (_sessions) foreach (var session in _sessions.ToList()) session.Close();
        }

        public void Dispose() { Close(); }
    }

    internal sealed class Session : ISession
    {
        internal readonly Connection Connection;
        private readonly bool _transacted;
        private readonly List<KeyValuePair<string, MapMessage>> _sent = new List<KeyValuePair<string, MapMessage>>();
        private readonly List<KeyValuePair<string, MapMessage>> _received = new List<KeyValuePair<string, MapMessage>>();
        private readonly List<Consumer> _consumers = new List<Consumer>();
        internal volatile bool Closed;

        public Session(Connection connection, AcknowledgementMode mode)
        {
            Connection = connection;
            _transacted = mode == AcknowledgementMode.Transactional;
        }

        public IQueue GetQueue(string name) { return new Queue(name); }

        public IMapMessage CreateMapMessage() { return new MapMessage(); }

        public IMessageProducer CreateProducer(IDestination destination) { return new Producer(this, (IQueue)destination); }

        public IMessageConsumer CreateConsumer(IDestination destination)
        {
            var consumer = new Consumer(this, (IQueue)destination);
            lock (_consumers) _consumers.Add(consumer);
            return consumer;
        }

        internal void Sent(string queue, MapMessage message)
        {
            if (Closed) throw new NMSException("The session is closed.");
            if (!_transacted) { NMS.Broker.Put(Connection.Broker, queue, message); return; }
            lock (_sent) _sent.Add(new KeyValuePair<string, MapMessage>(queue, message));
        }

        internal void Received(string queue, MapMessage message)
        {
            if (_transacted) lock (_received) _received.Add(new KeyValuePair<string, MapMessage>(queue, message));
        }

        public void Commit()
        {
            if (!_transacted) throw new NMSException("The session is not transacted.");
            lock (_sent)
            {
                foreach (var sent in _sent) NMS.Broker.Put(Connection.Broker, sent.Key, sent.Value);
                _sent.Clear();
            }
            lock (_received) _received.Clear();
        }

        /// <summary>Drops the sends of the transaction and gives its received messages back (to the DLQ after six redeliveries).</summary>
        public void Rollback()
        {
            lock (_sent) _sent.Clear();
            lock (_received)
            {
                foreach (var received in _received)
                {
                    if (++received.Value.Redeliveries > 6) NMS.Broker.Put(Connection.Broker, "ActiveMQ.DLQ", received.Value);
                    else NMS.Broker.Put(Connection.Broker, received.Key, received.Value, true);
                }
                _received.Clear();
            }
        }

        public void Close()
        {
            if (Closed) return;
            lock (_consumers) foreach (var consumer in _consumers) consumer.Close();
            if (_transacted) Rollback();
            Closed = true;
        }

        public void Dispose() { Close(); }
    }

    internal sealed class Producer : IMessageProducer
    {
        private readonly Session _session;
        private readonly IQueue _queue;

        public Producer(Session session, IQueue queue) { _session = session; _queue = queue; }

        public MsgDeliveryMode DeliveryMode { get; set; }

        /// <summary>
        /// deliveryMode and priority are ignored here, whereas ActiveMQ sends both with the
        /// message.
        /// </summary>
        public void Send(IMessage message, MsgDeliveryMode deliveryMode, MsgPriority priority, TimeSpan timeToLive)
        {
            var map = (MapMessage)message;
            if (timeToLive > TimeSpan.Zero) map.Expires = DateTime.UtcNow + timeToLive;
            _session.Sent(_queue.QueueName, map);
        }

        /// <summary>
        /// Closing does nothing here, so a later Send still goes through; an ActiveMQ producer
        /// refuses sends once it is closed.
        /// </summary>
        public void Close() { }

        public void Dispose() { Close(); }
    }

    internal sealed class Consumer : IMessageConsumer
    {
        private readonly Session _session;
        private readonly IQueue _queue;
        private volatile bool _closed;
        private Thread _dispatcher;
        private MessageListener _listener;

        public Consumer(Session session, IQueue queue) { _session = session; _queue = queue; }

        private bool Stopped() { return _closed || _session.Closed || _session.Connection.Closed; }

        public event MessageListener Listener
        {
            add
            {
                _listener += value;
                if (_dispatcher != null) return;
                _dispatcher = new Thread(Dispatch) { IsBackground = true, Name = "NMS consumer " + _queue.QueueName };
                _dispatcher.Start();
            }
            remove { _listener -= value; }
        }

        private void Dispatch()
        {
            while (!Stopped())
            {
                if (!_session.Connection.Started) { Thread.Sleep(50); continue; }
                MapMessage message = Broker.Take(_session.Connection.Broker, _queue.QueueName, TimeSpan.FromSeconds(1), Stopped);
                if (message == null) continue;
                _session.Received(_queue.QueueName, message);
                try
                {
                    _listener?.Invoke(message);
                }
                catch (Exception)
                {
                    _session.Rollback();
                }
            }
        }

        /// <summary>
        /// Receive works here beside a listener, and both take from the same queue; ActiveMQ
        /// refuses a synchronous receive on a consumer that has a listener set.
        /// </summary>
        public IMessage Receive(TimeSpan timeout)
        {
            MapMessage message = Broker.Take(_session.Connection.Broker, _queue.QueueName, timeout, Stopped);
            if (message != null) _session.Received(_queue.QueueName, message);
            return message;
        }

        public void Close() { _closed = true; }

        public void Dispose() { Close(); }
    }
}

namespace Apache.NMS.Util
{
    public static class SessionUtil
    {
        /// <summary>The destination that the name gives: "queue://name" or a plain name is a queue.</summary>
        public static IDestination GetDestination(ISession session, string destinationName)
        {
            const string prefix = "queue://";
            return session.GetQueue(destinationName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? destinationName.Substring(prefix.Length) : destinationName);
        }
    }
}
