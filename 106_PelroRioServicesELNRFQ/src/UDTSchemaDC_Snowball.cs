/*
 * Serializable data contract that gathers the values of one request row in a single object:
 * product and underlying, tenor, knock-in and knock-out terms, coupon settings, funding settings
 * and dates. Almost every member is a string. ER_FundingStartDate is a DateTime, and
 * ER_RateResetOffset and ER_PaymentLag are ints, so these three always carry a value,
 * DateTime.MinValue or 0 when unset. The trade, settlement, maturity and expiry dates are strings,
 * so only producer and consumer agree on their format.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class UDTSchemaDC_Snowball
    {
        [DataMember]
        public string ER_PP_ID { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_CouponPercentage { get; set; }
        /// <summary>
        /// ER_StrikePercentage and ER_CouponPercentage sit alongside EP_StrikePercentage and
        /// EP_CouponPercentage below, and each of the four is an independent element.
        /// </summary>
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
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        /// <summary>
        /// ER_TransactionTime is a string here, unlike the DateTime member of the same name in
        /// ProductBasedSnowBallRFQDC, so copying it between the two classes needs a parse or a
        /// format.
        /// </summary>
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
        /// <summary>
        /// ER_Frequency, ER_KI_ObservationFrequency, ER_Coupon_Frequency, ER_CallableFrequency and
        /// ER_CashflowFrequency are five separate string members with no link between them in this
        /// class.
        /// </summary>
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        /// <summary>
        /// ER_GuaranteedDuration and ER_GuaranteedDurationType are carried as two separate strings.
        /// </summary>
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
        /// <summary>
        /// ER_InterBankPrice and ER_InterBankPriceSolve_YN are independent, and this class does not
        /// check one against the other.
        /// </summary>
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
        public string ER_PDD { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_StepDown { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        [DataMember]
        public string ER_QuantoYN { get; set; }
        [DataMember]
        public string ER_FundingRate { get; set; }
        [DataMember]
        public string ER_Spread { get; set; }
        [DataMember]
        public string ER_InterestType { get; set; }
        /// <summary>
        /// An unset DateTime serializes as DateTime.MinValue; it is never left out.
        /// </summary>
        [DataMember]
        public DateTime ER_FundingStartDate { get; set; }
        [DataMember]
        public string ER_DayBasis { get; set; }
        [DataMember]
        public string ER_RateReset { get; set; }
        /// <summary>
        /// An int cannot be null, so a sender that never sets this offset sends 0, and a reader
        /// cannot tell that from an explicit 0.
        /// </summary>
        [DataMember]
        public int ER_RateResetOffset { get; set; }
        [DataMember]
        public string ER_CallableFrequency { get; set; }
        [DataMember]
        public string ER_CashflowFrequency { get; set; }
        /// <summary>
        /// Behaves like ER_RateResetOffset: a value left unset goes out as 0.
        /// </summary>
        [DataMember]
        public int ER_PaymentLag { get; set; }
        [DataMember]
        public string ER_DayConvention { get; set; }
        [DataMember]
        public string ER_AdjustmentType { get; set; }
        [DataMember]
        public string ER_Coupon_Frequency { get; set; }
        /// <summary>
        /// These four dates are strings passed through without date validation; ER_FundingStartDate
        /// above is the only typed date in the class.
        /// </summary>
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
        public string ER_PrincipalProtection { get; set; }
        [DataMember]
        public string ER_Channel { get; set; }
        [DataMember]
        public string ER_FXSpread { get; set; }




    }
}
