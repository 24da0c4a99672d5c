// Part of the replacement for IBM's MQ classes for .NET (see IBM.WMQ.cs): MQC, the older name of the MQ
// constants, with the constants that 133_PelroRioServicesInterfaceFX calls, at MQConstants' values.
namespace IBM.WMQ
{
    public class MQC
    {
        public const string MQFMT_STRING = MQConstants.MQFMT_STRING;
        public const int MQMT_REQUEST = MQConstants.MQMT_REQUEST;
        public const int MQMT_REPLY = MQConstants.MQMT_REPLY;
        public const int MQMT_REPORT = MQConstants.MQMT_REPORT;
        public const int MQMT_DATAGRAM = MQConstants.MQMT_DATAGRAM;
        public const int MQRO_NONE = MQConstants.MQRO_NONE;
        public const int MQOO_INPUT_AS_Q_DEF = MQConstants.MQOO_INPUT_AS_Q_DEF;
        public const int MQOO_OUTPUT = MQConstants.MQOO_OUTPUT;
        public const int MQOO_INQUIRE = MQConstants.MQOO_INQUIRE;
        public const int MQOO_FAIL_IF_QUIESCING = MQConstants.MQOO_FAIL_IF_QUIESCING;
        public const int MQGMO_NO_WAIT = 0;
        public const int MQGMO_WAIT = MQConstants.MQGMO_WAIT;
        public const int MQMO_NONE = MQConstants.MQMO_NONE;
        public const int MQMO_MATCH_CORREL_ID = MQConstants.MQMO_MATCH_CORREL_ID;
    }
}
