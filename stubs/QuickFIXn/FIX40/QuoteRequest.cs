// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.0 message QuoteRequest (MsgType R).
namespace QuickFix.FIX40
{
    public class QuoteRequest : Message
    {
        public const string MsgType = "R";

        public QuoteRequest() : base(MsgType) { }
    }
}
