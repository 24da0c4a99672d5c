/*
 * Defines one flat data contract. Every member is a required string, grouped as ER_ members, EP_
 * members, PP_ members, a field name-value set, message identifiers and a few unprefixed values,
 * all in one object. There is no behavior. Whatever builds the object sets the values, and the
 * receiver reads them after deserialization. No member depends on another. Because every member is
 * required, each payload must contain an element for every one of them, though that element may be
 * null. Member names are the wire names, and with no Order values they are written in ordinal
 * alphabetical order, not declaration order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// No Name or Namespace is set on the attribute, so the contract name is the class name and the
    /// contract namespace comes from the CLR namespace. Renaming either the class or the namespace
    /// therefore changes what peers must send and expect. Only properties marked DataMember are
    /// serialized, so a property added without the attribute never appears on the wire.
    /// </summary>
    [DataContract]
    public class Ralvotia_Order_History_DC
    {
        /// <summary>
        /// IsRequired makes deserialization throw a SerializationException when this member's
        /// element is absent. An element that is present but holds null satisfies the rule and
        /// leaves the property null. EmitDefaultValue keeps its default of true, so a null string
        /// is still written out as a null or nil entry instead of being skipped. This keeps objects
        /// written from this class readable by a peer that also treats these members as required.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_ID { get; set; }
        /// <summary>
        /// The same required attribute repeats on every member below, so each one adds a mandatory
        /// element to the payload. Adding a member obliges every sender of this contract to supply
        /// it, or their messages fail to deserialize.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_PP_ID { get; set; }
        /// <summary>
        /// When reading XML, the serializer expects elements in the same ordinal alphabetical order
        /// it writes. An element that arrives out of place is skipped as unknown, and for a
        /// required member that shows up as a missing-member SerializationException. JSON input is
        /// matched by name, so element order does not matter there.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_Type { get; set; }
        /// <summary>
        /// The property name is used exactly as written for the element name, so this and every
        /// other member must match the peer's spelling character for character. Changing a name
        /// breaks existing payloads unless the old name is kept through the Name setting on
        /// DataMember.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_SettlmentDate { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_ExpiryDate { get; set; }
        [DataMember(IsRequired = true)]
        public string ER_MaturityDate { get; set; }
        /// <summary>
        /// Every member is typed as string, including this one and the price, level and amount
        /// members that follow. No numeric format, range or culture is imposed here: a value such
        /// as "95.5" or "95,5" passes through unchanged, and whatever reads it has to parse it.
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
        /// Members ending in _YN are plain strings as well. Nothing in this class limits them to
        /// two values, so an empty, lowercase or any other string is carried as is.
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
        /// <summary>
        /// Date-named members such as this one are strings too. The wire format is whatever the
        /// producer writes, and no conversion to or from DateTime happens in this class.
        /// </summary>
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
        /// EP_RedirectYN is declared among the ER_ members, but it is written in its alphabetical
        /// place among the other EP_ names, because declaration order has no effect on
        /// serialization here.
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
        /// This notional value and the EP_ amount members are independent strings. Nothing in this
        /// class computes one from another or converts between currencies.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ER_USD_Eqv_Notional { get; set; }
        /// <summary>
        /// From here the EP_ members repeat many ER_ suffixes, such as EP_Type beside ER_Type and
        /// EP_Price beside ER_Price. They are separate elements, and nothing in this class copies,
        /// compares or keeps them in step; any link between the two sets is up to the code that
        /// fills them. On the wire every EP_ member comes before every ER_ member: after the shared
        /// "E", ordinal comparison puts 'P' (0x50) before 'R' (0x52).
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_ID { get; set; }
        /// <summary>
        /// EP_ER_QuoteRequestId and EP_ER_PP_ID sit beside ER_QuoteRequestId, ER_PP_ID and PP_ID as
        /// independent strings. The class does not require any of them to hold the same value.
        /// </summary>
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
        /// EP_CummulativeQuantity, EP_LeavesQuantity and EP_LastQuantity are strings like the rest,
        /// so no arithmetic relation between them is checked here.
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
        /// The status, reason and cancel members below are free strings. Nothing in this class
        /// restricts which values they take or the order in which they change.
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
        /// <summary>
        /// Each _At and _By member is a separate element. Setting a timestamp does not set the
        /// matching user member, and the reverse is also true.
        /// </summary>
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
        /// In ordinal order the lowercase 'c' (0x63) in EP_conversionStrikePercentage sorts after
        /// every uppercase letter. This member is therefore written after all other EP_ members,
        /// for example after EP_UserInputUpfront, even though it is declared in the middle of the
        /// group.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_conversionStrikePercentage { get; set; }
        /// <summary>
        /// These numbered members come in fixed sets of three rather than as a collection. A
        /// payload can carry at most three of each, and unused slots must still be present, even as
        /// null, to satisfy IsRequired.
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
        /// <summary>
        /// The numbered underlying codes follow the same three-slot rule. Because 1, 2 and 3 are
        /// single characters, they sort in numeric order: EP_UnderlyingCode1, then 2, then 3.
        /// </summary>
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
        /// The _YNR suffix is kept as it stands. Like the _YN members, this is an unconstrained
        /// string.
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
        /// <summary>
        /// Within the EP_Abs_ triples, ordinal order writes EP_Abs_KI1 to KI3 first, then
        /// EP_Abs_KO1 to KO3, then EP_Abs_Strike1 to Strike3, because 'I' (0x49) comes before 'O'
        /// (0x4F), which comes before 'S' (0x53). Declaration order puts Strike first, but that
        /// does not affect the wire.
        /// </summary>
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
        [DataMember(IsRequired = true)]
        public string EP_DealerRedirectionValidityTime { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_DealConfirmReason { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_BestPrice_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_NotionalLimitCcy { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_RFQLevelIssuerYield { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_NotionalInUSD { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_UserInputUpfront { get; set; }
        /// <summary>
        /// This member and EP_NotionalInUSD are plain strings. No value is derived from
        /// EP_CashOrderQuantity or from any rate in this class.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_CashOrderQuantity_USDEq { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_AdvReasonCode { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_IssuerNumberOfDaysAccrual { get; set; }
        /// <summary>
        /// PP_ID is a separate element from ER_PP_ID and EP_ER_PP_ID. Setting one leaves the others
        /// untouched.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PP_ID { get; set; }
        /// <summary>
        /// Field_Name, Field_Value, Field_DisplayName and Field_DisplayAliasName hold one
        /// name-value entry per object. Several fields therefore need several instances of this
        /// class, and each instance must also carry every other required member.
        /// Field_DisplayAliasName is declared after Created_By, but it is written with the Field_
        /// group.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Field_Name { get; set; }
        [DataMember(IsRequired = true)]
        public string Field_Value { get; set; }

        [DataMember(IsRequired = true)]
        public string Field_DisplayName { get; set; }

        /// <summary>
        /// MessageID is written before MessageType, because 'I' (0x49) comes before 'T' (0x54) in
        /// ordinal order.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string MessageType { get; set; }

        [DataMember(IsRequired = true)]
        public string MessageID { get; set; }

        /// <summary>
        /// The unprefixed Created_At and Created_By are distinct from ER_Created_At, EP_Created_At
        /// and PP_Created_At, and each is set and read on its own. On the wire they follow Code,
        /// because "Co" sorts before "Cr".
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Created_At { get; set; }

        [DataMember(IsRequired = true)]
        public string Created_By { get; set; }

        [DataMember(IsRequired = true)]
        public string Field_DisplayAliasName { get; set; }
        /// <summary>
        /// The PP_ members sort together. Premium_Override_Allowed_YN is written after all of them:
        /// comparing "PP" with "Pr", uppercase 'P' (0x50) sorts before lowercase 'r' (0x72).
        /// </summary>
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
        /// Amount_Limit_1 to Amount_Limit_3 are the first elements in the serialized output, since
        /// 'A' comes before every other leading letter in the class. They are strings, so no limit
        /// is checked or compared here.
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
        [DataMember(IsRequired = true)]
        public string PP_Priority { get; set; }
        /// <summary>
        /// Code and ResponseMethod are declared last, but only ResponseMethod is written last,
        /// since 'R' is the highest leading letter in the class. Code goes out right after the
        /// Amount_Limit members.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Code { get; set; }
        [DataMember(IsRequired = true)]
        public string ResponseMethod { get; set; }
    }
}
