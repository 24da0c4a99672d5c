// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the base of the FIXT.1.1 messages: sets BeginString and MsgType in the header.
namespace QuickFix.FIX50
{
    public abstract class Message : QuickFix.Message
    {
        protected Message(string msgType)
        {
            Header.SetField(new QuickFix.Fields.BeginString("FIXT.1.1"));
            Header.SetField(new QuickFix.Fields.MsgType(msgType));
        }
    }
}
