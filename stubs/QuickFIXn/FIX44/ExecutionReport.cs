// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message ExecutionReport (MsgType 8).
namespace QuickFix.FIX44
{
    public class ExecutionReport : Message
    {
        public const string MsgType = "8";

        public ExecutionReport() : base(MsgType) { }
    }
}
