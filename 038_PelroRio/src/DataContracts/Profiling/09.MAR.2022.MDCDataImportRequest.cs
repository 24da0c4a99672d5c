/*
 * Data contract for an MDA import request. A new instance starts with TemplateCode CES_PROFILE,
 * EventCode MDA and a new audit object, while ProductCode stays null until set.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.Profiling
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/Profiling/10/MAR/2022/MDADataImportRequest/")]
    public class MDADataImportRequest
    {
        public MDADataImportRequest()
        {
            this.AuditInfo = new PelroRioAuditRequest();
            this.TemplateCode = "CES_PROFILE";
            this.EventCode = "MDA";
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
