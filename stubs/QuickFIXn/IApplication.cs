// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the calls a FIX engine makes into the program.
namespace QuickFix
{
    public interface IApplication
    {
        void OnCreate(SessionID sessionID);

        void OnLogon(SessionID sessionID);

        void OnLogout(SessionID sessionID);

        /// <summary>An admin message (Logon, Heartbeat, ...) about to be sent; the application may add fields.</summary>
        void ToAdmin(Message message, SessionID sessionID);

        void ToApp(Message message, SessionID sessionID);

        void FromAdmin(Message message, SessionID sessionID);

        void FromApp(Message message, SessionID sessionID);
    }
}
