/*
 * Carries one application-access audit row across the WCF service boundary as a plain data
 * contract with no behaviour of its own. GetApplicationAccessAudit and Get_ApplicationAccessAudit
 * return arrays of it. Each DataMember Order fixes the element's position on the wire, so
 * renumbering or inserting members changes the XML that existing clients read.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;
using System;


namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
    public class DCGetApplicationAccessAudit
    {

        [DataMember(Order = 1)]
        public int AuditId { get; set; }

        [DataMember(Order = 2)]
        public string GroupID { get; set; }

        [DataMember(Order = 3)]
        public string LoginID { get; set; }

        [DataMember(Order = 4)]
        public string TabName { get; set; }

        [DataMember(Order = 5)]
        public string ApplicationName { get; set; }

        [DataMember(Order = 6)]
        public string ApplicationID { get; set; }

        [DataMember(Order = 7)]
        public string ApplicationPath { get; set; }

        [DataMember(Order = 8)]
        public string LogicalAction { get; set; }

        [DataMember(Order = 9)]
        public string Action { get; set; }

        [DataMember(Order = 10)]
        public string Status { get; set; }

        [DataMember(Order = 11)]
        public string Old_New_Flag { get; set; }

        /// <summary>
        /// This is a non-nullable value type, so a row whose time was never set serializes as
        /// DateTime.MinValue rather than being left out.
        /// </summary>
        [DataMember(Order = 12)]
        public DateTime ActionAt { get; set; }

        [DataMember(Order = 13)]
        public string ActionBy { get; set; }
    }
}
