// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.0 message NewOrderSingle (MsgType D).
namespace QuickFix.FIX40
{
    public class NewOrderSingle : Message
    {
        public const string MsgType = "D";

        public NewOrderSingle() : base(MsgType) { }
    }
}
