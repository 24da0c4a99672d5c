/*
 * Holds one product record made of many quote-related fields as a WCF data contract, with every
 * field typed as a string. Each property is a required DataMember with no Name or Order, so each
 * element is named exactly as its property and DataContractSerializer writes the elements in
 * ordinal name order. Nothing here parses or validates values, so amounts, levels, dates and Y/N
 * flags arrive as whatever text the sender supplied. A message that lacks any one element fails
 * with a SerializationException.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Because the order is by name, an element's position on the wire comes from sorting the names
    /// ordinally, not from the order in which they are declared below.
    /// </summary>
    [DataContract]
    public class Top_Five_Products_DC
    {
        #region Public_Properities

        /// <summary>
        /// A property left null is still written as a nil element, which satisfies IsRequired, so
        /// consumers cannot rely on this identifier being non-null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_PP_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Type { get; set; }

        /// <summary>
        /// The element name is ER_SettlmentDate exactly as spelled here. Both names share the
        /// prefix ER_Settl, and the next characters are e (101) in ER_SettlementType and m (109)
        /// here, so ER_SettlementType is written before this member.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_SettlmentDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_ExpiryDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_MaturityDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_StrikePercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BarrierPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BarrierMonitoringMode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_InterBankPrice { get; set; }

        /// <summary>
        /// ER_InterBankPrice is a prefix of this name, so it sorts first. ER_Interest_Start_Date
        /// follows both, because after ER_Inter the uppercase B (66) is below the lowercase e
        /// (101).
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_InterBankPriceSolve_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingCode_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingCode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_TenorType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Tenor { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_TradeDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Price { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_QuoteRequestId { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SecurityDescription { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_QuoteType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BuySell { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_CashCurrency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_TransactionTime { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BidPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_OfferPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_ProductDefinition { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Text { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Symbol { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_AveragePrice { get; set; }

        /// <summary>
        /// Timestamps such as this one are plain text with no format enforced, so the value passes
        /// through exactly as it was written by whoever filled it in.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Created_At { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Created_By { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Updated_At { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Updated_By { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Remark1 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Remark2 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Misc1 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Misc2 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Active_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SubScheme { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Exchange { get; set; }

        /// <summary>
        /// Traced ordinally, the quote members are written as ER_Quanto_Currency (a before o), then
        /// ER_QuoteRequestId (R, 82), ER_QuoteType (T, 84), this member (_, 95), and last
        /// ER_Quote_Response_YN (q before s).
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Quote_Request_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Quote_Response_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Entity_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Issuer_Date_Offset { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Template_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Frequency { get; set; }

        /// <summary>
        /// Amounts like this are not parsed here, so text such as 1,000 or an empty string
        /// deserializes without error, and any numeric check is left to the code that reads the
        /// value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Nominal_Amount { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LeverageRatio { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Upfront { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UseSoftTenor_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SolveFor { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KOSettlement { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_GuaranteedDurationType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KOPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Mode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Quanto_Currency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KI_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KI_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KI_ObservationFrequency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_CouponPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KO_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_KO_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_OTC_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LimitPrice1 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LimitPrice2 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LimitPrice3 { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_EntityName { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_RMName { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_EmailId { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Branch { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_High_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Low_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Spot { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Coupon_Frequency { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Barrier_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Barrier_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Day_Count_Basis { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Interest_Start_Date { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Fixed_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_NoOfGUFixing { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_RFQ_RMName { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SecuritySubType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_ExerciseType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_SettlementType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingAltCode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingAltCodeType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_StrikeType { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LotSize { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Premium { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_DailyRun_YN { get; set; }

        /// <summary>
        /// This is the only member without the ER_ prefix. Because P (80) is below R (82),
        /// EP_RedirectYN sorts ahead of every ER_ member and is the first element written.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_RedirectYN { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Alt_Exchange { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingCcy { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_UnderlyingProduct { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_RFQ_Source { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_EQO_Quantity_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_LongDays { get; set; }

        /// <summary>
        /// Case decides the order here: the uppercase S (83) in ER_USD_Eqv_Notional is below the
        /// lowercase n (110) in ER_UnderlyingAltCode, so this member comes first among the ER_U
        /// names, and ER_UseSoftTenor_YN comes last because s (115) is above n and p.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_USD_Eqv_Notional { get; set; }
        #endregion Public_Properities
    }
}
