// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the tag numbers of the FIX fields used here.
namespace QuickFix.Fields
{
    /// <summary>
    /// Holds only the tags used here, where QuickFIX/n's Tags names every dictionary field; the
    /// numbers follow the FIX standard.
    /// </summary>
    public static class Tags
    {
        public const int BeginString = 8;
        public const int BodyLength = 9;
        public const int CheckSum = 10;
        public const int ClOrdID = 11;
        public const int ExecID = 17;
        public const int NoLinesOfText = 33;
        public const int MsgSeqNum = 34;
        public const int MsgType = 35;
        public const int SenderCompID = 49;
        public const int SendingTime = 52;
        public const int TargetCompID = 56;
        public const int Text = 58;
        public const int EmailType = 94;
        public const int RawDataLength = 95;
        public const int RawData = 96;
        public const int EncryptMethod = 98;
        public const int SecurityDesc = 107;
        public const int HeartBtInt = 108;
        public const int QuoteID = 117;
        public const int QuoteReqID = 131;
        public const int Subject = 147;
        public const int ExecType = 150;
        public const int EmailThreadID = 164;
        public const int EncodedIssuer = 349;
        public const int EncodedSecurityDesc = 351;
        public const int EncodedText = 355;
        public const int Username = 553;
        public const int Password = 554;
        public const int EncryptedPassword = 1402;
        public const int EncryptedNewPassword = 1404;
    }
}
