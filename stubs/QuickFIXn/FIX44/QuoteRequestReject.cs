// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message QuoteRequestReject (MsgType AG).
namespace QuickFix.FIX44
{
    public class QuoteRequestReject : Message
    {
        public const string MsgType = "AG";

        public QuoteRequestReject() : base(MsgType) { }
    }
}
