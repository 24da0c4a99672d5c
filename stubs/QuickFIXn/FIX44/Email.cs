// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message Email (MsgType C).
namespace QuickFix.FIX44
{
    public class Email : Message
    {
        public const string MsgType = "C";

        public Email() : base(MsgType) { }
    }
}
