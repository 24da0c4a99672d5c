// Part of the QuickFIX/n replacement (see QuickFIXn.cs): opens each session of the settings over TCP to its
// SocketConnectHost:SocketConnectPort, sends Logon, and reads the counterparty's messages (each up to its
// CheckSum field) into the session until the connection closes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QuickFix.Transport
{
    public class SocketInitiator
    {
        private readonly IApplication _app;
        private readonly IMessageStoreFactory _storeFactory;
        private readonly SessionSettings _settings;
        private readonly ILogFactory _logFactory;
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly Dictionary<SessionID, Session> _sessions = new Dictionary<SessionID, Session>();

        public SocketInitiator(IApplication application, IMessageStoreFactory storeFactory, SessionSettings settings, ILogFactory logFactory)
        {
            _app = application;
            _storeFactory = storeFactory;
            _settings = settings;
            _logFactory = logFactory;
            IsStopped = true;
        }

        public bool IsStopped { get; private set; }

        public void Start()
        {
            IsStopped = false;
            foreach (SessionID id in _settings.GetSessions())
            {
                Session session;
                if (!_sessions.TryGetValue(id, out session))
                {
                    session = new Session(id, _app, _storeFactory, _logFactory);
                    _sessions[id] = session;
                }
                string host = _settings.Get(id, "SocketConnectHost");
                int port = int.Parse(_settings.Get(id, "SocketConnectPort") ?? throw new ConfigError("SocketConnectPort is missing"), CultureInfo.InvariantCulture);
                int heartBtInt;
                if (!int.TryParse(_settings.Get(id, "HeartBtInt"), out heartBtInt))
                    heartBtInt = 30;
                TcpClient client = new TcpClient();
                try
                {
                    client.Connect(host, port);
                }
                catch (SocketException ex)
                {
                    _logFactory.OnEvent(id, "Connection to " + host + ":" + port + " failed: " + ex.Message);
                    client.Close();
                    // A failed connection is logged and never tried again in this stub, whereas
                    // QuickFIX/n's initiator keeps reconnecting every ReconnectInterval seconds.
                    continue;
                }
                lock (_clients)
                    _clients.Add(client);
                NetworkStream stream = client.GetStream();
                Thread reader = new Thread(() => Read(session, stream)) { IsBackground = true };
                reader.Start();
                session.Connect(stream, heartBtInt);
            }
        }

        public void Stop()
        {
            IsStopped = true;
            lock (_clients)
            {
                // Sockets are closed here without a Logout being sent first, whereas QuickFIX/n's
                // Stop logs its sessions out before disconnecting.
                foreach (TcpClient client in _clients)
                    client.Close();
                _clients.Clear();
            }
        }

        private void Read(Session session, NetworkStream stream)
        {
            StringBuilder pending = new StringBuilder();
            byte[] buffer = new byte[8192];
            try
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(Encoding.UTF8.GetString(buffer, 0, read));
                    string text = pending.ToString();
                    int end;
                    while ((end = MessageEnd(text)) > 0)
                    {
                        session.Receive(text.Substring(0, end));
                        text = text.Substring(end);
                    }
                    pending.Clear().Append(text);
                }
            }
            catch (Exception)
            {
                // the connection was closed or broken; the session logs out below
            }
            session.Disconnect();
        }

        /// <summary>The length of the first whole message in text (up to and with its 10=nnn&lt;SOH&gt;), or 0.</summary>
        private static int MessageEnd(string text)
        {
            // Messages are framed only by the next SOH-prefixed 10= field, while QuickFIX/n reads
            // BodyLength to find where a message ends.
            int checkSum = text.StartsWith("10=") ? 0 : text.IndexOf("\u000110=", StringComparison.Ordinal);
            if (checkSum < 0)
                return 0;
            int soh = text.IndexOf('\x01', checkSum + 1);
            return soh < 0 ? 0 : soh + 1;
        }
    }
}
