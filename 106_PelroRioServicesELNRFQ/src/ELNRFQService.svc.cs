/*
 * Declares the data contracts that this service code-behind uses on the wire, and holds no logic
 * or shared state. There are seven classes. DRAFCNRFQDC carries typed int, float, double, char and
 * DateTime members. Of the other six, all members are strings except the DateTime fields in
 * OrderHistoryDC. DataContractSerializer reads and writes only the [DataMember] properties, naming
 * each element after its property and each contract after its class and CLR namespace, so renaming
 * any of these changes what clients bind to. None is marked IsRequired, so a member missing from
 * an incoming message keeps its CLR default: null, 0, '\0' or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.ELNRFQ
{


    /// <summary>
    /// This is the only contract here with int, float, double and char members, so text that cannot
    /// be read as the declared type makes deserialization throw before any service code sees the
    /// object. No member sets Order, so the serializer writes members in alphabetical order rather
    /// than in the order they are declared.
    /// </summary>
    [DataContract]
    public class DRAFCNRFQDC
    {
        /// <summary>
        /// Because int is not nullable, an omitted ER_PP_ID arrives as 0 and looks the same as an
        /// explicit 0. The same holds for ER_Tenor and ER_NoncallDuration.
        /// </summary>
        [DataMember]
        public int ER_PP_ID { get; set; }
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
        /// ER_Tenor is an int here, while Tenor in DRAFCNDetailsDC and DRAFCNPoolRecordDataDC and
        /// ER_Tenor in OrderHistoryDC are strings. Values moved between these contracts therefore
        /// need converting, for example 12 to "12".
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
        /// A float keeps about seven significant digits. 1000000 round-trips exactly, but 123456789
        /// stored here reads back as 123456792.
        /// </summary>
        [DataMember]
        public float ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        /// <summary>
        /// DateTime cannot be null, so an unset value is still serialized as DateTime.MinValue. The
        /// DateTime's Kind decides whether a time-zone offset is written with it.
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
        /// A char holds exactly one character and is '\0' when not set. Other _YN members in these
        /// contracts, such as ER_OTC_YN and Quote_Request_YN, are strings and can be null instead.
        /// </summary>
        [DataMember]
        public char ER_Quote_Request_YN { get; set; }
        /// <summary>
        /// A double stores whole numbers exactly only up to 2^53 (9007199254740992). Larger values
        /// are rounded to the nearest representable double.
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
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        /// <summary>
        /// EP_RM_Margin is a float here but a string in DRAFCNDetailsDC and OrderHistoryDC, so the
        /// same value changes type between these contracts.
        /// </summary>
        [DataMember]
        public float EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public int ER_NoncallDuration { get; set; }
        [DataMember]
        public string ER_QuantoYN { get; set; }
    }

    //Data contract class to get DRA FCN details
    [DataContract]
    public class DRAFCNDetailsDC
    {
        /// <summary>
        /// Every member of DRAFCNDetailsDC is a string, including quantities, prices and dates.
        /// Clients receive whatever text the filling code produced and must parse it themselves,
        /// and null and "" stay distinct on the wire.
        /// </summary>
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
        public string ER_EmailId { get; set; }
        [DataMember]
        public string UnderlyingType { get; set; }
        [DataMember]
        public string CashOrderQuantity { get; set; }
        [DataMember]
        public string EP_LastPrice { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// The element name is SettlmentDate exactly as spelled, and OrderHistoryDC uses the same
        /// spelling, so clients of both contracts bind to that name.
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        /// <summary>
        /// Maturity_Date is a string here but a DateTime in OrderHistoryDC, so the two contracts
        /// use different formats for the same name.
        /// </summary>
        [DataMember]
        public string Maturity_Date { get; set; }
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
        /// ER_CashOrderQuantity and ER_LimitPrice1 to ER_LimitPrice3 are separate elements from
        /// CashOrderQuantity and LimitPrice1 to LimitPrice3 above. Setting one leaves its
        /// counterpart null.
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
    }

    //Data contract class to get DRA FCN pool details
    [DataContract]
    public class DRAFCNPoolRecordDataDC
    {
        /// <summary>
        /// Every member of DRAFCNPoolRecordDataDC is a string, including PoolMinimum, PoolMaximum,
        /// MinOrderSize and MinIncrement. Comparing them as text gives wrong order: ordinally "10"
        /// sorts before "9". Parse them first before checking sizes or limits.
        /// </summary>
        [DataMember]
        public string DRAType { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Share { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string OfferPrice { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string KI_Level { get; set; }
        [DataMember]
        public string KI_Type { get; set; }
        [DataMember]
        public string KO_Level { get; set; }
        [DataMember]
        public string KO_Type { get; set; }
        [DataMember]
        public string GuDuration { get; set; }
        [DataMember]
        public string GuDurationType { get; set; }
        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        [DataMember]
        public string RecommendedFlag { get; set; }
        [DataMember]
        public string Notional { get; set; }
        [DataMember]
        public string PPCODE { get; set; }
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string PPID { get; set; }
        [DataMember]
        public string LockVal { get; set; }
        [DataMember]
        public string EOP_OrderPoolCode { get; set; }
        [DataMember]
        public string PoolMinimum { get; set; }
        [DataMember]
        public string PoolMaximum { get; set; }
        [DataMember]
        public string MinOrderSize { get; set; }
        [DataMember]
        public string MinIncrement { get; set; }

        /// <summary>
        /// ELNType and DRAType are independent members, and filling one does not fill the other.
        /// </summary>
        [DataMember]
        public string ELNType { get; set; }
        [DataMember]
        public string EOP_BookingCenter { get; set; }
    }

    /// <summary>
    /// OrderHistoryDC has six DateTime members: ER_TradeDate, ER_TransactionTime, ExpiryDate,
    /// Maturity_Date, SettlmentDate and EP_RedirectAt. Everything else is a string. Any DateTime
    /// left unset still goes out as DateTime.MinValue rather than being omitted.
    /// </summary>
    [DataContract]
    public class OrderHistoryDC
    {
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string EP_OrderComment { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        /// <summary>
        /// ER_TradeDate is a DateTime, while TradeDate in DRAFCNDetailsDC is a string, so the two
        /// trade date fields are formatted differently.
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
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string Ordered_Qty { get; set; }
        /// <summary>
        /// InternalOrderID, EP_InternalOrderID and Internal_Order_ID further down are three
        /// separate elements. Clients get whichever ones were filled, and the rest are null.
        /// </summary>
        [DataMember]
        public string InternalOrderID { get; set; }
        [DataMember]
        public string EP_InternalOrderID { get; set; }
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
        /// LimitPrice1 to LimitPrice4 and EP_Execution_Price1 to EP_Execution_Price4 are
        /// independent strings, with no count or pairing enforced between them.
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
        public string EP_Released_By { get; set; }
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
        public DateTime ExpiryDate { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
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
        public string Field_DisplayAliasName { get; set; }
        [DataMember]
        public string Field_DisplayName { get; set; }
        /// <summary>
        /// EP_RedirectAt is a non-nullable DateTime, so a record with no value reaches the client
        /// as DateTime.MinValue, not as an empty element.
        /// </summary>
        [DataMember]
        public DateTime EP_RedirectAt { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string EP_BestPrice_YN { get; set; }
        [DataMember]
        public string Internal_Order_ID { get; set; }
        [DataMember]
        public string OrderRequestedBy { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string UserRole { get; set; }
    }

    /// <summary>
    /// All five members of OrderperformanceDetailsChartDC are strings. The element names keep the
    /// exact casing shown, such as order_placed, because the serializer takes property names
    /// verbatim.
    /// </summary>
    [DataContract]
    public class OrderperformanceDetailsChartDC
    {
        [DataMember]
        public string order_placed { get; set; }
        [DataMember]
        public string order_filled { get; set; }
        [DataMember]
        public string Division { get; set; }
        [DataMember]
        public string EP_ER_PP_ID { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
    }


    /// <summary>
    /// CIFPAN_DC has four string members and nothing that ties CodeType to CIF_PANId, so any
    /// pairing between them depends on the code that fills them.
    /// </summary>
    [DataContract]
    public class CIFPAN_DC
    {
        [DataMember]
        public string CIF_PANId { get; set; }
        [DataMember]
        public string CodeType { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Segment { get; set; }
    }

    /// <summary>
    /// CheckHolidaysDC has a single string member. EmitDefaultValue is left at its default, so a
    /// null HolidayCheck is still written as a nil element rather than being dropped.
    /// </summary>
    [DataContract]
    public class CheckHolidaysDC
    {
        [DataMember]
        public string HolidayCheck { get; set; }

    }

}
