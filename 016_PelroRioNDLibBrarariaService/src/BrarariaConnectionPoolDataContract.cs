using BrireRen.Talvovio.Messaging;
using PelroRio.NDLib.Core;

namespace PelroRio.NDLib.BrarariaService
{
    /// <summary>
    /// Holds the destination, session type, host, port, VPN name and session for one pooled Brararia
    /// connection, so a session can be looked up by these settings.
    /// </summary>
    class BrarariaConnectionPoolDataContract
    {
        public MessageDestinationType DestinationType { get; set; }
        public SessionType ReqType { get; set; }
        public string QueueTopicName { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public string VPName { get; set; }
        public SessionProperties SessionProp { get; set; }
        public ISession session { get; set; }
    }

}
