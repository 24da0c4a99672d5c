// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIXT.1.1 message ExecutionAcknowledgement (MsgType BN).
namespace QuickFix.FIX50
{
    public class ExecutionAcknowledgement : Message
    {
        public const string MsgType = "BN";

        public ExecutionAcknowledgement() : base(MsgType) { }
    }
}
