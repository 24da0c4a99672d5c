// Part of the QuickFIX/n replacement (see QuickFIXn.cs): writes a session's messages and events.
namespace QuickFix
{
    public interface ILogFactory
    {
        void OnIncoming(SessionID sessionID, string message);

        void OnOutgoing(SessionID sessionID, string message);

        void OnEvent(SessionID sessionID, string text);
    }
}
