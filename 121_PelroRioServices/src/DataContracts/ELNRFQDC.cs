/*
 * Declares plain value carriers for requests: one wide record in ELNRFQDC and three small
 * five-field request types. None of them has methods or validation. ELNRFQDC mixes typed DateTime
 * members with string members, while the three small classes repeat one identical set of string
 * properties under different type names.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// All members are auto-properties with no checks. A new instance holds null in every string
    /// member and DateTime.MinValue in each DateTime member until it is set.
    /// </summary>
    public class ELNRFQDC
    {
        #region Elements
        [DataMember]
        public string ER_PP_ID { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        /// <summary>
        /// ER_SettlmentDate, ER_ExpiryDate, ER_MaturityDate, ER_TradeDate and ER_TransactionTime
        /// are value types and can never be null. An unset one can only be recognised by comparing
        /// it with DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ER_SettlmentDate { get; set; }
        [DataMember]
        public DateTime ER_ExpiryDate { get; set; }
        [DataMember]
        public DateTime ER_MaturityDate { get; set; }
        /// <summary>
        /// Strike, barrier and price values stay strings even though the dates are typed, so
        /// numeric parsing still falls to the caller.
        /// </summary>
        [DataMember]
        public string ER_StrikePercentage { get; set; }
        [DataMember]
        public string ER_BarrierPercentage { get; set; }
        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }
        [DataMember]
        public string ER_InterBankPrice { get; set; }
        [DataMember]
        public string ER_InterBankPriceSolve_YN { get; set; }
        [DataMember]
        public string ER_UnderlyingCode_Type { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_TenorType { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public DateTime ER_TradeDate { get; set; }
        [DataMember]
        public string ER_Price { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_QuoteType { get; set; }
        [DataMember]
        public string ER_BuySell { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        /// <summary>
        /// Being a DateTime, ER_TransactionTime carries a time of day and a DateTimeKind as well as
        /// a date. Converting it to text elsewhere needs an explicit format.
        /// </summary>
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_BidPrice { get; set; }
        [DataMember]
        public string ER_ProductDefinition { get; set; }
        [DataMember]
        public string ER_Text { get; set; }
        [DataMember]
        public string ER_Symbol { get; set; }
        [DataMember]
        public string ER_AveragePrice { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string ER_Remark1 { get; set; }
        [DataMember]
        public string ER_Remark2 { get; set; }
        [DataMember]
        public string ER_Misc1 { get; set; }
        [DataMember]
        public string ER_Misc2 { get; set; }
        [DataMember]
        public string ER_Active_YN { get; set; }
        [DataMember]
        public string ER_SubScheme { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_Quote_Request_YN { get; set; }
        [DataMember]
        public string ER_Entity_ID { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string ER_Template_ID { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_Nominal_Amount { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string ER_EntityName { get; set; }
        [DataMember]
        public string ER_EmailId { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RFQ_RMName { get; set; }
        [DataMember]
        public string ER_RFQ_Source { get; set; }
        /// <summary>
        /// EP_StrikePercentage and EP_OfferPrice sit beside ER_StrikePercentage and ER_BidPrice,
        /// and each pair is independent. Setting one member never fills its counterpart.
        /// </summary>
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string ER_OTC_YN { get; set; }
        [DataMember]
        public string ER_LongDays { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string ER_QuantoYN { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        #endregion
    }


    /// <summary>
    /// This class has five string properties and no attributes or constructor, so every value
    /// starts as null.
    /// </summary>
    public class InternalQuoteRequest
    {
        public string RFQ_ID { get; set; }
        public string RFQ_Request_ID { get; set; }
        public string Price_Provider_ID { get; set; }
        public string External_Quote_ID { get; set; }
        public string Direction { get; set; }
    }


    /// <summary>
    /// This class has the same five properties as InternalQuoteRequest but is a separate type. An
    /// instance of one cannot be passed where the other is expected, and values must be copied
    /// member by member.
    /// </summary>
    public class InternalOrderRequest
    {
        public string RFQ_ID { get; set; }
        public string RFQ_Request_ID { get; set; }
        public string Price_Provider_ID { get; set; }
        public string External_Quote_ID { get; set; }
        public string Direction { get; set; }
    }


    /// <summary>
    /// This is a third copy of the same five-property shape. It is again a distinct type with no
    /// shared base class or interface.
    /// </summary>
    public class InternalQuoteCancelRequest
    {
        public string RFQ_ID { get; set; }
        public string RFQ_Request_ID { get; set; }
        public string Price_Provider_ID { get; set; }
        public string External_Quote_ID { get; set; }
        public string Direction { get; set; }
    }
}
