/*
 * Base request carrying product, template and event codes, plus the audit block the service reads
 * to set up its logger.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.JBPM_PreTrade
{
    [DataContract]
    public class JBPM_PreTradeRequest
    {
        /// <summary>
        /// These defaults hold only for objects built in code. DataContractSerializer skips
        /// constructors, so a deserialized request carries only what the message sent. ProductCode
        /// starts null either way.
        /// </summary>
        public JBPM_PreTradeRequest()
        {
            AuditInfo = new PelroRioAuditRequest();
            TemplateCode = string.Empty;
            EventCode = string.Empty;
        }

        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public string TemplateCode { get; set; }

        [DataMember]
        public string EventCode { get; set; }

        [DataMember]
        public PelroRioAuditRequest AuditInfo { get; set; }
    }
}
