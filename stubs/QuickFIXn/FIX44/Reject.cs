// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message Reject (MsgType 3).
namespace QuickFix.FIX44
{
    public class Reject : Message
    {
        public const string MsgType = "3";

        public Reject() : base(MsgType) { }
    }
}
