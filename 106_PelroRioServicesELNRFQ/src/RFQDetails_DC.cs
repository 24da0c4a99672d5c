/*
 * Defines one flat record for the data contract serializer, carrying three groups of text fields
 * prefixed ER_, EP_ and PP_, plus two trailing fields, Code and ResponseMethod. The class holds no
 * logic: every member is a string auto-property, so numbers, percentages, dates, flags and
 * identifiers all travel as text. Any parsing or checking happens in the code that fills or reads
 * the object. Each member is marked required, so an incoming message must contain an element for
 * every one of them or the read fails; a null value is still allowed. No member sets an Order, so
 * the wire sequence is the ordinal sort of the member names, not the source order or the regions.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// With no Name or Namespace given, the contract takes the class name and a namespace derived
    /// from the CLR namespace. Renaming the class or moving it to another namespace changes what
    /// peers must send and expect. Only members marked DataMember are serialized, so a property
    /// added without that attribute is left off the wire.
    /// </summary>
    [DataContract]

    public class RFQDetails_DC
    {
        #region ER_

        /// <summary>
        /// Each DataMember here takes its element name from the property name exactly as written,
        /// including casing, underscores and spellings such as Settlment. Renaming a property
        /// therefore renames its element, and peers that still use the old name no longer match it.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_ID { get; set; }

        /// <summary>
        /// This name, like EP_ER_PP_ID and EP_ER_QuoteRequestId below, embeds another group's
        /// prefix. Nothing in this class checks that such values match PP_ID, ER_QuoteRequestId or
        /// anything else, because every member is set independently.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_PP_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_Type { get; set; }

        /// <summary>
        /// Dates are plain strings, so no format is enforced in either direction. An empty or oddly
        /// formatted value deserializes without error and can only fail later, where something
        /// parses it.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_SettlmentDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_ExpiryDate { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_MaturityDate { get; set; }

        /// <summary>
        /// Percentages travel as text, so the scale the sender chose is not normalised here. For
        /// example, "95" and "0.95" are both accepted as they stand.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_StrikePercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BarrierPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_BarrierMonitoringMode { get; set; }

        [DataMember(IsRequired = true)]
        public string ER_InterBankPrice { get; set; }

        /// <summary>
        /// Members ending in _YN are strings like the rest, so any text is accepted. No member here
        /// restricts them to a fixed set of values, and an empty string is as valid as any other.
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
        /// The created and updated fields are not stamped or checked by this class. They carry
        /// whatever text the sender put in them.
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
        /// This EP_-prefixed member sits in the ER_ region. Regions only group source text and have
        /// no effect on serialization, so on the wire this element is placed among the EP_ members
        /// by its name.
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
        /// Because IsRequired is true, adding a member anywhere in this class makes every sender
        /// supply it from then on. An older client that omits the new element causes
        /// deserialization to throw a SerializationException.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_USD_Eqv_Notional { get; set; }


        #endregion

        #region EP_
        /// <summary>
        /// On the wire the whole EP_ group comes before the ER_ group: at the second character, 'P'
        /// (0x50) sorts below 'R' (0x52). The full sequence is Amount_Limit_1 to 3, Code, the EP_
        /// group, the ER_ group, the PP_ group, Premium_Override_Allowed_YN and ResponseMethod.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ER_QuoteRequestId { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ER_PP_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ExternalQuoteId { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ExternalOrderId { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_InternalOrderID { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ExecutionID { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ExecutionType { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OrderStatus { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_SettlmentDate { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ExpiryDate { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MaturityDate { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_StrikePercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_BarrierPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_BarrierMonitoringMode { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_InterBankPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_InterBankPriceSolve_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_UnderlyingCode_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_UnderlyingCode { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_TenorType { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Tenor { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_TradeDate { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Price { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_SecurityDescription { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_QuoteType { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_BuySell { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_CashOrderQuantity { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_CashCurrency { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_TransactionTime { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_BidPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OfferPrice { get; set; }

        /// <summary>
        /// This quantity, EP_LeavesQuantity and EP_CashOrderQuantity are independent strings. No
        /// arithmetic relation between them is kept or checked here.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_CummulativeQuantity { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_LeavesQuantity { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_HandlingInstruction { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OrderType { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_TimeInForce { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ProductDefinition { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Text { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Symbol { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_AveragePrice { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_LastQuantity { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_LastPrice { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Created_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Created_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Updated_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Updated_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Remark1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Remark2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Misc1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Misc2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Active_YN { get; set; }

        /// <summary>
        /// The status fields in this stretch are separate strings. Nothing in the class keeps them
        /// consistent with each other or with the _At and _By fields that follow.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_Trade_Order_Status { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Trade_Book_Status { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Ack_Status { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Request_Rejection_Reason { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Rejection_Reason { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Cancel_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Cancel_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Request_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Request_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Request_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Response_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Response_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Quote_Response_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Acknowledged_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Acknowledged_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Cancelled_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Cancelled_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Trade_Proceed_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Trade_Proceed_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Trade_Proceed_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Requested_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Requested_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Requested_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Response_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Response_By { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Note_RFQ { get; set; }

        /// <summary>
        /// Underscores affect the wire order. Comparing EP_Order_ID with EP_OrderCancelID, the
        /// first difference is '_' (0x5F) against 'C' (0x43), so EP_OrderCancelID is expected
        /// earlier in the message even though it is declared later.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_Order_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_LeverageRatio { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_GuaranteedDuration { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Frequency { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Upfront { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_SolveFor { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KOSettlement { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KOPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_GuaranteedDurationType { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_CouponPercentage { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KI_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KI_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KI_ObservationFrequency { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KO_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_KO_Level { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OTC_YN { get; set; }

        /// <summary>
        /// The lowercase 'c' (0x63) after the prefix sorts above every uppercase letter and the
        /// underscore. Every other EP_ name continues with an uppercase letter, so this member is
        /// the last EP_ element on the wire, just before the ER_ group.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_conversionStrikePercentage { get; set; }

        /// <summary>
        /// The numbered triples are separate scalar members rather than a collection: notional
        /// amounts, execution prices, underlying codes, and further down EP_Abs_Strike, EP_Abs_KO
        /// and EP_Abs_KI. A fourth entry would need new members, which every sender would then have
        /// to supply.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_Notional_Amount1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Notional_Amount2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Notional_Amount3 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Execution_Price1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Execution_Price2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Execution_Price3 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_UnderlyingCode1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_UnderlyingCode2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_UnderlyingCode3 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_NumberOfDaysAccrual { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Execution_Strike1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Execution_Denomination { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ValidUntilTime { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Trade_Export_YN { get; set; }

        /// <summary>
        /// This member ends in _YNR rather than _YN. As a string it accepts any value, so the
        /// suffix is not checked by anything here.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_Order_Cancel_Request_YNR { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Cancel_Requested_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Cancel_Ack_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Cancel_Response_At { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Cancel_RejReason { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Cancel_RejReason_Text { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Remark1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_RM_Margin { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Client_Yield { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Client_Price { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Deal_Booking_Branch { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_High_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Low_Coupon { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_SettlementOffset { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MaxUsdPayOff { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MinUsdPayOff { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OfferSize { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_RedirectBy { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_RedirectAt { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_HedgingOrderId { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OrderComment { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_ExecReport_Sent_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_OrderCancelID { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Schedule { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_HedgedFor { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_HedgedForPoolId { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_UnderlyingProduct { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Barrier_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_RFQLevelYield { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MinNotional { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MaxNotional { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MaxNotionalLimitCcy { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_MinNotionalLimitCcy { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_Strike1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_Strike2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_Strike3 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_KO1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_KO2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_KO3 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_KI1 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_KI2 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Abs_KI3 { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Order_Price { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Lookup_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Lookup_Value { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Lookup_Type { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Price_Calculated_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_AutoExpired_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_Released_By { get; set; }

        #region New Columns EP

        /// <summary>
        /// Members in this nested region and the ones after it are required just like the older
        /// ones. Declaring them at the end of the source does not make them optional or put them at
        /// the end of the message; they are sorted in by name.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_DealerRedirectionValidityTime { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_DealConfirmReason { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_BestPrice_YN { get; set; }

        [DataMember(IsRequired = true)]
        public string EP_NotionalLimitCcy { get; set; }

        #endregion

        #region New Columns for IB/Issuer YieldAs on 19-SEP-2023
        /// <summary>
        /// Ordinal sorting places this element just before EP_RFQLevelYield. After the shared
        /// "EP_RFQLevel", 'I' (0x49) sorts below 'Y' (0x59).
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_RFQLevelIssuerYield { get; set; }
        #endregion

        [DataMember(IsRequired = true)]
        public string EP_NotionalInUSD { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_UserInputUpfront { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_CashOrderQuantity_USDEq { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_AdvReasonCode { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_IssuerNumberOfDaysAccrual { get; set; }
        /// <summary>
        /// This is the last EP_ member in the source. Members declared here with no blank line
        /// between them are ordinary required members like all the others.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_Quote_UID { get; set; }
        #endregion

        #region PP_
        /// <summary>
        /// The PP_ group is carried flat in the same object as the ER_ and EP_ groups, so each
        /// message includes all of it. A sender with nothing to report for this group must still
        /// emit every element, at least as nil.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PP_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_CODE { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Name { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Created_By { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Created_At { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Updated_By { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Updated_At { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Misc1 { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Misc2 { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Misc3 { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Misc4 { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Misc5 { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Customer_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_ConsiderForBestPriceYN { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_ActiveYN { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Type { get; set; }

        /// <summary>
        /// These three limits, and Premium_Override_Allowed_YN below, have no PP_ prefix even
        /// though they sit in this region. As a result Amount_Limit_1 to 3 are the first elements
        /// of the message. Premium_Override_Allowed_YN follows the PP_ group, because after the
        /// shared 'P', 'P' (0x50) sorts below 'r' (0x72).
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Amount_Limit_1 { get; set; }

        [DataMember(IsRequired = true)]
        public string Amount_Limit_2 { get; set; }

        [DataMember(IsRequired = true)]
        public string Amount_Limit_3 { get; set; }

        [DataMember(IsRequired = true)]
        public string PP_Round_Strike_Diff { get; set; }

        [DataMember(IsRequired = true)]
        public string Premium_Override_Allowed_YN { get; set; }

        /// <summary>
        /// As text, a priority such as "10" compares below "9" ordinally. It has to be parsed
        /// before it can rank numerically.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PP_Priority { get; set; }
        #endregion
        /// <summary>
        /// Code and ResponseMethod sit outside every region but are required like the rest. On the
        /// wire Code is the fourth element, right after the three Amount_Limit members, since no
        /// other name falls between 'A' and 'C'.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Code { get; set; }

        /// <summary>
        /// ResponseMethod is the last element on the wire, because no other member name starts
        /// after 'R'. A newly constructed instance has every property null; serializing it writes
        /// each element as nil, which satisfies IsRequired on the reading side and reads back as
        /// null rather than an empty string.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ResponseMethod { get; set; }
    }
}
