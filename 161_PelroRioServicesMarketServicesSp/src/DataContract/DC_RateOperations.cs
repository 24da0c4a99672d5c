/*
 * Data contracts for audit-report rows of yield-curve rates and of spot bid/ask quotes; the
 * data-contract serializer writes only the members marked DataMember, under their member names.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// One audit record of a yield-curve point; tenor, currency and mid rate are carried as text,
    /// and only the audit timestamp is a DateTime.
    /// </summary>
    [DataContract]
    public class DCRates_Yeild_Curve_Rpt
    {
        #region Properties
        [DataMember]
        public string RYH_AuditId { get; set; }

        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public string RSR_Id { get; set; }

        [DataMember]
        public string YC_Index { get; set; }

        [DataMember]
        public string YC_MAsterCurve_YN { get; set; }

        [DataMember]
        public string YC_Currency { get; set; }

        [DataMember]
        public string YC_Tenor_Code { get; set; }

        [DataMember]
        public string YC_Tenor_Days { get; set; }

        [DataMember]
        public string YC_Rate_Mid { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Audit_IP { get; set; }

        [DataMember]
        public string Image { get; set; }

        /// <summary>
        /// Being a non-nullable DateTime, it serializes as DateTime.MinValue when never set.
        /// </summary>
        [DataMember]
        public DateTime AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }        
        #endregion
    }

        /// <summary>
        /// One audit record of a spot quote with its retail bid and ask; every price is text, and
        /// the three timestamps are DateTime.
        /// </summary>
        [DataContract]
    public class DCRates_Spot_Bid_Ask_Rpt
    {
        #region Properties
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Pair_Code { get; set; }

        [DataMember]
        public string Direct_Quote_YN { get; set; }

        [DataMember]
        public string Bid_Quote { get; set; }

        [DataMember]
        public string Ask_Quote { get; set; }

        /// <summary>
        /// The serialized name is this member name as spelled, so renaming it changes the contract
        /// seen by clients.
        /// </summary>
        [DataMember]
        public DateTime Updtaed_At { get; set; }

        [DataMember]
        public string Quote_Type { get; set; }

        [DataMember]
        public string Retail_Bid { get; set; }

        [DataMember]
        public string Retail_Ask { get; set; }

        [DataMember]
        public string Retail_Rate_Updated_By { get; set; }

        [DataMember]
        public DateTime Retail_Rate_Updated_At { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public DateTime AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string Audit_ID { get; set; }

        #endregion
    }
}
