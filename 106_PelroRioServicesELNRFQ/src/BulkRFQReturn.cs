/*
 * Serializable data contract carrying three string values, each sent under its property name as
 * written.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class BulkRFQReturn
    {
        
        [DataMember]
        public string ER_QuoteRequestId { get; set; }

        [DataMember]
        public string PP_Code { get; set; }

        [DataMember]
        public string PP_ID { get; set; }

    }
}
