// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX.4.4 message TradeCaptureReport (MsgType AE).
namespace QuickFix.FIX44
{
    public class TradeCaptureReport : Message
    {
        public const string MsgType = "AE";

        public TradeCaptureReport() : base(MsgType) { }
    }
}
