// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message QuoteCancel (MsgType Z).
namespace QuickFix.FIX44
{
    public class QuoteCancel : Message
    {
        public const string MsgType = "Z";

        public QuoteCancel() : base(MsgType) { }
    }
}
