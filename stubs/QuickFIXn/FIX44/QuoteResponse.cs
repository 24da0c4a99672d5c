// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message QuoteResponse (MsgType AJ).
namespace QuickFix.FIX44
{
    public class QuoteResponse : Message
    {
        public const string MsgType = "AJ";

        public QuoteResponse() : base(MsgType) { }
    }
}
