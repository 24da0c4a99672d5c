/*
 * Describes one common-data-setup audit row for data contract serialization, with ten members in
 * orders 0 to 9; numbers and ids are held as text.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]

    public class DC_CommonDataSetup_Rpt
    {
        [DataMember(Order = 0, Name = "Audit_No")]
        public string Audit_No { get; set; }


        [DataMember(Order = 1, Name = "Record_Id")]
        public string Record_Id { get; set; }


        [DataMember(Order = 2, Name = "CD_ID")]
        public string CD_ID { get; set; }


        [DataMember(Order = 3, Name = "Main_DataType")]
        public string Main_DataType { get; set; }


        [DataMember(Order = 4, Name = "Main_DataValue")]
        public string Main_DataValue { get; set; }


        [DataMember(Order = 5, Name = "Action")]
        public string Action { get; set; }


        [DataMember(Order = 6, Name = "Image")]
        public string Image { get; set; }


        /// <summary>
        /// The serialized name has a space on each side, so the timestamp appears on the wire under
        /// " AuditActionAt " rather than the property name; its value is a DateTime.
        /// </summary>
        [DataMember(Order = 7, Name = " AuditActionAt ")]
        public DateTime AuditActionAt { get; set; }

        [DataMember(Order = 8, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        [DataMember(Order = 9, Name = "Main_Misc1")]
        public string Main_Misc1 { get; set; }
    }


}
