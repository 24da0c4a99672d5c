// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message MassQuoteAcknowledgement (MsgType b).
namespace QuickFix.FIX44
{
    public class MassQuoteAcknowledgement : Message
    {
        public const string MsgType = "b";

        public MassQuoteAcknowledgement() : base(MsgType) { }
    }
}
