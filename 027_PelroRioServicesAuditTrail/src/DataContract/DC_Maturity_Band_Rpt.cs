/*
 * Carries one audit-trail row about a maturity band as a WCF data contract, with every value as a
 * string, so bounds and timestamps are neither parsed nor checked here.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    /// <summary>
    /// No member sets Order or Name, so DataContractSerializer writes members in ordinal name
    /// order, not declaration order: Action comes first, then AuditActionAt1, AuditActionBy,
    /// BM_Entity_ID ('M' sorts before 'a') and BandCode, with UpperBound last.
    /// </summary>
    [DataContract]
    public class DC_Maturity_Band_Rpt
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
        public string DenominationMat { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string BM_Entity_ID { get; set; }

        [DataMember]
        public string AuditActionAt1 { get; set; }

        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Image { get; set; }
    }
}
