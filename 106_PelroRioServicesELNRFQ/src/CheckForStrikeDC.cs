/*
 * Holds one flat record for the ELNRFQ service as a data contract: every member is a public string
 * property, so quantities, prices, percentages, dates and flags all travel as text, and nothing
 * here parses, validates or links them. Members prefixed EP_ sit beside members prefixed PP_ and a
 * few unprefixed ones in the same object, so one instance carries all of them at once. The class
 * has no methods, constructor or shared state. DataContractSerializer fills and reads it by
 * property name, so each property name is part of the wire format.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// No Name or Namespace is set, so the contract name is the class name and the XML namespace is
    /// derived from the CLR namespace PelroRio.Services.ELNRFQ; renaming the class or moving it to
    /// another namespace changes what peers must send.
    /// </summary>
    [DataContract()]
    public class CheckForStrikeDC
    {
        #region Declarations
        /// <summary>
        /// No DataMember here sets Name or Order, so each element name equals its property name and
        /// members are written in ordinal alphabetical order rather than declaration order; for
        /// example Amount_Limit_1 is written before Code, which comes before EP_AveragePrice and
        /// then EP_ID.
        /// </summary>
        [DataMember()]
        public string EP_ID { get; set; }
        [DataMember()]
        public string EP_ER_QuoteRequestId { get; set; }
        /// <summary>
        /// EP_ER_PP_ID and the PP_ID member below are independent strings; nothing in this class
        /// keeps them equal when one of them is set.
        /// </summary>
        [DataMember()]
        public string EP_ER_PP_ID { get; set; }
        [DataMember()]
        public string EP_ExternalQuoteId { get; set; }
        /// <summary>
        /// IsRequired is left false, so an element missing from incoming XML leaves its property
        /// null. EmitDefaultValue is left true, so a null property is still written out as a nil
        /// element rather than omitted.
        /// </summary>
        [DataMember()]
        public string EP_ExternalOrderId { get; set; }
        [DataMember()]
        public string EP_InternalOrderID { get; set; }
        [DataMember()]
        public string EP_ExecutionID { get; set; }
        [DataMember()]
        public string EP_ExecutionType { get; set; }
        [DataMember()]
        public string EP_OrderStatus { get; set; }
        [DataMember()]
        public string EP_Type { get; set; }
        /// <summary>
        /// Date and time members such as this one are plain strings, so the contract enforces no
        /// format, and the text a sender writes is the text the receiver gets.
        /// </summary>
        [DataMember()]
        public string EP_SettlmentDate { get; set; }
        [DataMember()]
        public string EP_ExpiryDate { get; set; }
        [DataMember()]
        public string EP_MaturityDate { get; set; }
        /// <summary>
        /// Percentages and levels are strings as well, so a value written as 95 and one written as
        /// 0.95 both pass through unchanged; the scale is not fixed by this type.
        /// </summary>
        [DataMember()]
        public string EP_StrikePercentage { get; set; }
        [DataMember()]
        public string EP_BarrierPercentage { get; set; }
        [DataMember()]
        public string EP_BarrierMonitoringMode { get; set; }
        [DataMember()]
        public string EP_InterBankPrice { get; set; }
        /// <summary>
        /// Members ending in _YN, like this one, are strings and not bool, so the contract accepts
        /// any text in them, including null.
        /// </summary>
        [DataMember()]
        public string EP_InterBankPriceSolve_YN { get; set; }
        [DataMember()]
        public string EP_UnderlyingCode_Type { get; set; }
        [DataMember()]
        public string EP_UnderlyingCode { get; set; }
        [DataMember()]
        public string EP_TenorType { get; set; }
        [DataMember()]
        public string EP_Tenor { get; set; }
        [DataMember()]
        public string EP_TradeDate { get; set; }
        [DataMember()]
        public string EP_Price { get; set; }
        [DataMember()]
        public string EP_SecurityDescription { get; set; }
        [DataMember()]
        public string EP_QuoteType { get; set; }
        [DataMember()]
        public string EP_BuySell { get; set; }
        [DataMember()]
        public string EP_CashOrderQuantity { get; set; }
        [DataMember()]
        public string EP_CashCurrency { get; set; }
        [DataMember()]
        public string EP_TransactionTime { get; set; }
        [DataMember()]
        public string EP_BidPrice { get; set; }
        [DataMember()]
        public string EP_OfferPrice { get; set; }
        [DataMember()]
        public string EP_CummulativeQuantity { get; set; }
        [DataMember()]
        public string EP_LeavesQuantity { get; set; }
        [DataMember()]
        public string EP_HandlingInstruction { get; set; }
        [DataMember()]
        public string EP_OrderType { get; set; }
        [DataMember()]
        public string EP_TimeInForce { get; set; }
        [DataMember()]
        public string EP_ProductDefinition { get; set; }
        [DataMember()]
        public string EP_Symbol { get; set; }
        [DataMember()]
        public string EP_AveragePrice { get; set; }
        [DataMember()]
        public string EP_LastQuantity { get; set; }
        [DataMember()]
        public string EP_LastPrice { get; set; }
        /// <summary>
        /// The created and updated members are not filled automatically; with no constructor or
        /// defaults they stay null until a caller sets them.
        /// </summary>
        [DataMember()]
        public string EP_Created_At { get; set; }
        [DataMember()]
        public string EP_Created_By { get; set; }
        [DataMember()]
        public string EP_Updated_At { get; set; }
        [DataMember()]
        public string EP_Updated_By { get; set; }
        [DataMember()]
        public string EP_Remark1 { get; set; }
        [DataMember()]
        public string EP_Remark2 { get; set; }
        [DataMember()]
        public string EP_Misc1 { get; set; }
        [DataMember()]
        public string EP_Misc2 { get; set; }
        [DataMember()]
        public string EP_Active_YN { get; set; }
        [DataMember()]
        public string EP_Trade_Order_Status { get; set; }
        [DataMember()]
        public string EP_Trade_Book_Status { get; set; }
        [DataMember()]
        public string EP_Quote_Ack_Status { get; set; }
        [DataMember()]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember()]
        public string EP_Quote_Rejection_Reason { get; set; }
        [DataMember()]
        public string EP_Quote_Cancel_Type { get; set; }
        [DataMember()]
        public string EP_Quote_Cancel_Level { get; set; }
        [DataMember()]
        public string EP_Quote_Request_YN { get; set; }
        [DataMember()]
        public string EP_Quote_Request_At { get; set; }
        [DataMember()]
        public string EP_Quote_Request_By { get; set; }
        [DataMember()]
        public string EP_Quote_Response_YN { get; set; }
        [DataMember()]
        public string EP_Quote_Response_At { get; set; }
        [DataMember()]
        public string EP_Quote_Response_By { get; set; }
        [DataMember()]
        public string EP_Acknowledged_At { get; set; }
        [DataMember()]
        public string EP_Acknowledged_By { get; set; }
        [DataMember()]
        public string EP_Cancelled_At { get; set; }
        [DataMember()]
        public string EP_Cancelled_By { get; set; }
        [DataMember()]
        public string EP_Trade_Proceed_YN { get; set; }
        [DataMember()]
        public string EP_Trade_Proceed_At { get; set; }
        [DataMember()]
        public string EP_Trade_Proceed_By { get; set; }
        [DataMember()]
        public string EP_Order_Requested_YN { get; set; }
        [DataMember()]
        public string EP_Order_Requested_At { get; set; }
        [DataMember()]
        public string EP_Order_Requested_By { get; set; }
        [DataMember()]
        public string EP_Order_Response_At { get; set; }
        [DataMember()]
        public string EP_Order_Response_By { get; set; }
        [DataMember()]
        public string EP_Note_RFQ { get; set; }
        [DataMember()]
        public string EP_Order_ID { get; set; }
        [DataMember()]
        public string EP_LeverageRatio { get; set; }
        [DataMember()]
        public string EP_GuaranteedDuration { get; set; }
        [DataMember()]
        public string EP_Frequency { get; set; }
        [DataMember()]
        public string EP_Upfront { get; set; }
        [DataMember()]
        public string EP_SolveFor { get; set; }
        [DataMember()]
        public string EP_KOSettlement { get; set; }
        [DataMember()]
        public string EP_KOPercentage { get; set; }
        [DataMember()]
        public string EP_GuaranteedDurationType { get; set; }
        [DataMember()]
        public string EP_CouponPercentage { get; set; }
        [DataMember()]
        public string EP_KI_Type { get; set; }
        [DataMember()]
        public string EP_KI_Level { get; set; }
        [DataMember()]
        public string EP_KI_ObservationFrequency { get; set; }
        [DataMember()]
        public string EP_KO_Type { get; set; }
        [DataMember()]
        public string EP_KO_Level { get; set; }
        [DataMember()]
        public string EP_OTC_YN { get; set; }
        /// <summary>
        /// This name has a lowercase letter after the EP_ prefix, and ordinal ordering puts
        /// lowercase after uppercase, so it is written after every other EP_ member, e.g. after
        /// EP_Upfront, EP_UserInputUpfront and EP_ValidUntilTime.
        /// </summary>
        [DataMember()]
        public string EP_conversionStrikePercentage { get; set; }
        /// <summary>
        /// The numbered notional, execution price and underlying code members are separate
        /// properties rather than a collection, so the contract carries at most three of each.
        /// </summary>
        [DataMember()]
        public string EP_Notional_Amount1 { get; set; }
        [DataMember()]
        public string EP_Notional_Amount2 { get; set; }
        [DataMember()]
        public string EP_Notional_Amount3 { get; set; }
        [DataMember()]
        public string EP_Execution_Price1 { get; set; }
        [DataMember()]
        public string EP_Execution_Price2 { get; set; }
        [DataMember()]
        public string EP_Execution_Price3 { get; set; }
        [DataMember()]
        public string EP_UnderlyingCode1 { get; set; }
        [DataMember()]
        public string EP_UnderlyingCode2 { get; set; }
        [DataMember()]
        public string EP_UnderlyingCode3 { get; set; }
        [DataMember()]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember()]
        public string EP_Execution_Strike1 { get; set; }
        [DataMember()]
        public string EP_Execution_Denomination { get; set; }
        [DataMember()]
        public string EP_ValidUntilTime { get; set; }
        [DataMember()]
        public string EP_Trade_Export_YN { get; set; }
        [DataMember()]
        public string EP_Order_Cancel_Request_YNR { get; set; }
        [DataMember()]
        public string EP_Order_Cancel_Requested_At { get; set; }
        [DataMember()]
        public string EP_Order_Cancel_Ack_At { get; set; }
        [DataMember()]
        public string EP_Order_Cancel_Response_At { get; set; }
        [DataMember()]
        public string EP_Order_Cancel_RejReason { get; set; }
        [DataMember()]
        public string EP_Order_Cancel_RejReason_Text { get; set; }
        [DataMember()]
        public string EP_Order_Remark1 { get; set; }
        [DataMember()]
        public string EP_RM_Margin { get; set; }
        [DataMember()]
        public string EP_Client_Price { get; set; }
        [DataMember()]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember()]
        public string EP_Client_Yield { get; set; }
        [DataMember()]
        public string EP_ER_ClientID { get; set; }
        [DataMember()]
        public string EP_High_Coupon { get; set; }
        [DataMember()]
        public string EP_Low_Coupon { get; set; }
        [DataMember()]
        public string EP_ER_Note_ID { get; set; }
        [DataMember()]
        public string EP_ER_Note_Parent_ID { get; set; }
        [DataMember()]
        public string EP_Parent_Link_Id { get; set; }
        /// <summary>
        /// The value is a string, and no bit operations are done on it in this class.
        /// </summary>
        [DataMember()]
        public string EP_Quote_Order_Email_Bitmap { get; set; }
        [DataMember()]
        public string EP_DealConfirmReason { get; set; }
        [DataMember()]
        public string EP_BestPrice_YN { get; set; }
        [DataMember()]
        public string EP_NotionalLimitCcy { get; set; }
        [DataMember()]
        public string EP_RFQLevelIssuerYield { get; set; }
        [DataMember()]
        public string EP_CashOrderQuantity_USDEq { get; set; }
        [DataMember()]
        public string EP_UserInputUpfront { get; set; }
            #region Product Place Properties
        /// <summary>
        /// This member carries the EP_ prefix even though it sits inside the nested region; regions
        /// do not affect serialization, so it behaves like every other member.
        /// </summary>
        [DataMember()]
        public string EP_RFQLevelYield { get; set; }
        /// <summary>
        /// The PP_ members that follow are written after all EP_ members, because P sorts after E.
        /// </summary>
        [DataMember()]
        public string PP_ID { get; set; }
        [DataMember()]
        public string PP_CODE { get; set; }
        [DataMember()]
        public string PP_Name { get; set; }
        [DataMember()]
        public string PP_Created_By { get; set; }
        /// <summary>
        /// The blank lines between some DataMember attributes and their properties are ignored by
        /// the compiler, so each attribute still applies to the property right below it.
        /// </summary>
        [DataMember()]

        public string PP_Created_At { get; set; }
        [DataMember()]
        public string PP_Updated_By { get; set; }
        [DataMember()]
        public string PP_Updated_At { get; set; }
        [DataMember()]

        public string PP_Misc1 { get; set; }
        [DataMember()]
        public string PP_Misc2 { get; set; }
        [DataMember()]

        public string PP_Misc3 { get; set; }
        [DataMember()]

        public string PP_Misc4 { get; set; }
        [DataMember()]

        public string PP_Misc5 { get; set; }
        [DataMember()]

        public string PP_Customer_ID { get; set; }
        [DataMember()]
        public string PP_ConsiderForBestPriceYN { get; set; }
        [DataMember()]
        public string PP_ActiveYN { get; set; }
        [DataMember()]
        public string PP_Type { get; set; }
        /// <summary>
        /// Amount_Limit_1 to Amount_Limit_3 have no prefix and start with A, so in the serialized
        /// output they come first, ahead of Code and all EP_ members.
        /// </summary>
        [DataMember()]
        public string Amount_Limit_1 { get; set; }
        [DataMember()]
        public string Amount_Limit_2 { get; set; }
        [DataMember()]

        public string Amount_Limit_3 { get; set; }
        [DataMember()]

        public string PP_Round_Strike_Diff { get; set; }
        [DataMember()]

        public string Premium_Override_Allowed_YN { get; set; }
        [DataMember()]

        public string PP_Priority { get; set; }
        [DataMember()]

        public string Code { get; set; }
        /// <summary>
        /// Code and ResponseMethod are declared last, but by name order Code is written right after
        /// Amount_Limit_3, and ResponseMethod is written after every PP_ member and
        /// Premium_Override_Allowed_YN, which makes it the final element.
        /// </summary>
        [DataMember()]

        public string ResponseMethod { get; set; }
        #endregion
        #endregion Declarations
    }
}
