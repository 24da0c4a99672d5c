// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message Quote (MsgType S).
namespace QuickFix.FIX44
{
    public class Quote : Message
    {
        public const string MsgType = "S";

        public Quote() : base(MsgType) { }
    }
}
