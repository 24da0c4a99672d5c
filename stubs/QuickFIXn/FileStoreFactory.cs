// Part of the QuickFIX/n replacement (see QuickFIXn.cs): keeps each session's next sender sequence number in a file
// <FileStorePath>/<session>.seqnums (FileStorePath from the settings, else the current folder).
using System.IO;

namespace QuickFix
{
    /// <summary>
    /// Keeps only the next sender sequence number (1 if the file is missing or unreadable);
    /// QuickFIX/n's stores also keep target numbers and messages.
    /// </summary>
    public class FileStoreFactory : IMessageStoreFactory
    {
        private readonly SessionSettings _settings;
        private readonly object _lock = new object();

        public FileStoreFactory(SessionSettings settings)
        {
            _settings = settings;
        }

        public int NextSenderMsgSeqNum(SessionID sessionID)
        {
            lock (_lock)
            {
                string path = PathOf(sessionID);
                int value;
                return File.Exists(path) && int.TryParse(File.ReadAllText(path).Trim(), out value) ? value : 1;
            }
        }

        public void SetNextSenderMsgSeqNum(SessionID sessionID, int value)
        {
            lock (_lock)
            {
                string path = PathOf(sessionID);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllText(path, value.ToString());
            }
        }

        private string PathOf(SessionID sessionID)
        {
            string folder = _settings.Get(sessionID, "FileStorePath") ?? ".";
            return Path.Combine(folder, (sessionID.BeginString + "-" + sessionID.SenderCompID + "-" + sessionID.TargetCompID).Replace(':', '_') + ".seqnums");
        }
    }
}
