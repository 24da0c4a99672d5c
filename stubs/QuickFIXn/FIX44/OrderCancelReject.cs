// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message OrderCancelReject (MsgType 9).
namespace QuickFix.FIX44
{
    public class OrderCancelReject : Message
    {
        public const string MsgType = "9";

        public OrderCancelReject() : base(MsgType) { }
    }
}
