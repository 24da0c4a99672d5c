// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message QuoteStatusReport (MsgType AI).
namespace QuickFix.FIX44
{
    public class QuoteStatusReport : Message
    {
        public const string MsgType = "AI";

        public QuoteStatusReport() : base(MsgType) { }
    }
}
