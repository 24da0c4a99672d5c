// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message DontKnowTrade (MsgType Q).
namespace QuickFix.FIX44
{
    public class DontKnowTrade : Message
    {
        public const string MsgType = "Q";

        public DontKnowTrade() : base(MsgType) { }
    }
}
