// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field MsgType (tag 35), with the admin message types the callers name.
namespace QuickFix.Fields
{
    public sealed class MsgType : StringField
    {
        public const string HEARTBEAT = "0";
        public const string TEST_REQUEST = "1";
        public const string RESEND_REQUEST = "2";
        public const string REJECT = "3";
        public const string SEQUENCE_RESET = "4";
        public const string LOGOUT = "5";
        public const string LOGON = "A";

        public MsgType() : base(Tags.MsgType) { }

        public MsgType(string value) : base(Tags.MsgType, value) { }
    }
}
