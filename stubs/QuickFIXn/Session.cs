// Part of the QuickFIX/n replacement (see QuickFIXn.cs): a FIX session over a connected stream. Sending sets
// BeginString, SenderCompID, TargetCompID, MsgSeqNum and SendingTime; received messages go to the application's
// FromAdmin (admin types) or FromApp, a Logon to OnLogon.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using QuickFix.Fields;

namespace QuickFix
{
    public class Session
    {
        private static readonly ConcurrentDictionary<SessionID, Session> Sessions = new ConcurrentDictionary<SessionID, Session>();
        private readonly IApplication _app;
        private readonly IMessageStoreFactory _store;
        private readonly ILogFactory _log;
        private readonly object _sendLock = new object();
        private Stream _stream;

        internal Session(SessionID sessionID, IApplication app, IMessageStoreFactory store, ILogFactory log)
        {
            SessionID = sessionID;
            _app = app;
            _store = store;
            _log = log;
            Sessions[sessionID] = this;
            _app.OnCreate(sessionID);
        }

        public SessionID SessionID { get; }

        public bool IsLoggedOn { get; private set; }

        /// <summary>Sends message on the session named by sessionID; false when that session is not connected.</summary>
        public static bool SendToTarget(Message message, SessionID sessionID)
        {
            Session session;
            if (sessionID == null || !Sessions.TryGetValue(sessionID, out session))
                throw new SessionNotFound(sessionID);
            return session.Send(message, false);
        }

        internal void Connect(Stream stream, int heartBtInt)
        {
            _stream = stream;
            Message logon = new Message();
            logon.Header.SetField(new MsgType(MsgType.LOGON));
            logon.SetField(new IntField(Tags.EncryptMethod, 0));
            logon.SetField(new IntField(Tags.HeartBtInt, heartBtInt));
            Send(logon, true);
        }

        internal void Disconnect()
        {
            bool wasLoggedOn = IsLoggedOn;
            IsLoggedOn = false;
            _stream = null;
            if (wasLoggedOn)
                _app.OnLogout(SessionID);
        }

        private bool Send(Message message, bool admin)
        {
            lock (_sendLock)
            {
                if (_stream == null)
                    return false;
                int seqNum = _store.NextSenderMsgSeqNum(SessionID);
                message.Header.SetField(new BeginString(SessionID.BeginString));
                message.Header.SetField(new SenderCompID(SessionID.SenderCompID));
                message.Header.SetField(new TargetCompID(SessionID.TargetCompID));
                message.Header.SetField(new IntField(Tags.MsgSeqNum, seqNum));
                message.Header.SetField(new StringField(Tags.SendingTime, DateTime.UtcNow.ToString("yyyyMMdd-HH:mm:ss.fff")));
                // A DoNotSend thrown from ToApp reaches the caller in this stub, while QuickFIX/n
                // catches it and returns false without sending the message.
                if (admin)
                    _app.ToAdmin(message, SessionID);
                else
                    _app.ToApp(message, SessionID);
                string text = message.ToString();
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                try
                {
                    _stream.Write(bytes, 0, bytes.Length);
                    _stream.Flush();
                }
                catch (IOException ex)
                {
                    _log.OnEvent(SessionID, "Send failed: " + ex.Message);
                    return false;
                }
                _store.SetNextSenderMsgSeqNum(SessionID, seqNum + 1);
                _log.OnOutgoing(SessionID, text);
                return true;
            }
        }

        internal void Receive(string text)
        {
            _log.OnIncoming(SessionID, text);
            Message message = new Message();
            message.FromString(text, true, null, null);
            string msgType = message.Header.GetString(Tags.MsgType);
            // No sequence number or checksum is checked here, and no admin message is answered or
            // generated: a TestRequest gets no Heartbeat and none are sent on a timer, unlike
            // QuickFIX/n, which does both.
            if (msgType == MsgType.LOGON || msgType == MsgType.HEARTBEAT || msgType == MsgType.TEST_REQUEST || msgType == MsgType.RESEND_REQUEST
                || msgType == MsgType.REJECT || msgType == MsgType.SEQUENCE_RESET || msgType == MsgType.LOGOUT)
            {
                _app.FromAdmin(message, SessionID);
                if (msgType == MsgType.LOGON && !IsLoggedOn)
                {
                    IsLoggedOn = true;
                    _app.OnLogon(SessionID);
                }
            }
            else
            {
                _app.FromApp(message, SessionID);
            }
        }
    }
}
