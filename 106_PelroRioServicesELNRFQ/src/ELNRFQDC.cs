/*
 * Carries one RFQ record as a data contract of text fields plus five DateTime fields for the
 * settlement, expiry, maturity, trade and transaction times. No member sets an Order, so the
 * serializer writes and expects the elements in alphabetical order of their names, not in
 * declaration order: the three EP_ members, declared near the end, go on the wire before every ER_
 * member. Element names come from the property names exactly as spelled, so renaming a property
 * changes the contract that peers see.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class ELNRFQDC
    {
        [DataMember]
        public string ER_PP_ID { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        /// <summary>
        /// A DateTime member can never be null. If its element is absent on reading, it keeps its
        /// default, DateTime.MinValue, so that value and a date that was not sent look the same to
        /// callers.
        /// </summary>
        [DataMember]
        public DateTime ER_SettlmentDate { get; set; }

        [DataMember]
        public DateTime ER_ExpiryDate { get; set; }

        [DataMember]
        public DateTime ER_MaturityDate { get; set; }

        [DataMember]
        public string ER_StrikePercentage { get; set; }

        [DataMember]
        public string ER_BarrierPercentage { get; set; }

        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }

        [DataMember]
        public string ER_InterBankPrice { get; set; }

        /// <summary>
        /// The _YN members, such as this one, hold their flag as text, and nothing in this class
        /// restricts them to particular values.
        /// </summary>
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

        /// <summary>
        /// Quantities, prices and amounts such as this one are strings, so their number format and
        /// decimal handling rest with whatever fills and parses them.
        /// </summary>
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember]
        public string ER_CashCurrency { get; set; }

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
        /// These EP_ members sort ahead of all ER_ members on the wire because EP_ precedes ER_
        /// alphabetically; for example, EP_OfferPrice is written before ER_Active_YN.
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

    }
}
