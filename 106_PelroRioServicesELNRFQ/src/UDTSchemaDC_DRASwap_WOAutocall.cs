/*
 * Defines a WCF data contract that carries every member name of DRASwapWOAutocallRFQDC plus eleven
 * more. The extras are ER_UnderlyingCcy1, ER_Frequency, ER_LeverageRatio, ER_KOSettlement,
 * ER_KOPercentage, EP_Upfront, EP_CustomerID, ER_StepDown, ER_CouponBarrier, ER_CouponType and
 * ER_QuantoYN. Only five members are not strings: ER_CashOrderQuantity (Double),
 * ER_NoncallDuration, ER_RateResetOffset and ER_PaymentLag (int), and ER_FundingStartDate
 * (DateTime). Several members that are typed in the other contract are strings here, so moving
 * data between the two needs conversions. All members serialize under their property names in
 * alphabetical order.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class UDTSchemaDC_DRASwap_WOAutocall
    {
        [DataMember]
        public string ER_PP_ID { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_CouponPercentage { get; set; }
        [DataMember]
        public string ER_StrikePercentage { get; set; }
        [DataMember]
        public string ER_UnderlyingCode_Type { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_TenorType { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_QuoteType { get; set; }
        [DataMember]
        public string ER_BuySell { get; set; }
        [DataMember]
        public Double ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_UnderlyingCcy1 { get; set; }
        [DataMember]
        public string ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_ProductDefinition { get; set; }
        [DataMember]
        public string ER_Text { get; set; }
        [DataMember]
        public string ER_Symbol { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_Quote_Request_YN { get; set; }
        [DataMember]
        public string ER_Entity_ID { get; set; }
        [DataMember]
        public string ER_Template_ID { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string ER_KOSettlement { get; set; }
        [DataMember]
        public string ER_GuaranteedDurationType { get; set; }
        [DataMember]
        public string ER_KOPercentage { get; set; }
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
        public string EP_Upfront { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string EP_CustomerID { get; set; }
        [DataMember]
        public string ER_InterBankPrice { get; set; }
        [DataMember]
        public string ER_InterBankPriceSolve_YN { get; set; }
        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_OTC_YN { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public int ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_StepDown { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_QuantoYN { get; set; }
        [DataMember]
        public string ER_FundingRate { get; set; }
        [DataMember]
        public string ER_Spread { get; set; }
        [DataMember]
        public string ER_InterestType { get; set; }
        [DataMember]
        public DateTime ER_FundingStartDate { get; set; }
        [DataMember]
        public string ER_DayBasis { get; set; }
        [DataMember]
        public string ER_RateReset { get; set; }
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
        public string ER_KO_Coupon { get; set; }
        [DataMember]
        public string ER_KI_Coupon { get; set; }
        [DataMember]
        public string ER_PrincipalProtection { get; set; }
        [DataMember]
        public string ER_FXSpread { get; set; }
        [DataMember]
        public string ER_Channel { get; set; }
    }
}
