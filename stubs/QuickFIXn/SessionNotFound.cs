// Part of the QuickFIX/n replacement (see QuickFIXn.cs): no session of that name was created.
namespace QuickFix
{
    public class SessionNotFound : QuickFIXException
    {
        public SessionNotFound(SessionID sessionID) : base("Session Not Found: " + sessionID) { }
    }
}
