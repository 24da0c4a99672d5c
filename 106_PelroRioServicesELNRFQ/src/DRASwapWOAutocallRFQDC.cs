/*
 * Defines a WCF data contract that holds one set of ER_ and EP_ values as flat auto-properties
 * with no logic of its own. Every public property has [DataMember], so DataContractSerializer
 * writes all of them. Members go on the wire in alphabetical order, not the order declared here;
 * the regions only group the source. No Name or Namespace is given, so renaming the class, a
 * property or the namespace changes the serialized element names that callers must match.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class DRASwapWOAutocallRFQDC
    {
        [DataMember]
        public Int32 ER_PP_ID { get; set; }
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
        /// ER_Tenor is numeric while ER_TenorType is a free string. An unset tenor reads as 0,
        /// which looks the same as an explicit 0.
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
        /// A double is binary floating point, so some decimal amounts are held only approximately.
        /// For example, 0.1 is not stored exactly.
        /// </summary>
        [DataMember]
        public double ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        /// <summary>
        /// This member is a DateTime here but a string in UDTSchemaDC_DRASwap_WOAutocall, so the
        /// two contracts carry it in different forms.
        /// </summary>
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
        public string ER_Exchange { get; set; }
        /// <summary>
        /// A char holds exactly one character. The same-named member in
        /// UDTSchemaDC_DRASwap_WOAutocall is a string, which can be empty or longer.
        /// </summary>
        [DataMember]
        public char ER_Quote_Request_YN { get; set; }
        /// <summary>
        /// The ID is held as a double, which counts whole numbers exactly only up to 2^53. For
        /// example, 9007199254740993 is stored as 9007199254740992.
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
        public string ER_CouponPercentage { get; set; }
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
        #region EP Details Level
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        /// <summary>
        /// A float keeps about 7 significant digits. For example, 0.1f is stored as
        /// 0.100000001490116, and UDTSchemaDC_DRASwap_WOAutocall holds this member as a string.
        /// </summary>
        [DataMember]
        public float EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        #endregion
        #region Additional Fields
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public int ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_FundingRate { get; set; }
        [DataMember]
        public string ER_Spread { get; set; }
        [DataMember]
        public string ER_InterestType { get; set; }
        /// <summary>
        /// This is the only DateTime in this region; the trade, settlement, maturity and expiry
        /// dates below are strings. The contract therefore enforces no date format on those
        /// members.
        /// </summary>
        [DataMember]
        public DateTime ER_FundingStartDate { get; set; }
        [DataMember]
        public string ER_DayBasis { get; set; }
        [DataMember]
        public string ER_RateReset { get; set; }
        /// <summary>
        /// Like ER_NoncallDuration and ER_PaymentLag, this int reads as 0 when unset, with nothing
        /// to mark it as missing.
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
        public string ER_KO_Coupon { get; set; }
        [DataMember]
        public string ER_KI_Coupon { get; set; }
        [DataMember]
        public string ER_PrincipalProtection { get; set; }
        [DataMember]
        public string ER_FXSpread { get; set; }
        [DataMember]
        public string ER_Channel { get; set; }
        #endregion
    }
}
