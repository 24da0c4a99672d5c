// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message BusinessMessageReject (MsgType j).
namespace QuickFix.FIX44
{
    public class BusinessMessageReject : Message
    {
        public const string MsgType = "j";

        public BusinessMessageReject() : base(MsgType) { }
    }
}
