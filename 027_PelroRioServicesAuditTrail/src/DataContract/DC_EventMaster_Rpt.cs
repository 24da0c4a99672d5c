/*
 * Holds one audit row for an event master record, with long keys, string codes and a DateTime
 * audit timestamp. Members are written in Order 0 to 8 under names that match the property names.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_EventMaster_Rpt
    {
        [DataMember(Order = 0, Name = "Audit_No")]
        public long Audit_No { get; set; }
        [DataMember(Order = 1, Name = "Record_Id")]
        public string Record_Id { get; set; }
        [DataMember(Order = 2, Name = "Event_Id")]
        public long Event_Id { get; set; }
        [DataMember(Order = 3, Name = "Main_EventCode")]
        public string Main_EventCode { get; set; }
        [DataMember(Order = 4, Name = "Main_EventName")]
        public string Main_EventName { get; set; }
        [DataMember(Order = 5, Name = "Action")]
        public string Action { get; set; }
        [DataMember(Order = 6, Name = "Image")]
        public string Image { get; set; }
        /// <summary>
        /// As a non-nullable DateTime, this member is always written, as DateTime.MinValue if it
        /// was never set.
        /// </summary>
        [DataMember(Order = 7, Name = "AuditActionAt")]
        public DateTime AuditActionAt { get; set; }
        [DataMember(Order = 8, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }
    }
}
