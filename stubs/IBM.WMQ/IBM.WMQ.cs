// Replacement for IBM's MQ classes for .NET (namespace IBM.WMQ, amqmdnet.dll), which can't be had here,
// with the members that 015_MQService calls. No IBM MQ queue manager can be had here either, so the
// queue managers live in this process: a queue is named by host:port, queue manager and queue name, and
// holds the messages put on it until a get takes them (MQ semantics: a new message id is made when none
// is given, gets match on message or correlation id, wait up to WaitInterval, fail with reason 2033 when
// no message comes, and expired messages are discarded).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace IBM.WMQ
{
    public static class MQConstants
    {
        public const string HOST_NAME_PROPERTY = "hostname";
        public const string CHANNEL_PROPERTY = "channel";
        public const string PORT_PROPERTY = "port";
        public const string TRANSPORT_PROPERTY = "transport";
        public const string USER_ID_PROPERTY = "userID";
        public const string PASSWORD_PROPERTY = "password";
        public const string TRANSPORT_MQSERIES_CLIENT = "MQSeries Client";
        public const string TRANSPORT_MQSERIES_MANAGED = "MQSeries Managed Client";

        public const int MQOO_INPUT_AS_Q_DEF = 1;
        public const int MQOO_BROWSE = 8;
        public const int MQOO_OUTPUT = 16;
        public const int MQOO_INQUIRE = 32;
        public const int MQOO_FAIL_IF_QUIESCING = 8192;
        public const int MQOO_BIND_NOT_FIXED = 32768;

        public const int MQMT_REQUEST = 1;
        public const int MQMT_REPLY = 2;
        public const int MQMT_REPORT = 4;
        public const int MQMT_DATAGRAM = 8;
        public const int MQRO_NONE = 0;
        public const string MQFMT_STRING = "MQSTR   ";

        public const int MQGMO_WAIT = 1;
        public const int MQGMO_FAIL_IF_QUIESCING = 8192;
        public const int MQMO_NONE = 0;
        public const int MQMO_MATCH_MSG_ID = 1;
        public const int MQMO_MATCH_CORREL_ID = 2;
        public const int MQWI_UNLIMITED = -1;

        public const int MQCC_FAILED = 2;
        public const int MQRC_NO_MSG_AVAILABLE = 2033;
        public const int MQRC_HCONN_ERROR = 2018;
        public const int MQRC_HOBJ_ERROR = 2019;
        public const int MQRC_NOT_OPEN_FOR_INPUT = 2037;
        public const int MQRC_NOT_OPEN_FOR_OUTPUT = 2039;
    }

    // A class with static fields (as IBM's is), so that a caller may also hold a field of its type.
    public class MQEnvironment
    {
        public static string Hostname;
        public static int Port = 1414;
        /// <summary>
        /// Channel and the two SSL settings are never read by this stub, so no channel or TLS
        /// session is set up as with IBM MQ; only Hostname and Port are used, in naming a queue.
        /// </summary>
        public static string Channel;
        public static string SSLCipherSpec;
        public static string SSLKeyRepository;
    }

    [Serializable]
    public class MQException : Exception
    {
        public MQException(int compCode, int reason) : this(compCode, reason, null) { }

        public MQException(int compCode, int reason, object inner)
            : base("MQRC " + reason, inner as Exception)
        {
            CompCode = compCode;
            Reason = reason;
        }

        protected MQException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CompCode = info.GetInt32("CompCode");
            Reason = info.GetInt32("Reason");
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("CompCode", CompCode);
            info.AddValue("Reason", Reason);
        }

        public int CompCode { get; }
        public int Reason { get; }
        public int ReasonCode { get { return Reason; } }
    }

    public class MQGetMessageOptions
    {
        public int Options { get; set; }
        public int MatchOptions { get; set; } = MQConstants.MQMO_MATCH_MSG_ID | MQConstants.MQMO_MATCH_CORREL_ID;
        public int WaitInterval { get; set; }
    }

    public class MQMessage
    {
        internal static readonly byte[] None = new byte[24];
        private byte[] _data = new byte[0];
        private int _cursor;

        public byte[] MessageId { get; set; } = (byte[])None.Clone();
        public byte[] CorrelationId { get; set; } = (byte[])None.Clone();
        public int CharacterSet { get; set; } = 1208;
        public int Encoding { get; set; } = 546;
        public string Format { get; set; } = "        ";
        public int MessageType { get; set; } = MQConstants.MQMT_DATAGRAM;
        public int Priority { get; set; } = -1;
        /// <summary>In tenths of a second; -1 never expires.</summary>
        public int Expiry { get; set; } = -1;
        public int Report { get; set; }
        public string ReplyToQueueName { get; set; }
        public string ReplyToQueueManagerName { get; set; }
        internal DateTime PutTime;

        /// <summary>Bytes left to read.</summary>
        public int DataLength { get { return _data.Length - _cursor; } }

        private System.Text.Encoding TextEncoding
        {
            get { return CharacterSet == 1200 ? System.Text.Encoding.Unicode : System.Text.Encoding.GetEncoding(CharacterSet == 1208 || CharacterSet == 0 ? 65001 : CharacterSet); }
        }

        private void Append(byte[] bytes)
        {
            _data = _data.Concat(bytes).ToArray();
        }

        /// <summary>Writes the text in the message's character set.</summary>
        public void WriteString(string value)
        {
            Append(TextEncoding.GetBytes(value));
        }

        /// <summary>Writes each character as one byte.</summary>
        public void WriteBytes(string value)
        {
            Append(value.Select(c => (byte)c).ToArray());
        }

        /// <summary>Reads the given number of characters in the message's character set.</summary>
        public string ReadString(int length)
        {
            var enc = TextEncoding;
            int take = 0, chars = 0;
            var decoder = enc.GetDecoder();
            var one = new char[2];
            while (chars < length && _cursor + take < _data.Length)
            {
                chars += decoder.GetChars(_data, _cursor + take, 1, one, 0, false);
                take++;
            }
            string s = enc.GetString(_data, _cursor, take);
            _cursor += take;
            return s;
        }

        internal MQMessage Copy()
        {
            var m = (MQMessage)MemberwiseClone();
            m._cursor = 0;
            return m;
        }

        internal void CopyFrom(MQMessage m)
        {
            MessageId = m.MessageId; CorrelationId = m.CorrelationId; CharacterSet = m.CharacterSet; Encoding = m.Encoding;
            Format = m.Format; MessageType = m.MessageType; Priority = m.Priority; Expiry = m.Expiry; Report = m.Report;
            ReplyToQueueName = m.ReplyToQueueName; ReplyToQueueManagerName = m.ReplyToQueueManagerName; PutTime = m.PutTime;
            _data = m._data; _cursor = 0;
        }

        internal static bool IsNone(byte[] id)
        {
            return id == null || id.All(b => b == 0);
        }
    }

    public class MQQueueManager
    {
        private static readonly Dictionary<string, List<MQMessage>> Queues = new Dictionary<string, List<MQMessage>>();
        private readonly string _host;
        private readonly int _port;

        public MQQueueManager(string queueManagerName)
            : this(queueManagerName, MQEnvironment.Hostname, MQEnvironment.Port) { }

        /// <summary>
        /// Only the host name and port are read from the properties; channel, transport, user id
        /// and password are ignored, so no credential is checked, as an IBM MQ client connection
        /// would do.
        /// </summary>
        public MQQueueManager(string queueManagerName, Hashtable properties)
            : this(queueManagerName, properties[MQConstants.HOST_NAME_PROPERTY] as string,
                   properties[MQConstants.PORT_PROPERTY] == null ? 1414 : Convert.ToInt32(properties[MQConstants.PORT_PROPERTY])) { }

        /// <summary>
        /// The connection always succeeds because nothing is contacted: a wrong host or port gives
        /// a new, empty set of queues instead of the connection failure IBM MQ reports.
        /// </summary>
        private MQQueueManager(string queueManagerName, string host, int port)
        {
            Name = queueManagerName ?? "";
            _host = string.IsNullOrWhiteSpace(host) ? "localhost" : host;
            _port = port;
            IsConnected = true;
            OpenStatus = true;
        }

        public string Name { get; private set; }
        public bool IsConnected { get; private set; }
        public bool OpenStatus { get; private set; }

        public void Connect(string queueManagerName)
        {
            Name = queueManagerName ?? "";
            IsConnected = true;
            OpenStatus = true;
        }

        public void Close() { OpenStatus = false; }

        public void Disconnect() { IsConnected = false; OpenStatus = false; }

        public MQQueue AccessQueue(string queueName, int openOptions)
        {
            return AccessQueue(queueName, openOptions, Name, null, null);
        }

        /// <summary>
        /// The dynamic queue name and alternate user id are ignored, so a model queue opens as a
        /// plain queue of that name and no alternate user authority is checked, unlike IBM MQ.
        /// </summary>
        public MQQueue AccessQueue(string queueName, int openOptions, string queueManagerName, string dynamicQueueName, string alternateUserId)
        {
            if (!IsConnected)
                throw new MQException(MQConstants.MQCC_FAILED, MQConstants.MQRC_HCONN_ERROR);
            string key = _host + ":" + _port + "/" + (string.IsNullOrEmpty(queueManagerName) ? Name : queueManagerName) + "/" + queueName;
            List<MQMessage> messages;
            lock (Queues)
            {
                if (!Queues.TryGetValue(key, out messages))
                    Queues[key] = messages = new List<MQMessage>();
            }
            return new MQQueue(this, messages, openOptions);
        }
    }

    public class MQQueue
    {
        private readonly MQQueueManager _manager;
        private readonly List<MQMessage> _messages;
        private readonly int _openOptions;
        private static long _lastId;

        internal MQQueue(MQQueueManager manager, List<MQMessage> messages, int openOptions)
        {
            _manager = manager;
            _messages = messages;
            _openOptions = openOptions;
            IsOpen = true;
        }

        public bool IsOpen { get; private set; }

        public void Close() { IsOpen = false; }

        public int CurrentDepth
        {
            // No open option is checked here, while IBM MQ needs the queue opened with
            // MQOO_INQUIRE before its depth can be read.
            get { lock (_messages) { RemoveExpired(); return _messages.Count; } }
        }

        private void Check(int neededOption, int reason)
        {
            if (!IsOpen || !_manager.IsConnected)
                throw new MQException(MQConstants.MQCC_FAILED, MQConstants.MQRC_HOBJ_ERROR);
            if ((_openOptions & neededOption) == 0)
                throw new MQException(MQConstants.MQCC_FAILED, reason);
        }

        /// <summary>Puts a copy of the message; a message without an id gets a new unique one.</summary>
        public void Put(MQMessage message)
        {
            Check(MQConstants.MQOO_OUTPUT, MQConstants.MQRC_NOT_OPEN_FOR_OUTPUT);
            if (MQMessage.IsNone(message.MessageId))
            {
                var id = new byte[24];
                Encoding.ASCII.GetBytes("AMQ ").CopyTo(id, 0);
                BitConverter.GetBytes(Interlocked.Increment(ref _lastId)).CopyTo(id, 8);
                BitConverter.GetBytes(DateTime.UtcNow.Ticks).CopyTo(id, 16);
                message.MessageId = id;
            }
            var stored = message.Copy();
            stored.PutTime = DateTime.UtcNow;
            lock (_messages)
            {
                _messages.Add(stored);
                Monitor.PulseAll(_messages);
            }
        }

        /// <summary>
        /// Takes the first message matching the ids that the options select (an id left empty matches
        /// any), waiting up to WaitInterval milliseconds with MQGMO_WAIT.
        /// </summary>
        public void Get(MQMessage message, MQGetMessageOptions options)
        {
            Check(MQConstants.MQOO_INPUT_AS_Q_DEF, MQConstants.MQRC_NOT_OPEN_FOR_INPUT);
            bool wait = (options.Options & MQConstants.MQGMO_WAIT) != 0;
            DateTime until = options.WaitInterval < 0 ? DateTime.MaxValue : DateTime.UtcNow.AddMilliseconds(options.WaitInterval);
            lock (_messages)
            {
                while (true)
                {
                    RemoveExpired();
                    // The first match in put order is taken whatever its priority; an IBM MQ queue
                    // with the default priority delivery sequence gives a higher-priority message
                    // first.
                    var found = _messages.FirstOrDefault(m => Matches(m, message, options.MatchOptions));
                    if (found != null)
                    {
                        _messages.Remove(found);
                        message.CopyFrom(found);
                        return;
                    }
                    var left = until - DateTime.UtcNow;
                    if (!wait || left <= TimeSpan.Zero)
                        throw new MQException(MQConstants.MQCC_FAILED, MQConstants.MQRC_NO_MSG_AVAILABLE);
                    Monitor.Wait(_messages, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
            }
        }

        private static bool Matches(MQMessage stored, MQMessage selector, int matchOptions)
        {
            if ((matchOptions & MQConstants.MQMO_MATCH_MSG_ID) != 0 && !MQMessage.IsNone(selector.MessageId)
                && !stored.MessageId.SequenceEqual(selector.MessageId))
                return false;
            if ((matchOptions & MQConstants.MQMO_MATCH_CORREL_ID) != 0 && !MQMessage.IsNone(selector.CorrelationId)
                && (stored.CorrelationId == null || !stored.CorrelationId.SequenceEqual(selector.CorrelationId)))
                return false;
            return true;
        }

        private void RemoveExpired()
        {
            _messages.RemoveAll(m => m.Expiry > 0 && m.PutTime.AddMilliseconds(m.Expiry * 100.0) < DateTime.UtcNow);
        }
    }
}
