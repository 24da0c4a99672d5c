// Part of the QuickFIX/n replacement (see QuickFIXn.cs): makes the store that keeps a session's sequence numbers.
namespace QuickFix
{
    public interface IMessageStoreFactory
    {
        /// <summary>The next sequence number to send on the session.</summary>
        int NextSenderMsgSeqNum(SessionID sessionID);

        void SetNextSenderMsgSeqNum(SessionID sessionID, int value);
    }
}
