/*
 * One pooled connection entry. It records where the queue lives (queue manager, queue, channel,
 * server, and port as text) and the operation it serves. It also holds the live IBM.WMQ queue
 * manager and queue objects opened for it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace PelroRio.NDLib.MQService.DataContracts
{
    [DataContract]
    internal class IIBMConnectionPool
    {
        [DataMember]
        public string QueueManagerName { get; set; }
        [DataMember]
        public string QueueName { get; set; }
        [DataMember]
        public string QueueChannelName { get; set; }
        [DataMember]
        public string ServerIP { get; set; }
        [DataMember]
        public string Portno { get; set; }
        [DataMember]
        public MQOperation RequestType { get; set; }


        [DataMember]
        public IBM.WMQ.MQQueueManager QueueManager { get; set; }
        [DataMember]
        public IBM.WMQ.MQQueue Queue { get; set; }
    }
}
