    /*
     * Carries one product-based quote request and the responses to it as a single serializable
     * contract. Regions group the members into common, reverse convertible, DRA and FCN, and
     * response fields. Regions only affect the editor, so every DataMember is serialized whatever
     * region it sits in. Most members are strings. ER_TransactionTime, QuoteExpiryTime, IssueDate,
     * LastFixingDate and LastSettlementDate are DateTime, and ER_NoncallDuration is an int, so
     * these take default values rather than null when they are not set.
     */
    using System;
    using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class ProductBasedDRAFCNRFQDC
    {
        #region "Common Fields"

        [DataMember]
        public string ER_RFQTenor { get; set; }

        [DataMember]
        public string EP_OfferPrice { get; set; }

        [DataMember]
        public string ER_QuoteRequestId { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string ER_Exchange { get; set; }

        [DataMember]
        public string ER_UnderlyingCode { get; set; }

        [DataMember]
        public string EP_StrikePercentage { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string SettlWeeks { get; set; }

        [DataMember]
        public string ER_CashCurrency { get; set; }

        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        /// <summary>
        /// ER_TransactionTime is a non-nullable DateTime, so an unset value is sent as
        /// DateTime.MinValue and a receiver cannot tell it from a real timestamp at that instant.
        /// </summary>
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }

        [DataMember]
        public string ER_SolveFor { get; set; }

        #endregion

        #region "ELN ReverseConv Fields"

        [DataMember]
        public string EP_CouponPercentage { get; set; }

        #endregion

        #region "DRA & FCN Fields"

        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }

        [DataMember]
        public string EP_ExternalQuoteId { get; set; }

        [DataMember]
        public string ER_KI_Type { get; set; }

        [DataMember]
        public string ER_KI_Level { get; set; }

        [DataMember]
        public string ER_KO_Level { get; set; }

        [DataMember]
        public string ER_KO_Type { get; set; }

        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }

        [DataMember]
        public string ER_OTC_YN { get; set; }

        [DataMember]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember]
        public string KOSettlement { get; set; }

        [DataMember]
        public string LeverageRatio { get; set; }

        [DataMember]
        public string KOPercentage { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        /// <summary>
        /// User_RFQ_ID, TEMP_User_RFQ_ID and TEMP_User_RFQ_ID2 are three independent strings, and
        /// nothing in the class copies one into another.
        /// </summary>
        [DataMember]
        public string User_RFQ_ID { get; set; }

        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; }

        [DataMember]
        public string TenorType { get; set; }


        [DataMember]
        public string TenorValue { get; set; }

        [DataMember]
        public string TEMP_User_RFQ_ID2 { get; set; }

        #endregion

        #region "ProductBased RFQ Response"

        [DataMember]
        public string Best_Price_Rate_Price { get; set; }

        [DataMember]
        public string Best_Price_Rate_Strike { get; set; }

        [DataMember]
        public string Best_Price_Rate_Coupon { get; set; }

        /// <summary>
        /// ER_host and ER_Host differ only in letter case. C# and the serializer treat them as two
        /// members with their own elements, so the caller must set the one its peer reads.
        /// </summary>
        [DataMember]
        public string ER_host { get; set; }
        
        /// <summary>
        /// StrikePercentage, OfferPrice and CouponPercentage sit beside EP_StrikePercentage,
        /// EP_OfferPrice and EP_CouponPercentage as separate members, and nothing here keeps them
        /// in step.
        /// </summary>
        [DataMember]
        public string StrikePercentage { get; set; }

        [DataMember]
        public string OfferPrice { get; set; }
         
        [DataMember]
        public string Price { get; set; }

        [DataMember]
        public string CouponPercentage { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string BESTYN { get; set; }

        [DataMember]
        public string ClubbingRFQId { get; set; }

        [DataMember]
        public string Quote_Status { get; set; }

        [DataMember]
        public string EP_Client_Price { get; set; }

        [DataMember]
        public string EP_Client_Yield { get; set; }

        [DataMember]
        public string EP_BestPrice_YN { get; set; }

        /// <summary>
        /// ER_Upfront is likewise separate from the Upfront member above.
        /// </summary>
        [DataMember]
        public string ER_Upfront { get; set; }

        [DataMember]
        public string ER_Created_By { get; set; }

        [DataMember]
        public string ER_Host { get; set; }

        [DataMember]
        public string ER_QuoteRequestId_BEST { get; set; }

        [DataMember]
        public string ER_PDD { get; set; }

        [DataMember]
        public DateTime QuoteExpiryTime { get; set; }

        [DataMember]
        public string EP_MaxNotional { get; set; }

        [DataMember]
        public string EP_MinNotional { get; set; }

        /// <summary>
        /// ER_NoncallDuration is an int, so an unset value arrives as 0 and cannot be told apart
        /// from an explicit zero.
        /// </summary>
        [DataMember]
        public int ER_NoncallDuration { get; set; }

        /// <summary>
        /// SettlementDate is a string, while IssueDate, LastFixingDate and LastSettlementDate are
        /// DateTime. The two kinds of date therefore serialize differently: the string as given,
        /// and the DateTime values in the serializer's own date format.
        /// </summary>
        [DataMember]
        public string SettlementDate { get; set; }

        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }

        [DataMember]
        public DateTime IssueDate { get; set; }

        [DataMember]
        public DateTime LastFixingDate { get; set; }

        [DataMember]
        public DateTime LastSettlementDate { get; set; }

        [DataMember]
        public string ER_Branch { get; set; }

        [DataMember]
        public string Bloomberg_Code { get; set; }

        [DataMember]
        public string ER_Flag { get; set; }

        [DataMember]
        public string ER_Reason { get; set; }

        #endregion
    }
}
