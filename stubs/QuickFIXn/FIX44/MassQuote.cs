// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message MassQuote (MsgType i).
namespace QuickFix.FIX44
{
    public class MassQuote : Message
    {
        public const string MsgType = "i";

        public MassQuote() : base(MsgType) { }
    }
}
