// Part of the QuickFIX/n replacement (see QuickFIXn.cs): appends a session's messages and events to
// <FileLogPath>/<session>.messages.log and .event.log (FileLogPath from the settings, else the current folder).
using System;
using System.IO;

namespace QuickFix
{
    /// <summary>
    /// Appends lines to files itself, where QuickFIX/n's factory instead creates a log object for
    /// each session through Create.
    /// </summary>
    public class FileLogFactory : ILogFactory
    {
        private readonly SessionSettings _settings;
        private readonly object _lock = new object();

        public FileLogFactory(SessionSettings settings)
        {
            _settings = settings;
        }

        public void OnIncoming(SessionID sessionID, string message) { Write(sessionID, "messages", "IN  " + message.Replace('\x01', '|')); }

        public void OnOutgoing(SessionID sessionID, string message) { Write(sessionID, "messages", "OUT " + message.Replace('\x01', '|')); }

        public void OnEvent(SessionID sessionID, string text) { Write(sessionID, "event", text); }

        private void Write(SessionID sessionID, string kind, string line)
        {
            lock (_lock)
            {
                string folder = _settings.Get(sessionID, "FileLogPath") ?? ".";
                Directory.CreateDirectory(folder);
                string name = (sessionID.BeginString + "-" + sessionID.SenderCompID + "-" + sessionID.TargetCompID).Replace(':', '_');
                File.AppendAllText(Path.Combine(folder, name + "." + kind + ".log"), DateTime.UtcNow.ToString("yyyyMMdd-HH:mm:ss.fff") + " : " + line + Environment.NewLine);
            }
        }
    }
}
