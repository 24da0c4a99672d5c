/*
 * Data contract for an MDC import request. A new instance starts with TemplateCode CES_PROFILE,
 * EventCode MDC and a new audit object, with ProductCode left null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Profiling
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/09/MAR/2022/MDCDataImportRequest/")]
    public class MDCDataImportRequest
    {
        public MDCDataImportRequest()
        {
            this.AuditInfo = new PelroRioAuditRequest();
            this.TemplateCode = "CES_PROFILE";
            this.EventCode = "MDC";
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
