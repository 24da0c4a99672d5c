/*
 * Defines a flat data contract whose members are all required, publicly settable string
 * auto-properties. Every value, including ones named as dates, prices, quantities and flags,
 * therefore crosses the wire as text, and nothing in this type parses or validates it. The class
 * has no logic, constructor or shared state: callers fill it, and DataContractSerializer writes or
 * reads it. No member sets Order, so elements are written in ordinal name order rather than
 * declaration order. Because each member is required, a payload missing any single element fails
 * to deserialize, and adding, renaming or re-casing a member changes what every peer must send.
 */
namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// With no Name or Namespace set, the contract name is the class name and its namespace is
    /// derived from the CLR namespace, so renaming either changes the contract's identity on the
    /// wire.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PriceresponseforPremium_DC
    {
        /// <summary>
        /// EmitDefaultValue keeps its default of true, so a null value is written as a nil element
        /// and still counts as present for the IsRequired check. Among the EP_I names this member
        /// is written first, since 'D' sorts below 'n' and 's' ordinally.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ID { get; set; }

        /// <summary>
        /// EP_ER_QuoteRequestId and EP_ER_PP_ID share the prefix EP_ER_. At the next character 'P'
        /// sorts before 'Q', so EP_ER_PP_ID is written first even though it is declared second.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ER_QuoteRequestId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ER_PP_ID { get; set; }

        /// <summary>
        /// Ordinal comparison of "EP_ExternalO…" and "EP_ExternalQ…" puts EP_ExternalOrderId ahead
        /// of this member, the reverse of declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ExternalQuoteId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ExternalOrderId { get; set; }

        /// <summary>
        /// The uppercase 'B' in EP_InterBankPrice sorts below the lowercase 'n' here, so both
        /// EP_InterBankPrice members come before this one. It is also a separate element from
        /// EP_Order_ID and EP_OrderCancelID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_InternalOrderID { get; set; }

        /// <summary>
        /// In serializer order the Exec group runs EP_ExecReport_Sent_YN, EP_ExecutionID,
        /// EP_ExecutionType, then the EP_Execution_ members, because 'R' &lt; 'u' and 'T' &lt; '_'.
        /// EP_ExpiryDate follows them all ('e' &lt; 'p').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ExecutionID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ExecutionType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OrderStatus { get; set; }

        /// <summary>
        /// Among the EP_T names this one is written last: "Ty" sorts after "Te", "Ti" and "Tr".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Type { get; set; }

        /// <summary>
        /// EP_SettlementOffset and this name differ at one letter. Since 'e' &lt; 'm',
        /// EP_SettlementOffset is written before this member, and each must be matched exactly by
        /// senders.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_SettlmentDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ExpiryDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MaturityDate { get; set; }

        /// <summary>
        /// Held as text with no culture-aware parsing here, so "95.5" and "95,5" both deserialize
        /// unchanged. Any interpretation happens wherever the value is read.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_StrikePercentage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_BarrierPercentage { get; set; }

        /// <summary>
        /// The three EP_Barrier members are written as MonitoringMode, Percentage, then _Type,
        /// because 'M' &lt; 'P' &lt; '_' ordinally.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_BarrierMonitoringMode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_InterBankPrice { get; set; }

        /// <summary>
        /// EP_InterBankPrice is a prefix of this name and so is written just before it. The
        /// contract does not restrict this member to a fixed set of values; an empty string
        /// deserializes like any other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_InterBankPriceSolve_YN { get; set; }

        /// <summary>
        /// Ordinal order for this group is EP_UnderlyingCode, then Code1, Code2, Code3 (digits sort
        /// below '_'), then this Code_Type, and EP_UnderlyingProduct last ('C' &lt; 'P').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UnderlyingCode_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UnderlyingCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_TenorType { get; set; }

        /// <summary>
        /// EP_Tenor is a prefix of EP_TenorType, so it is written first. Both are plain strings
        /// with no unit or range enforced by the contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Tenor { get; set; }

        /// <summary>
        /// The date is text, so no DateTime conversion or time-zone handling happens in this type.
        /// Here 'D' &lt; '_' places it ahead of every EP_Trade_ member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_TradeDate { get; set; }

        /// <summary>
        /// EP_Price is a prefix of EP_Price_Calculated_YN and is written immediately before it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_SecurityDescription { get; set; }

        /// <summary>
        /// 'T' (0x54) sorts below '_' (0x5F), so this member is written ahead of every EP_Quote_
        /// member even though it is declared well before most of them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_QuoteType { get; set; }

        /// <summary>
        /// The EP_B prices and side are written as EP_BestPrice_YN, EP_BidPrice, EP_BuySell ("Be"
        /// &lt; "Bi" &lt; "Bu"), after the EP_Barrier members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_BuySell { get; set; }

        /// <summary>
        /// Written after EP_CashCurrency ('C' &lt; 'O') and immediately before
        /// EP_CashOrderQuantity_USDEq, which extends this name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_CashOrderQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_CashCurrency { get; set; }

        /// <summary>
        /// "Tran" sorts after "Trade", so this member follows every EP_Trade… member in serializer
        /// order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_TransactionTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_BidPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OfferPrice { get; set; }

        /// <summary>
        /// The wire element name is the property name exactly as spelled, so any spelling change
        /// here is a contract change. In order it follows EP_Created_By ('u' &gt; 'r').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_CummulativeQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_LeavesQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_HandlingInstruction { get; set; }

        /// <summary>
        /// EP_O names are written as EP_OTC_YN, EP_OfferPrice, EP_OfferSize, EP_OrderCancelID,
        /// EP_OrderComment, EP_OrderStatus, this member, then all EP_Order_ members. Uppercase
        /// letters sort below '_', and '_' sorts below lowercase.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OrderType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_TimeInForce { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ProductDefinition { get; set; }

        /// <summary>
        /// Despite its name, this is an ordinary required string. In order it sits between
        /// EP_TenorType and EP_TimeInForce.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Text { get; set; }

        /// <summary>
        /// Last of the EP_S group, whose order is EP_Schedule, EP_SecurityDescription,
        /// EP_SettlementOffset, EP_SettlmentDate, EP_SolveFor, EP_StrikePercentage, then this
        /// member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Symbol { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_AveragePrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_LastQuantity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_LastPrice { get; set; }

        /// <summary>
        /// Creation time and creator are both free text, so their format is whatever the producing
        /// side writes. EP_Created_At is written before EP_Created_By ('A' &lt; 'B').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Created_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Created_By { get; set; }

        /// <summary>
        /// The EP_U members after the Underlying ones are written as EP_Updated_At, EP_Updated_By,
        /// EP_Upfront, then EP_UserInputUpfront ("Upd" &lt; "Upf" &lt; "Us").
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Updated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Updated_By { get; set; }

        /// <summary>
        /// EP_R order puts the uppercase-second-letter names first: EP_RFQLevelIssuerYield,
        /// EP_RFQLevelYield, EP_RM_Margin. Then come EP_RedirectAt/By/YN, EP_Released_By, then
        /// EP_Remark1 and EP_Remark2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Remark1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Remark2 { get; set; }

        /// <summary>
        /// Written after EP_MinNotional, EP_MinNotionalLimitCcy and EP_MinUsdPayOff, because "Mis"
        /// sorts after "Min".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Misc1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Misc2 { get; set; }

        /// <summary>
        /// EP_A order is EP_Abs_KI1–3, EP_Abs_KO1–3, EP_Abs_Strike1–3, EP_Acknowledged_At/By, this
        /// member, EP_AdvReasonCode, EP_AutoExpired_YN, EP_AveragePrice.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Active_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Trade_Order_Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Trade_Book_Status { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Ack_Status { get; set; }

        /// <summary>
        /// The EP_Quote_ block is written as Ack_Status, Cancel_Level, Cancel_Type,
        /// Rejection_Reason, Request_At, Request_By, Request_Rejection_Reason, Request_YN, then
        /// Response_At/By/YN. Here "Rej" &lt; "Req" &lt; "Res" and 'A' &lt; 'B' &lt; 'R' &lt; 'Y'.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Request_Rejection_Reason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Rejection_Reason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Cancel_Type { get; set; }

        /// <summary>
        /// Declared after EP_Quote_Cancel_Type but written before it, since 'L' &lt; 'T'.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Cancel_Level { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Request_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Request_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Request_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Response_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Response_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Quote_Response_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Acknowledged_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Acknowledged_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Cancelled_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Cancelled_By { get; set; }

        /// <summary>
        /// Declared before its _At and _By partners but written after them, because 'Y' sorts above
        /// 'A' and 'B'.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Trade_Proceed_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Trade_Proceed_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Trade_Proceed_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Requested_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Requested_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Requested_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Response_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Response_By { get; set; }

        /// <summary>
        /// "Note" sorts below "Noti" ('e' &lt; 'i'), so this member precedes EP_NotionalInUSD,
        /// EP_NotionalLimitCcy and the EP_Notional_Amount members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Note_RFQ { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_LeverageRatio { get; set; }

        /// <summary>
        /// EP_GuaranteedDuration is a prefix of EP_GuaranteedDurationType and is written directly
        /// before it, though they are declared apart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_GuaranteedDuration { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Frequency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Upfront { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_SolveFor { get; set; }

        /// <summary>
        /// The EP_KO members are written as EP_KOPercentage, this member, EP_KO_Level, EP_KO_Type.
        /// The uppercase letters after "KO" sort below '_'.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KOSettlement { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KOPercentage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_GuaranteedDurationType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_CouponPercentage { get; set; }

        /// <summary>
        /// Every EP_KI member precedes every EP_KO member ('I' &lt; 'O'). Within the group the
        /// order is EP_KI_Level, EP_KI_ObservationFrequency, then this member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KI_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KI_Level { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KI_ObservationFrequency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KO_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_KO_Level { get; set; }

        /// <summary>
        /// The uppercase 'T' sorts below the lowercase 'f' and 'r', so this member is the first
        /// EP_O element written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OTC_YN { get; set; }

        /// <summary>
        /// The only member whose fourth character is lowercase, so it sorts after every other name
        /// and is written last. XML names are case-sensitive, so a sender using a capital 'C'
        /// leaves this required element missing, and deserialization fails.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_conversionStrikePercentage { get; set; }

        /// <summary>
        /// The three notional amounts are separate scalar elements, not a collection, so a fourth
        /// value would need a new member. They follow EP_NotionalInUSD and EP_NotionalLimitCcy ('I'
        /// &lt; 'L' &lt; '_').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Notional_Amount1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Notional_Amount2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Notional_Amount3 { get; set; }

        /// <summary>
        /// Numbered members such as these are independent required strings, and each of the three
        /// must appear in every payload even when unused.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Execution_Price1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Execution_Price2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Execution_Price3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UnderlyingCode1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UnderlyingCode2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UnderlyingCode3 { get; set; }

        /// <summary>
        /// A distinct element from EP_IssuerNumberOfDaysAccrual. The two land far apart in
        /// serializer order (EP_I… and EP_N…) and carry separate text values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_NumberOfDaysAccrual { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Execution_Strike1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Execution_Denomination { get; set; }

        /// <summary>
        /// The only EP_V name, so it is written second to last, just before
        /// EP_conversionStrikePercentage.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ValidUntilTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Trade_Export_YN { get; set; }

        /// <summary>
        /// Within EP_Order_Cancel_ the order is Ack_At, RejReason, RejReason_Text, this member,
        /// Requested_At, Response_At. Here '_' (0x5F) sorts below 'e' (0x65), so "Request_" comes
        /// before "Requeste".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Cancel_Request_YNR { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Cancel_Requested_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Cancel_Ack_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Cancel_Response_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Cancel_RejReason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Cancel_RejReason_Text { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Remark1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_RM_Margin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Client_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Client_Price { get; set; }

        /// <summary>
        /// For the EP_Deal names, 'C' &lt; '_' &lt; 'e' gives the order EP_DealConfirmReason, this
        /// member, then EP_DealerRedirectionValidityTime.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Deal_Booking_Branch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_High_Coupon { get; set; }

        /// <summary>
        /// Written after the EP_Lookup_ members ("Lok" &lt; "Low"). Like EP_High_Coupon, it is free
        /// text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Low_Coupon { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_SettlementOffset { get; set; }

        /// <summary>
        /// EP_Ma order is EP_MaturityDate, EP_MaxNotional, EP_MaxNotionalLimitCcy, then this member
        /// ('t' &lt; 'x', and 'N' &lt; 'U').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MaxUsdPayOff { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MinUsdPayOff { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OfferSize { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_RedirectYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_RedirectBy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_RedirectAt { get; set; }

        /// <summary>
        /// Written after EP_HandlingInstruction, EP_HedgedFor and EP_HedgedForPoolId ("Hedge" + 'd'
        /// &lt; 'i'), and before EP_High_Coupon.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_HedgingOrderId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OrderComment { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_ExecReport_Sent_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_OrderCancelID { get; set; }

        /// <summary>
        /// First of the EP_S group, since 'c' is the lowest second letter among them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Schedule { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_HedgedFor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_HedgedForPoolId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UnderlyingProduct { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Barrier_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_RFQLevelYield { get; set; }

        /// <summary>
        /// Written before EP_MinNotionalLimitCcy, which extends this name. Both are plain text, so
        /// no numeric relation to EP_MaxNotional is checked in this type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MinNotional { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MaxNotional { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MaxNotionalLimitCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_MinNotionalLimitCcy { get; set; }

        /// <summary>
        /// The absolute-level members sort KI before KO before Strike. EP_Abs_KI1 ("EP_Ab…")
        /// therefore becomes the first element of the whole record in serializer order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_Strike1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_Strike2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_Strike3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_KO1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_KO2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_KO3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_KI1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_KI2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Abs_KI3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Order_Price { get; set; }

        /// <summary>
        /// The lookup members are written as EP_Lookup_Type, EP_Lookup_Value, then this member ('T'
        /// &lt; 'V' &lt; 'Y').
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Lookup_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Lookup_Value { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Lookup_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Price_Calculated_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_AutoExpired_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_Released_By { get; set; }

        /// <summary>
        /// Written directly after EP_Deal_Booking_Branch, because lowercase 'e' sorts above '_'.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_DealerRedirectionValidityTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_DealConfirmReason { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_BestPrice_YN { get; set; }

        /// <summary>
        /// A separate element from EP_MaxNotionalLimitCcy and EP_MinNotionalLimitCcy. All three
        /// must be present, and each carries its own text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_NotionalLimitCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_RFQLevelIssuerYield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_NotionalInUSD { get; set; }

        /// <summary>
        /// Independent of EP_Upfront. Both are required, and the contract keeps no link between
        /// their values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_UserInputUpfront { get; set; }

        /// <summary>
        /// Appends to the EP_CashOrderQuantity name, so it is written immediately after that
        /// member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_CashOrderQuantity_USDEq { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_AdvReasonCode { get; set; }

        /// <summary>
        /// Although declared last, it lands among the EP_I names, after EP_InternalOrderID. Any new
        /// required member added anywhere must be sent by every peer, or their payloads stop
        /// deserializing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string EP_IssuerNumberOfDaysAccrual { get; set; }

    }
}
