/*
 * Describes one application-access audit row for data contract serialization. Its ten members are
 * written in the fixed order 0 to 9 under their property names.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Application_Access_Rpt
    {
        /// <summary>
        /// Audit_No and Record_Id are 64-bit numbers.
        /// </summary>
        [DataMember(Order = 0, Name = "Audit_No")]
        public long Audit_No { get; set; }

        [DataMember(Order = 1, Name = "Record_Id")]
        public long Record_Id { get; set; }

        [DataMember(Order = 2, Name = "U_Id")]
        public string U_Id { get; set; }

        [DataMember(Order = 3, Name = "L_Id")]
        public string L_Id { get; set; }

        [DataMember(Order = 4, Name = "App_Id")]
        public string App_Id { get; set; }

        /// <summary>
        /// The only boolean member; the audit timestamp below is plain text, not a DateTime.
        /// </summary>
        [DataMember(Order = 5, Name = "Application_Access")]
        public bool Application_Access { get; set; }

        [DataMember(Order = 6, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        [DataMember(Order = 7, Name = "AuditActionAt")]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 8, Name = "Action")]
        public string Action { get; set; }

        [DataMember(Order = 9, Name = "Image")]
        public string Image { get; set; }
    }


}
