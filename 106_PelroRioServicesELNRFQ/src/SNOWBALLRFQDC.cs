/*
 * Gathers the fields of one quote request as a WCF data contract: the ER_ members for underlying,
 * tenor, barriers, coupons, funding, schedule and client, and the EP_ members for the strike,
 * price, coupon and margin of a quote. Unlike the other contracts in this namespace, several
 * fields are numeric, char or DateTime types. When those elements are missing they deserialize to
 * zero, '\0' or DateTime.MinValue, and malformed ones make the whole read fail. Callers set and
 * read the properties directly; nothing here validates or derives values.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class SNOWBALLRFQDC
    {
        [DataMember]
        public int ER_PP_ID { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_StrikePercentage { get; set; }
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
        /// <summary>
        /// ER_Tenor is an int here while the other contracts in this namespace keep it as a string,
        /// so this field can hold only a whole number, never text.
        /// </summary>
        [DataMember]
        public int ER_Tenor { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_QuoteType { get; set; }	
        [DataMember]
        public string ER_BuySell { get; set; }
        /// <summary>
        /// This is a double, so a missing quantity reads as 0 and large amounts are subject to
        /// binary floating-point rounding.
        /// </summary>
        [DataMember]
        public double ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_ProductDefinition { get; set; }
        [DataMember]
        public string ER_Text { get; set; }
        [DataMember]
        public string ER_Symbol { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string ER_Exchange{ get; set; }
        /// <summary>
        /// This is a single char rather than a string, so it holds exactly one character and
        /// defaults to '\0' when the element is absent.
        /// </summary>
        [DataMember]
        public char ER_Quote_Request_YN { get; set; }
        /// <summary>
        /// This is a double; integer values up to 2^53 round-trip exactly, but larger ones may not.
        /// </summary>
        [DataMember]
        public double ER_Entity_ID { get; set; }
        [DataMember]
        public string ER_Template_ID { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string ER_GuaranteedDurationType { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string ER_CouponPercentage{ get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_OTC_YN { get; set; }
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
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        /// <summary>
        /// This is a float, unlike the string EP_RM_Margin in SwapProductBasedOrderHistoryDC; a
        /// float keeps about seven significant digits, so margins with more digits are rounded.
        /// </summary>
        [DataMember]
        public float EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        /// <summary>
        /// This is a float here but an int in the other two contracts, so a fractional duration
        /// survives only in this class.
        /// </summary>
        [DataMember]
        public float ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_StepDown { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        [DataMember]
        public string ER_FundingRate { get; set; }
        [DataMember]
        public string ER_Spread { get; set; }
        [DataMember]
        public string ER_InterestType { get; set; }
        /// <summary>
        /// This is the only DateTime among the funding fields; the trade, settlement, maturity and
        /// expiry dates below are strings.
        /// </summary>
        [DataMember]
        public DateTime ER_FundingStartDate { get; set; }
        [DataMember]
        public string ER_DayBasis { get; set; }
        [DataMember]
        public string ER_RateReset { get; set; }
        /// <summary>
        /// ER_RateResetOffset and ER_PaymentLag are ints, so an absent value can't be told apart
        /// from a zero that was sent.
        /// </summary>
        [DataMember]
        public int ER_RateResetOffset { get; set; }
        [DataMember]
        public string ER_CallableFrequency { get; set; }
        [DataMember]
        public string ER_CashflowFrequency { get; set; }
        [DataMember]
        public int ER_PaymentLag { get; set; }
        [DataMember]
        public string ER_DayConvention { get; set; }
        [DataMember]
        public string ER_AdjustmentType { get; set; }
        [DataMember]
        public string ER_Coupon_Frequency { get; set; }
        [DataMember]
        public string ER_TradeDate { get; set; }
        [DataMember]
        public string ER_SettlementDate { get; set; }
        [DataMember]
        public string ER_MaturityDate { get; set; }
        [DataMember]
        public string ER_ExpiryDate { get; set; }
        [DataMember]
        public string ER_PrincipalProtection { get; set; }
        [DataMember]
        public string ER_KO_Coupon { get; set; }
        [DataMember]
        public string ER_FXSpread { get; set; }
        [DataMember]
        public string ER_Channel { get; set; }
    }
}
