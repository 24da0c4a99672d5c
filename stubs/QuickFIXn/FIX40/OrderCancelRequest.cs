// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.0 message OrderCancelRequest (MsgType F).
namespace QuickFix.FIX40
{
    public class OrderCancelRequest : Message
    {
        public const string MsgType = "F";

        public OrderCancelRequest() : base(MsgType) { }
    }
}
