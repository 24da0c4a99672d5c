/*
 * Carries six strings that identify a message to send on a queue; as a WCF data contract, each
 * property name is also its serialized element name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.WCFMQService
{
	[DataContract]
    public class DC_SendFIXMsgOnQueue
    {
        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string ProductType { get; set; }

        [DataMember]
        public string userID { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string EventType { get; set; }

        [DataMember]
        public string PP_Code { get; set; }
    }
}
