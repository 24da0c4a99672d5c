/*
 * Carries entitlement data for a WCF service. For each customer and portfolio it holds the
 * qualifying quantity plus lien-marked, pledged and blocked quantities, and each of these three
 * also has a RecordDate counterpart. A separate class describes a share, including its ISIN.
 * DC_Entitlements is serialized in its Order sequence, and neither class computes anything.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_Entitlements
{
    [DataContract]
    public class DC_Entitlements
    {
        [DataMember(Order = 1)]
        public string CustomerName { get; set; }
        /// <summary>
        /// CustomerId and NoteMasterId are longs, so an absent element reads back as 0. A receiver
        /// cannot tell that apart from an id of 0 that was actually sent.
        /// </summary>
        [DataMember(Order = 2)]
        public long CustomerId { get; set; }
        /// <summary>
        /// The quantities are doubles, so whole-share counts such as 1500 arrive as 1500.0. Nothing
        /// here derives the qualifying quantity from the lien, pledged or blocked values.
        /// </summary>
        [DataMember(Order = 3)]
        public double QualifyingQuantity { get; set; }
        [DataMember(Order = 4)]
        public long NoteMasterId { get; set; }
        [DataMember(Order = 5)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 6)]
        public string CRBPId { get; set; }
        [DataMember(Order = 7)]
        public double LienMarked { get; set; }
        [DataMember(Order = 8)]
        public double PledgedQuantity { get; set; }
        [DataMember(Order = 9)]
        public string Portfolio { get; set; }
        [DataMember(Order = 10)]
        public double BlockedQuantity { get; set; }
        [DataMember(Order = 11)]
        public double LienMarkedRecordDate { get; set; }
        [DataMember(Order = 12)]
        public double PledgedQuantityRecordDate { get; set; }
        [DataMember(Order = 13)]
        public double BlockedQuantityRecordDate { get; set; }
    }

    /// <summary>
    /// Matches Share_Details in the corporate action contracts, with ISIN added at Order 8.
    /// </summary>
    public class DC_ShareDetails
    {
          [DataMember(Order = 1)]
        public string Asset { get; set; }
          [DataMember(Order = 2)]
        public string LongName { get; set; }
          [DataMember(Order = 3)]
        public string Product_Name { get; set; }
          [DataMember(Order = 4)]
        public string Trade_Date { get; set; }
          [DataMember(Order = 5)]
        public string Value_Date { get; set; }
          [DataMember(Order = 6)]
        public string Currency { get; set; }
          [DataMember(Order = 7)]
        public string Misc1 { get; set; }
          [DataMember(Order = 8)]
        public string ISIN { get; set; }
    }
}
