/*
 * Carries one report name as a data contract with default member naming.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]

    public class DC_AuditReportList
    {
        [DataMember]
        public string Report_Name { get; set; }
    }


}
