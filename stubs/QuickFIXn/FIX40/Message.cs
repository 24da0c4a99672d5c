// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the base of the FIX.4.0 messages: sets BeginString and MsgType in the header.
namespace QuickFix.FIX40
{
    public abstract class Message : QuickFix.Message
    {
        protected Message(string msgType)
        {
            Header.SetField(new QuickFix.Fields.BeginString("FIX.4.0"));
            Header.SetField(new QuickFix.Fields.MsgType(msgType));
        }
    }
}
