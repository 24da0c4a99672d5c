/*
 * Defines data-contract record types that carry order history rows, quote rows, redirected orders,
 * and small lookup and check results. None of these classes has behaviour: each is a set of
 * auto-properties marked for data-contract serialization, so the serializer reads and writes every
 * property, and the property names make up the wire format. Most values, including prices,
 * quantities, percentages and flags, are strings, so any parsing or formatting is left to the code
 * that fills or reads them. The classes share no state and no base type, and nothing requires
 * calls in any particular order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    #region Earlier Group
    /// <summary>
    /// A flat record with no nested types. DataContractAttribute sets no Name or Namespace, so the
    /// contract name is the class name and its namespace comes from the CLR namespace. Renaming or
    /// moving the class therefore changes the XML that the other side must match.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductBasedOrderHistoryDC
    {
        /// <summary>
        /// None of these members sets Order, so the serializer writes them in name order, not
        /// declaration order. Reordering the declarations leaves the output unchanged, but renaming
        /// a property changes its element name and breaks any peer that still uses the old name.
        /// </summary>
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        /// <summary>
        /// String members default to null, and EmitDefaultValue keeps its default of true. An unset
        /// string is therefore written as an element marked nil, not left out.
        /// </summary>
        [DataMember]
        public string EP_OrderComment { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset date is still written, as DateTime.MinValue. A
        /// reader cannot tell it apart from a real date except by that value.
        /// </summary>
        [DataMember]
        public DateTime ER_TradeDate { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string Order_ID { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string EP_InternalOrderID { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string Ordered_Qty { get; set; }
        /// <summary>
        /// Internal_Order_ID, EP_InternalOrderID above and InternalOrderID further down are three
        /// separate members with their own element names. The serializer fills each one only from
        /// its own element, so reading one never shows a value that was sent under another.
        /// </summary>
        [DataMember]
        public string Internal_Order_ID { get; set; }
        [DataMember]
        public string Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string FIXorPelroRioStatus { get; set; }
        [DataMember]
        public string Order_Book_Status { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string EP_Execution_Price1 { get; set; }
        [DataMember]
        public string EP_Execution_Price2 { get; set; }
        [DataMember]
        public string EP_Execution_Price3 { get; set; }
        [DataMember]
        public string EP_Execution_Price4 { get; set; }
        [DataMember]
        public string EP_Notional_Amount1 { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        /// <summary>
        /// The numbered limit and execution prices are separate members, not an array. This class
        /// has a fourth slot for each, while ACCDECRedirectedOrderDC holds only three, so copying
        /// values between the two has nowhere to put slot 4.
        /// </summary>
        [DataMember]
        public string LimitPrice1 { get; set; }
        [DataMember]
        public string LimitPrice2 { get; set; }
        [DataMember]
        public string LimitPrice3 { get; set; }
        [DataMember]
        public string LimitPrice4 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string EP_Client_Price { get; set; }
        [DataMember]
        public string EP_Client_Yield { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_AveragePrice { get; set; }
        [DataMember]
        public string EP_HedgedFor { get; set; }
        [DataMember]
        public string EP_HedgingOrderId { get; set; }
        [DataMember]
        public string EP_KO { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        /// <summary>
        /// These dates are DateTime here. ACCDECRedirectedOrderDC has members with the same names
        /// (ExpiryDate, Maturity_Date, SettlmentDate) typed as strings, so moving values between
        /// the classes needs a parse or format step, and its culture is left to the caller.
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        [DataMember]
        public DateTime SettlmentDate { get; set; }
        [DataMember]
        public string SettlementDays { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string TotalShares { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string Release { get; set; }
        [DataMember]
        public DateTime EP_RedirectAt { get; set; }
        [DataMember]
        public string EP_Released_By { get; set; }
        [DataMember]
        public string InternalOrderID { get; set; }
        [DataMember]
        public string Field_DisplayName { get; set; }
        [DataMember]
        public string Field_DisplayAliasName { get; set; }
        /// <summary>
        /// Flags ending in _YN are plain strings, so this class does not restrict them to two
        /// values; any text or null passes through.
        /// </summary>
        [DataMember]
        public string EP_BestPrice_YN { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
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
        public string UserRole { get; set; }
        [DataMember]
        public string OrderRequestedBy { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
    }

    /// <summary>
    /// A flat quote-row record that mixes prefixed and unprefixed members, such as StrikePercentage
    /// beside EP_StrikePercentage and Upfront beside EP_Upfront. Each pair is two independent
    /// members, and serialization never copies one into the other.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductBasedAccumDecumRFQDC
    {
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_RFQTenor { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string ClubbingRFQId { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string EP_BestPrice_YN { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string OfferPrice { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; }
        [DataMember]
        public string TEMP_User_RFQ_ID2 { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TenorValue { get; set; }
        /// <summary>
        /// ER_host and ER_Host below differ only in letter case. Data-contract member names are
        /// case-sensitive, so these are two separate elements, and each is filled only from an
        /// element with exactly its own name.
        /// </summary>
        [DataMember]
        public string ER_host { get; set; }
        [DataMember]
        public string Best_Price_Rate_Strike { get; set; }
        [DataMember]
        public string Best_Price_Rate_Upfront { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// BESTYN is a separate member from EP_BestPrice_YN above; setting one leaves the other
        /// null.
        /// </summary>
        [DataMember]
        public string BESTYN { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        /// <summary>
        /// Created_At above is a string, but this timestamp and the expiry, upfront, fixing and
        /// settlement dates below are DateTime. Those DateTime members are always written, and they
        /// read back as DateTime.MinValue when they were never set.
        /// </summary>
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string ER_KOPercentage { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_KOSettlement { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public string TotalShares { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_QuoteRequestId_BEST { get; set; }
        [DataMember]
        public DateTime QuoteExpiryTime { get; set; }
        [DataMember]
        public string EP_MaxNotional { get; set; }
        [DataMember]
        public string EP_MinNotional { get; set; }
        [DataMember]
        public DateTime UpfrontPaymentDate { get; set; }
        [DataMember]
        public DateTime LastFixingDate { get; set; }
        [DataMember]
        public DateTime LastSettlementDate { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string ER_Flag { get; set; }
        [DataMember]
        public string ER_Reason { get; set; }
        [DataMember]
        public string EP_UserUpfront { get; set; }

    }

    /// <summary>
    /// Every member of this record, dates and timestamps included, is a string. The serializer
    /// therefore does no date conversion, and an unset date is written as a nil element, not as a
    /// default date value.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ACCDECRedirectedOrderDC
    {
        [DataMember]
        public string Internal_RFQ_ID { get; set; }
        [DataMember]
        public string Quote_Request_ID { get; set; }
        [DataMember]
        public string Internal_Order_ID { get; set; }
        [DataMember]
        public string External_Quote_ID { get; set; }
        [DataMember]
        public string External_Order_ID { get; set; }
        [DataMember]
        public string CashCurrency { get; set; }
        [DataMember]
        public string PPCODE { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string Order_Execution_Status { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string UnderlyingType { get; set; }
        [DataMember]
        public string CashOrderQuantity { get; set; }
        [DataMember]
        public string EP_LastPrice { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; } // End Date
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }
        [DataMember]
        public string EP_GuaranteedDurationType { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string KOSettlement { get; set; }
        [DataMember]
        public string GuaranteedDuration { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string KOPercentage { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string KI_Type { get; set; }
        [DataMember]
        public string KI_Level { get; set; }
        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        [DataMember]
        public string KO_Type { get; set; }
        [DataMember]
        public string KO_Level { get; set; }
        [DataMember]
        public string OTC_YN { get; set; }
        [DataMember]
        public string ConversionStrikePercentage { get; set; }
        [DataMember]
        public string Quote_Request_YN { get; set; }
        [DataMember]
        public string Quote_Request_At { get; set; }
        [DataMember]
        public string Quote_Request_By { get; set; }
        [DataMember]
        public string Quote_Remark { get; set; }
        [DataMember]
        public string Quote_Ack_At { get; set; }
        [DataMember]
        public string Quote_Response_At { get; set; }
        [DataMember]
        public string Order_Requested_At { get; set; }
        [DataMember]
        public string Order_Response_At { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string LimitPrice1 { get; set; }
        [DataMember]
        public string LimitPrice2 { get; set; }
        [DataMember]
        public string LimitPrice3 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public string Notional_Amount1 { get; set; }
        [DataMember]
        public string Execution_Price1 { get; set; }
        [DataMember]
        public string Execution_Price2 { get; set; }
        [DataMember]
        public string Execution_Price3 { get; set; }
        [DataMember]
        public string AvgPrice { get; set; }
        [DataMember]
        public string Filled_Qty { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        [DataMember]
        public string PPID { get; set; }
        [DataMember]
        public string EP_OrderType { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_Client_Price { get; set; }
        [DataMember]
        public string EP_Client_Yield { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        /// <summary>
        /// ER_CashOrderQuantity, ER_LimitPrice1 to 3 and ER_Frequency sit beside the unprefixed
        /// CashOrderQuantity, LimitPrice1 to 3 and Frequency above. They are separate members, so
        /// whichever one a caller sets decides which element carries the value.
        /// </summary>
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_LimitPrice1 { get; set; }
        [DataMember]
        public string ER_LimitPrice2 { get; set; }
        [DataMember]
        public string ER_LimitPrice3 { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_EmailId { get; set; }
    }

    /// <summary>
    /// Both Result and DatechngeCount are strings. A caller that needs a numeric count must parse
    /// DatechngeCount itself and deal with null or non-numeric text.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CheckMaxMatutityDateExpiryDateChangeDC
    {
        [DataMember]
        public string Result { get; set; }
        [DataMember]
        public string DatechngeCount { get; set; }
    }

    /// <summary>
    /// Nothing in this class keeps LoginID unique or non-null, so duplicate or empty rows come
    /// through exactly as they were filled.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RMListWithBookDC
    {
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string Rel_Manager_Name { get; set; }
        [DataMember]
        public string Host { get; set; }
    }

    /// <summary>
    /// The name, code and entity id are all strings, and the class does not check them against each
    /// other.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BookingCenterDC
    {
        [DataMember]
        public string BookingCenterName { get; set; }
        [DataMember]
        public string BookingCenterCode { get; set; }
        [DataMember]
        public string Entity_id { get; set; }
    }

    /// <summary>
    /// Wraps a single string so that each currency travels as its own contract object. Currency is
    /// not checked against any code format.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BASEcurrencyforEQODC
    {
        [DataMember]
        public string Currency { get; set; }
    }

    /// <summary>
    /// Three unvalidated strings; any filtering by ProductType has to be done by the code that uses
    /// these rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AdvisoryreasonDC
    {
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string ProductType { get; set; }
    }

    /// <summary>
    /// Unlike the other classes, these members set Order explicitly. The serializer writes the
    /// Order 0 member first, then the Order 1 group, then the Order 2 member. Moving a property to
    /// another Order value changes its position in the output, and when reading, the serializer
    /// expects the elements in this sequence.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UnderlyingRiskRatingShareDC
    {
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string UnderlyingRiskRating { get; set; }

        /// <summary>
        /// Members that share Order 1 are sorted by name among themselves, which here gives
        /// Adv_Flag, AdvisoryFlag_YN, then EntityID. Renaming one of them can change that sequence
        /// even if the declarations stay where they are.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string Adv_Flag { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string AdvisoryFlag_YN { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string EntityID { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string AssetType { get; set; }
    }

    /// <summary>
    /// Each row is keyed by EP_ER_QuoteRequestId, PP_CODE and EP_ER_PP_ID and also carries two
    /// rejection-reason members. The three CheckForAll classes share these five members and differ
    /// in their value member; this one carries EP_Upfront and also EP_NumberOfDaysAccrual.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CheckForAllUpfrontDC
    {
        [DataMember]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string EP_ER_PP_ID { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        /// <summary>
        /// EP_Quote_Request_Rejection_Reason and ep_quote_rejection_reason below have different
        /// names, so each is its own element. A row can carry text in one, both or neither, and a
        /// caller that reads only one will miss a reason sent in the other.
        /// </summary>
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string ep_quote_rejection_reason { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
    }

    /// <summary>
    /// Same keys and reason members as CheckForAllUpfrontDC, with EP_CouponPercentage as the value.
    /// Because it is a string, the percentage keeps whatever formatting the sender used.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CheckForAllCouponDC
    {
        [DataMember]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string EP_ER_PP_ID { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string ep_quote_rejection_reason { get; set; }
    }

    /// <summary>
    /// Same layout again, with EP_OfferPrice as the value. As a separate contract type it is
    /// serialized under its own class name, even though its members mirror those of the other two.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CheckForAllPriceDC
    {
        [DataMember]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string EP_ER_PP_ID { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string ep_quote_rejection_reason { get; set; }
    }
    #endregion
}
