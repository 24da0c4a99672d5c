/*
 * Serializable data contract holding one row of quote-request and quote-response values, mostly as
 * strings, so parsing numbers and dates is left to whoever reads it. No member sets a Name or
 * Order, so each property name is its element name, and the DataContractSerializer writes the
 * members in alphabetical order rather than in declaration order. Renaming a property therefore
 * changes the contract for every party that reads it. Six members are DateTime rather than string,
 * so they always hold a value: an unset one travels as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class ProductBasedSnowBallRFQDC
    {

        /// <summary>
        /// ER_RFQTenor and ER_Tenor further down are separate members, and setting one leaves the
        /// other unchanged.
        /// </summary>
        [DataMember]
        public string ER_RFQTenor { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        [DataMember]
        public string QuoteExpiryTime { get; set; }
        [DataMember]
        public string ER_StepDown { get; set; }
        [DataMember]
        public string EP_MaxNotional { get; set; }
        [DataMember]
        public string EP_MinNotional { get; set; }
        /// <summary>
        /// MaturityDate and SettlementDate are strings here, unlike TradeDate and ExpiryDate below,
        /// so they carry whatever text format the producer supplies and are not validated as dates.
        /// </summary>
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string SettlementDate { get; set; }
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
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unassigned value serializes as DateTime.MinValue and
        /// never as a missing element.
        /// </summary>
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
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
        public string ER_Coupon_Frequency { get; set; }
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
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// TEMP_User_RFQ_ID and TEMP_User_RFQ_ID2 are independent members, and nothing in this
        /// class copies one into the other.
        /// </summary>
        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TenorValue { get; set; }
        [DataMember]
        public string TEMP_User_RFQ_ID2 { get; set; }
        [DataMember]
        public string Best_Price_Rate_Price { get; set; }
        [DataMember]
        public string Best_Price_Rate_Strike { get; set; }
        [DataMember]
        public string Best_Price_Rate_Coupon { get; set; }
        /// <summary>
        /// ER_host and ER_Host further down differ only in case; data member names are
        /// case-sensitive, so they are two separate elements, and setting one does not set the
        /// other.
        /// </summary>
        [DataMember]
        public string ER_host { get; set; }
        /// <summary>
        /// StrikePercentage, OfferPrice and CouponPercentage sit beside EP_StrikePercentage,
        /// EP_OfferPrice and EP_CouponPercentage; each is its own element, and this class keeps no
        /// link between them.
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
        /// <summary>
        /// Flag-like members here and below, such as BESTYN, EP_BestPrice_YN, TranchCreatedYN and
        /// QuoteRejectYN, are plain strings, so the type enforces no set of allowed values.
        /// </summary>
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
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        /// <summary>
        /// ER_QuoteRequestId_BEST is a separate value from ER_QuoteRequestId, and nothing here
        /// derives one from the other.
        /// </summary>
        [DataMember]
        public string ER_QuoteRequestId_BEST { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        /// <summary>
        /// IssueDate, LastFixingDate and LastSettlementDate are typed DateTime values rather than
        /// text; any of them left unset reads as DateTime.MinValue on the receiving side.
        /// </summary>
        [DataMember]
        public DateTime IssueDate { get; set; }
        [DataMember]
        public DateTime LastFixingDate { get; set; }
        [DataMember]
        public DateTime LastSettlementDate { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string FundingSpread { get; set; }
        [DataMember]
        public DateTime TradeDate { get; set; }
        [DataMember]
        public DateTime ExpiryDate { get; set; }
        [DataMember]
        public string FundingType { get; set; }
        [DataMember]
        public string KOCoupon { get; set; }
        [DataMember]
        public string KICoupon { get; set; }
        [DataMember]
        public string TranchCreatedYN { get; set; }
        [DataMember]
        public string QuotepullbackYN { get; set; }
        [DataMember]
        public string QuoteRejectYN { get; set; }
        [DataMember]
        public string EP_Quote_Response_At { get; set; }
        [DataMember]
        public string ResponseReceivedYN { get; set; }


    }
}
