/*
 * Describes one audit trail entry for a holiday record: the record's own fields, followed by audit
 * metadata such as the acting user, the action time, the IP, a sequence ID and five misc slots.
 * Most members are strings, but HolidayDate, Old_New_Flag and AuditMisc3 are DateTime.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class Holiday_Calendar_AuditTrail_DTO
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public DateTime HolidayDate { get; set; }

        [DataMember]
        public string HolidayName { get; set; }

        [DataMember]
        public string Misc { get; set; }

        [DataMember]
        public string HolidayType { get; set; }

        [DataMember]
        public string Cnt { get; set; }

        [DataMember]
        public string AuditId { get; set; }

        [DataMember]
        public string IUDType { get; set; }

        /// <summary>
        /// Typed as DateTime, so an absent value reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Old_New_Flag { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// Unlike HolidayDate, the action time is a string, so it is not parsed as a date during
        /// deserialization.
        /// </summary>
        [DataMember]
        public string AuditActionAt { get; set; }

        [DataMember]
        public string SequenceId { get; set; }

        [DataMember]
        public string AuditIp { get; set; }

        [DataMember]
        public string AuditMisc1 { get; set; }

        [DataMember]
        public string AuditMisc2 { get; set; }

        [DataMember]
        public DateTime AuditMisc3 { get; set; }

        [DataMember]
        public string AuditMisc4 { get; set; }

        [DataMember]
        public string AuditMisc5 { get; set; }
    }
}
