/*
 * Carries one audit-trail row about a notional band as a WCF data contract, with every value as a
 * string. Its shape matches the maturity-band row except for DenominationCcy, BN_Entity_ID and the
 * extra Product_code.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Notional_Band_Rpt
    {
        [DataMember]
        public string No { get; set; }
        [DataMember]
        public string Record_Id { get; set; }
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string BandCode { get; set; }

        [DataMember]
        public string BandDescription { get; set; }

        [DataMember]
        public string LowerBound { get; set; }

        [DataMember]
        public string UpperBound { get; set; }

        [DataMember]
        public string ProductCcy { get; set; }

        [DataMember]
        public string DenominationCcy { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string BN_Entity_ID { get; set; }

        [DataMember]
        public string AuditActionAt1 { get; set; }

        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Image { get; set; }
        /// <summary>
        /// No Order is set, so members are written in ordinal name order, and Product_code follows
        /// ProductCcy ('C' sorts before '_') instead of coming last as declared.
        /// </summary>
        [DataMember]
        public string Product_code { get; set; }
    }
}
