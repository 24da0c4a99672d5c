/*
 * Defines two WCF data contracts for a pool's RFQ details, each returned as an array keyed by an
 * RFQ_ID string: ELNPoolRFQDetailsDC by Get_ELN_Pool_RFQ_Details and DRAFCN_PoolRFQDetailsDC by
 * Get_DRAFCN_Pool_RFQ_Details. The two classes share many member names, such as Exchange, Share,
 * SolveFor, the pool and order size fields, RFQID, PPID, PPCode and LockVal. Neither derives from
 * the other, so a change to a shared field has to be made in both by hand. Every member is a
 * string DataMember.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    /// <summary>
    /// ELN variant: besides the shared fields it carries strike, price, barrier and explicit trade,
    /// settlement, expiry and maturity dates, all as text.
    /// </summary>
    [DataContract]
    public class ELNPoolRFQDetailsDC
    {
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Share { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string PricePercentage { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string PoolMinimum { get; set; }
        [DataMember]
        public string PoolMaximum { get; set; }
        /// <summary>
        /// PoolMinimum_zeroNotional and PoolMaximum_zeroNotional are separate members from
        /// PoolMinimum and PoolMaximum, so a client reading limits must choose which pair to use,
        /// and the class itself does not relate them.
        /// </summary>
        [DataMember]
        public string PoolMinimum_zeroNotional { get; set; }
        [DataMember]
        public string PoolMaximum_zeroNotional { get; set; }
        [DataMember]
        public string MinOrderSize { get; set; }
        [DataMember]
        public string MinIncrement { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string ELNType { get; set; }
        [DataMember]
        public string SettlementWeeks { get; set; }
        [DataMember]
        public string SettlementDays { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierType { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string SettlementDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string RecommendedFlag { get; set; }
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string PPID { get; set; }
        [DataMember]
        public string PPCode { get; set; }

        /// <summary>
        /// LockVal is serialized like any other field, and the class keeps no link between it and
        /// the lock records handled by SetLockMaintenance.
        /// </summary>
        [DataMember]
        public string LockVal { get; set; }

    }

    /// <summary>
    /// DRAFCN variant: it replaces the ELN dates and barrier with knock-in, knock-out and
    /// guaranteed-duration fields. Its knock-out type member is named ER_KO_Type while the knock-in
    /// one is KI_Type.
    /// </summary>
    [DataContract]
    public class DRAFCN_PoolRFQDetailsDC
    {
        [DataMember]
        public string DRAType { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Share { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string OfferPrice { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string KI_Level { get; set; }
        [DataMember]
        public string KI_Type { get; set; }
        [DataMember]
        public string KO_Level { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string GuDuration { get; set; }
        [DataMember]
        public string GuDurationType { get; set; }
        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        [DataMember]
        public string PoolMinimum { get; set; }
        [DataMember]
        public string PoolMaximum { get; set; }
        [DataMember]
        public string PoolMinimum_zeroNotional { get; set; }
        [DataMember]
        public string PoolMaximum_zeroNotional { get; set; }
        [DataMember]
        public string MinOrderSize { get; set; }
        [DataMember]
        public string MinIncrement { get; set; }
        [DataMember]
        public string RecommendedFlag { get; set; }
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string PPID { get; set; }
        [DataMember]
        public string PPCode { get; set; } 

        [DataMember]
        public string LockVal { get; set; }
      
    }


}
