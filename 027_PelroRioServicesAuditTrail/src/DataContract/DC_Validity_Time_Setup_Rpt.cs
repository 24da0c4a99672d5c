/*
 * Carries one audit row for a quote-validity-time setup record as a WCF data contract. It has most
 * of the same fields as the special-spread row, with ValidityTime in place of the spread values.
 * Every member, the priorities included, is an optional string, so no value is parsed or required
 * on read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    /// <summary>
    /// No Order or Name is set, so members are written in ordinal name order. AuditActionAt1
    /// precedes AuditActionBy ('A' before 'B'), and QVT_Entity_ID precedes QuoteValidityID ('V'
    /// before 'u'), with Record_Id after both.
    /// </summary>
    [DataContract]
    public class DC_Validity_Time_Setup_Rpt
    {
        [DataMember]
        public string No { get; set; }
        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public string QuoteValidityID { get; set; }

        [DataMember]
        public string ManualPriority { get; set; }

        [DataMember]
        public string SystemPriority { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string CustomerKey { get; set; }

        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public string DealerKey { get; set; }

        [DataMember]
        public string DealerCode { get; set; }

        [DataMember]
        public string BookKey { get; set; }

        [DataMember]
        public string BookCode { get; set; }

        [DataMember]
        public string MaturityBand { get; set; }

        [DataMember]
        public string NotionalBand { get; set; }

        [DataMember]
        public string DeltaBand { get; set; }

        [DataMember]
        public string YieldBand { get; set; }

        [DataMember]
        public string CurrencyPair { get; set; }

        [DataMember]
        public string ValidityTime { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string QVT_Entity_ID { get; set; }

        [DataMember]
        public string AuditActionAt1 { get; set; }

        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Image { get; set; }
    }
}
