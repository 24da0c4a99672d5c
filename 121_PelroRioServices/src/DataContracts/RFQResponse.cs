/*
 * Carries one quote-request record across the service boundary as a flat set of string properties,
 * plus a holder class with two lists of EQC_DC_RFQRequest. RFQResponse is marked [DataContract]
 * and every property [DataMember] with no Name or Order, so the serializer uses each property name
 * verbatim as the wire name and orders members alphabetically rather than by declaration. Nothing
 * here converts or validates values: dates, prices, percentages, quantities and flags all travel
 * as whatever text the producer wrote, and parsing is left to the receiver. Neither class has
 * constructors or methods, so calling code fills and reads instances directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// Every member defaults to null. With EmitDefaultValue left at true, an unset property is
    /// still written, as a nil element in XML or null in JSON, so receivers see every name even
    /// when it has no value.
    /// </summary>
    [DataContract]
    public class RFQResponse
    {
        /// <summary>
        /// No Name is set on any [DataMember], so the property name is the contract. Renaming one,
        /// even to change case or spelling, breaks peers that send or read the old name. IsRequired
        /// stays at its default of false, so a message missing any member still deserializes and
        /// leaves that property null.
        /// </summary>
        [DataMember]
        public string EP_ID { get; set; }
        [DataMember]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string EP_ER_PP_ID { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember]
        public string EP_ExternalOrderId { get; set; }
        [DataMember]
        public string EP_InternalOrderID { get; set; }
        [DataMember]
        public string EP_ExecutionID { get; set; }
        [DataMember]
        public string EP_ExecutionType { get; set; }
        [DataMember]
        public string EP_OrderStatus { get; set; }
        [DataMember]
        public string EP_Type { get; set; }
        /// <summary>
        /// The wire name is exactly EP_SettlmentDate as spelled here, so a peer sending any other
        /// spelling leaves this property null. Like the other dates, it is plain text with no
        /// format enforced.
        /// </summary>
        [DataMember]
        public string EP_SettlmentDate { get; set; }
        [DataMember]
        public string EP_ExpiryDate { get; set; }
        [DataMember]
        public string EP_MaturityDate { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_BarrierPercentage { get; set; }
        [DataMember]
        public string EP_BarrierMonitoringMode { get; set; }
        [DataMember]
        public string EP_InterBankPrice { get; set; }
        /// <summary>
        /// Properties ending in _YN are strings, not booleans, so any text, including null, is
        /// accepted. Code comparing them must agree with the sender on the exact values and casing.
        /// </summary>
        [DataMember]
        public string EP_InterBankPriceSolve_YN { get; set; }
        [DataMember]
        public string EP_UnderlyingCode_Type { get; set; }
        [DataMember]
        public string EP_UnderlyingCode { get; set; }
        [DataMember]
        public string EP_TenorType { get; set; }
        [DataMember]
        public string EP_Tenor { get; set; }
        [DataMember]
        public string EP_TradeDate { get; set; }
        [DataMember]
        public string EP_Price { get; set; }
        [DataMember]
        public string EP_SecurityDescription { get; set; }
        [DataMember]
        public string EP_QuoteType { get; set; }
        [DataMember]
        public string EP_BuySell { get; set; }
        [DataMember]
        public string EP_CashOrderQuantity { get; set; }
        [DataMember]
        public string EP_CashCurrency { get; set; }
        [DataMember]
        public string EP_TransactionTime { get; set; }
        [DataMember]
        public string EP_BidPrice { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        /// <summary>
        /// EP_CummulativeQuantity and EP_LeavesQuantity are both strings, so any arithmetic between
        /// them needs parsing first. A null or non-numeric value fails at that point, not during
        /// deserialization.
        /// </summary>
        [DataMember]
        public string EP_CummulativeQuantity { get; set; }
        [DataMember]
        public string EP_LeavesQuantity { get; set; }
        [DataMember]
        public string EP_HandlingInstruction { get; set; }
        [DataMember]
        public string EP_OrderType { get; set; }
        [DataMember]
        public string EP_TimeInForce { get; set; }
        [DataMember]
        public string EP_ProductDefinition { get; set; }
        [DataMember]
        public string EP_Text { get; set; }
        [DataMember]
        public string EP_Symbol { get; set; }
        [DataMember]
        public string EP_AveragePrice { get; set; }
        [DataMember]
        public string EP_LastQuantity { get; set; }
        [DataMember]
        public string EP_LastPrice { get; set; }
        /// <summary>
        /// The _At and _By pairs here and below hold timestamps and actors as free text. Nothing
        /// ties an _At value to its _By partner, so either may be set alone.
        /// </summary>
        [DataMember]
        public string EP_Created_At { get; set; }
        [DataMember]
        public string EP_Created_By { get; set; }
        [DataMember]
        public string EP_Updated_At { get; set; }
        [DataMember]
        public string EP_Updated_By { get; set; }
        [DataMember]
        public string EP_Remark1 { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string EP_Misc1 { get; set; }
        [DataMember]
        public string EP_Misc2 { get; set; }
        [DataMember]
        public string EP_Active_YN { get; set; }
        [DataMember]
        public string EP_Trade_Order_Status { get; set; }
        [DataMember]
        public string EP_Trade_Book_Status { get; set; }
        [DataMember]
        public string EP_Quote_Ack_Status { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_Quote_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_Quote_Cancel_Type { get; set; }
        [DataMember]
        public string EP_Quote_Cancel_Level { get; set; }

        /// <summary>
        /// The quote request, quote response, trade proceed and order requested groups each have
        /// _YN, _At and _By members. The acknowledged, cancelled and order response groups have
        /// only _At and _By.
        /// </summary>
        [DataMember]
        public string EP_Quote_Request_YN { get; set; }
        [DataMember]
        public string EP_Quote_Request_At { get; set; }
        [DataMember]
        public string EP_Quote_Request_By { get; set; }

        [DataMember]
        public string EP_Quote_Response_YN { get; set; }
        [DataMember]
        public string EP_Quote_Response_At { get; set; }
        [DataMember]
        public string EP_Quote_Response_By { get; set; }

        [DataMember]
        public string EP_Acknowledged_At { get; set; }
        [DataMember]
        public string EP_Acknowledged_By { get; set; }

        [DataMember]
        public string EP_Cancelled_At { get; set; }
        [DataMember]
        public string EP_Cancelled_By { get; set; }

        [DataMember]
        public string EP_Trade_Proceed_YN { get; set; }
        [DataMember]
        public string EP_Trade_Proceed_At { get; set; }
        [DataMember]
        public string EP_Trade_Proceed_By { get; set; }

        [DataMember]
        public string EP_Order_Requested_YN { get; set; }
        [DataMember]
        public string EP_Order_Requested_At { get; set; }
        [DataMember]
        public string EP_Order_Requested_By { get; set; }

        [DataMember]
        public string EP_Order_Response_At { get; set; }
        [DataMember]
        public string EP_Order_Response_By { get; set; }


        [DataMember]
        public string EP_Note_RFQ { get; set; }
        [DataMember]
        public string EP_Order_ID { get; set; }
        [DataMember]
        public string EP_LeverageRatio { get; set; }
        [DataMember]
        public string EP_GuaranteedDuration { get; set; }
        [DataMember]
        public string EP_Frequency { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        [DataMember]
        public string EP_SolveFor { get; set; }
        [DataMember]
        public string EP_KOSettlement { get; set; }
        [DataMember]
        public string EP_KOPercentage { get; set; }
        [DataMember]
        public string EP_GuaranteedDurationType { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_KI_Type { get; set; }
        [DataMember]
        public string EP_KI_Level { get; set; }
        [DataMember]
        public string EP_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string EP_KO_Type { get; set; }
        [DataMember]
        public string EP_KO_Level { get; set; }

        [DataMember]
        public string EP_OTC_YN { get; set; }
        /// <summary>
        /// The lowercase c makes the wire name EP_conversionStrikePercentage. Data contract names
        /// are case-sensitive, so a peer sending EP_ConversionStrikePercentage would not bind to
        /// this property.
        /// </summary>
        [DataMember]
        public string EP_conversionStrikePercentage { get; set; }
        /// <summary>
        /// Notional, execution price, underlying code, absolute strike, KO and KI each come as
        /// numbered members 1 to 4, not as a collection. Supporting another leg therefore means
        /// adding one property to each of these families.
        /// </summary>
        [DataMember]
        public string EP_Notional_Amount1 { get; set; }
        [DataMember]
        public string EP_Notional_Amount2 { get; set; }
        [DataMember]
        public string EP_Notional_Amount3 { get; set; }
        [DataMember]
        public string EP_Execution_Price1 { get; set; }
        [DataMember]
        public string EP_Execution_Price2 { get; set; }
        [DataMember]
        public string EP_Execution_Price3 { get; set; }
        [DataMember]
        public string EP_UnderlyingCode1 { get; set; }
        [DataMember]
        public string EP_UnderlyingCode2 { get; set; }
        [DataMember]
        public string EP_UnderlyingCode3 { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        /// <summary>
        /// Unlike the other numbered families, this one has only a first member. A strike for any
        /// other leg has nowhere to go in this contract.
        /// </summary>
        [DataMember]
        public string EP_Execution_Strike1 { get; set; }
        [DataMember]
        public string EP_Execution_Denomination { get; set; }
        [DataMember]
        public string EP_ValidUntilTime { get; set; }
        [DataMember]
        public string EP_Trade_Export_YN { get; set; }
        /// <summary>
        /// The name ends in YNR rather than YN. Being a string, it holds whatever values the sender
        /// uses.
        /// </summary>
        [DataMember]
        public string EP_Order_Cancel_Request_YNR { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Requested_At { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Ack_At { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Response_At { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason_Text { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }

        [DataMember]
        public string EP_Client_Yield { get; set; }

        [DataMember]
        public string EP_Client_Price { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }

        [DataMember]
        public string EP_High_Coupon { get; set; }
        [DataMember]
        public string EP_Low_Coupon { get; set; }
        [DataMember]
        public string EP_SettlementOffset { get; set; }
        [DataMember]
        public string EP_MaxUsdPayOff { get; set; }
        [DataMember]
        public string EP_MinUsdPayOff { get; set; }
        [DataMember]
        public string EP_OfferSize { get; set; }
        [DataMember]
        public string EP_RedirectYN { get; set; }
        [DataMember]
        public string EP_RedirectBy { get; set; }
        [DataMember]
        public string EP_RedirectAt { get; set; }
        [DataMember]
        public string EP_HedgingOrderId { get; set; }
        [DataMember]
        public string EP_OrderComment { get; set; }
        [DataMember]
        public string EP_ExecReport_Sent_YN { get; set; }
        [DataMember]
        public string EP_OrderCancelID { get; set; }
        [DataMember]
        public string EP_Schedule { get; set; }
        [DataMember]
        public string EP_HedgedFor { get; set; }
        [DataMember]
        public string EP_HedgedForPoolId { get; set; }
        [DataMember]
        public string EP_UnderlyingProduct { get; set; }
        [DataMember]
        public string EP_Barrier_Type { get; set; }
        [DataMember]
        public string EP_RFQLevelYield { get; set; }
        [DataMember]
        public string EP_MinNotional { get; set; }
        [DataMember]
        public string EP_MaxNotional { get; set; }
        [DataMember]
        public string EP_MaxNotionalLimitCcy { get; set; }
        [DataMember]
        public string EP_MinNotionalLimitCcy { get; set; }
        /// <summary>
        /// Index 4 of the Abs_Strike, Abs_KO and Abs_KI families is declared near the end of the
        /// class. No Order is given, so declaration position has no effect on the wire layout.
        /// </summary>
        [DataMember]
        public string EP_Abs_Strike1 { get; set; }
        [DataMember]
        public string EP_Abs_Strike2 { get; set; }
        [DataMember]
        public string EP_Abs_Strike3 { get; set; }
        [DataMember]
        public string EP_Abs_KO1 { get; set; }
        [DataMember]
        public string EP_Abs_KO2 { get; set; }
        [DataMember]
        public string EP_Abs_KO3 { get; set; }
        [DataMember]
        public string EP_Abs_KI1 { get; set; }
        [DataMember]
        public string EP_Abs_KI2 { get; set; }
        [DataMember]
        public string EP_Abs_KI3 { get; set; }
        [DataMember]
        public string EP_Order_Price { get; set; }
        [DataMember]
        public string EP_Lookup_YN { get; set; }
        [DataMember]
        public string EP_Lookup_Value { get; set; }
        [DataMember]
        public string EP_Lookup_Type { get; set; }
        [DataMember]
        public string EP_Price_Calculated_YN { get; set; }
        [DataMember]
        public string EP_AutoExpired_YN { get; set; }
        [DataMember]
        public string EP_Released_By { get; set; }
        [DataMember]
        public string EP_DealerRedirectionValidityTime { get; set; }
        [DataMember]
        public string EP_DealConfirmReason { get; set; }
        [DataMember]
        public string EP_BestPrice_YN { get; set; }
        [DataMember]
        public string EP_NotionalLimitCcy { get; set; }
        [DataMember]
        public string EP_RFQLevelIssuerYield { get; set; }
        /// <summary>
        /// These equivalents are stored as text like the source amounts. Nothing here recomputes
        /// them when EP_CashOrderQuantity or EP_CashCurrency changes, so they keep whatever the
        /// sender set.
        /// </summary>
        [DataMember]
        public string EP_NotionalInUSD { get; set; }
        [DataMember]
        public string EP_UserInputUpfront { get; set; }
        [DataMember]
        public string EP_CashOrderQuantity_USDEq { get; set; }
        [DataMember]
        public string EP_Quote_UID { get; set; }
        [DataMember]
        public string EP_AdvReasonCode { get; set; }
        [DataMember]
        public string EP_IssuerNumberOfDaysAccrual { get; set; }
        [DataMember]
        public string EP_Order_Accepted_At { get; set; }
        [DataMember]
        public string EP_Order_Filled_At { get; set; }
        [DataMember]
        public string EP_TR_FX_EOD_Rate { get; set; }
        [DataMember]
        public string EP_Profit_Loss_In_USD { get; set; }
        [DataMember]
        public string EP_Product { get; set; }
        /// <summary>
        /// This is the only member without the EP_ prefix, so its wire name lacks the prefix too.
        /// Any lookup that builds names by prepending EP_ would miss it.
        /// </summary>
        [DataMember]
        public string MandateRequestYN { get; set; }
        [DataMember]
        public string EP_AccDec_IndicativeNotional { get; set; }
        [DataMember]
        public string EP_Quote_Expiry_Time { get; set; }
        [DataMember]
        public string EP_IssueDate { get; set; }

        [DataMember]
        public string EP_UpFrontPaymentDate { get; set; }

        /// <summary>
        /// The fourth-leg members sit here, away from legs 1 to 3. The serializer sorts them
        /// alphabetically with the rest, so moving them would not change the serialized output.
        /// </summary>
        [DataMember]
        public string EP_Execution_Price4 { get; set; }
        [DataMember]
        public string EP_Abs_Strike4 { get; set; }
        [DataMember]
        public string EP_Abs_KO4 { get; set; }
        [DataMember]
        public string EP_Abs_KI4 { get; set; }
        [DataMember]
        public string EP_UnderlyingCode4 { get; set; }
        [DataMember]
        public string EP_Notional_Amount4 { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Reject_ForwardedYN { get; set; }
        [DataMember]
        public string EP_Order_FIX_SessionID { get; set; }
        [DataMember]
        public string EP_Order_Response_ForwardedYN { get; set; }
        [DataMember]
        public string EP_Quote_Response_ForwardedYN { get; set; }
        [DataMember]
        public string EP_FIX_SessionID { get; set; }
        /// <summary>
        /// The step after the prefix is camel-cased, and the wire name keeps that exact casing.
        /// </summary>
        [DataMember]
        public string EP_stepDown { get; set; }
        [DataMember]
        public string EP_CouponType { get; set; }
    }

    /// <summary>
    /// This class is not marked [DataContract]. If passed through the data contract serializer, it
    /// is handled as a plain type, so both public fields are serialized under their field names.
    /// </summary>
    public class EQC_RFQ_Details
    {
        /// <summary>
        /// This field has the same name as its element type and no initializer, so it is null until
        /// assigned. Code must assign it before adding to it, and if it is serialized while still
        /// null it is written as nil.
        /// </summary>
        public List<EQC_DC_RFQRequest> EQC_DC_RFQRequest;
        /// <summary>
        /// This list starts empty at construction, so callers can add to it at once. It shares the
        /// element type of the field above but is a separate list, and nothing here copies items
        /// between the two.
        /// </summary>
        public List<EQC_DC_RFQRequest> DC_EQC_RFQ_Data = new List<EQC_DC_RFQRequest>();
    }
}
