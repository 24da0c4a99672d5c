/*
 * Declares plain data contracts that a data contract serializer writes to and reads from this
 * service's messages. The classes hold only auto-properties, with no constructors, logic,
 * inheritance or shared state, so no call order applies: a caller fills the properties, and each
 * property becomes an element of the same name. Apart from Link_id, every member is a string, so
 * numbers, percentages and dates pass through unparsed, and checking them is left to whoever
 * builds or reads the objects. No Name, Namespace or Order is set, so the contract namespace comes
 * from the CLR namespace and members are written in alphabetical order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    #region CommonDataContracts
    #region DataContracts

    /// <summary>
    /// This is the only class whose members are all marked IsRequired = true. If any of its
    /// eighteen elements is absent when an instance is read, deserialization throws a
    /// SerializationException instead of leaving the property null. An element that is present but
    /// nil or empty still passes, so readers must still handle null and empty strings.
    /// </summary>
    [DataContract]
    public class ELNPriceDetails
    {
        /// <summary>
        /// A new member added with IsRequired = true makes payloads from senders that omit it fail
        /// to deserialize, so new fields here break compatibility unless they are left optional.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember(IsRequired = true)]
        public string Response { get; set; }
        [DataMember(IsRequired = true)]
        public string RejectionReason { get; set; }
        [DataMember(IsRequired = true)]
        public string ClientYield { get; set; }
        [DataMember(IsRequired = true)]
        public string MinNotional { get; set; }
        [DataMember(IsRequired = true)]
        public string MaxNotional { get; set; }
        [DataMember(IsRequired = true)]
        public string NotionalLimitCcy { get; set; }
        /// <summary>
        /// QuoteRequestAt and QuoteResponseAt, like the other dates here, are plain strings. The
        /// serializer applies no date format, so sender and receiver must agree on one.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string QuoteRequestAt { get; set; }
        [DataMember(IsRequired = true)]
        public string QuoteResponseAt { get; set; }
        [DataMember(IsRequired = true)]
        public string NumberOfDaysAccrual { get; set; }
        [DataMember(IsRequired = true)]
        public string MatDate { get; set; }
        [DataMember(IsRequired = true)]
        public string IBYield { get; set; }
        [DataMember(IsRequired = true)]
        public string ExpDate { get; set; }
        [DataMember(IsRequired = true)]
        public string SettlDate { get; set; }
        [DataMember(IsRequired = true)]
        public string IndicativeNotional { get; set; }
        /// <summary>
        /// Element names are case-sensitive, so PP_Code here, PP_CODE in two of the order classes
        /// and PPCODE in AccDacSubmitOrderDetailsDC are three distinct wire names. Serializing one
        /// class and reading the result as another does not carry this value across.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PP_Code { get; set; }
        [DataMember(IsRequired = true)]
        public string EP_Remark2 { get; set; }
        /// <summary>
        /// Upfront is declared last and is also written last: with no Order set, members are sorted
        /// by name, and Upfront follows SettlDate. Reordering the declarations never changes the
        /// wire order.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Upfront { get; set; }
        
    }

    /// <summary>
    /// All members are optional. An absent element leaves a string null and Link_id zero instead of
    /// failing, so a reader cannot tell an omitted field from one sent as null or zero.
    /// </summary>
    [DataContract]
    public class LinkProviderStatusDC
    {
        /// <summary>
        /// Link_id is the only numeric member in the file. Its element must hold an integer in the
        /// long range, or reading fails, whereas the string members accept any text.
        /// </summary>
        [DataMember]
        public long Link_id { get; set; }

        [DataMember]
        public string Link_Provider_Status { get; set; }

        [DataMember]
        public string Link_Provider_Name { get; set; }

        [DataMember]
        public string Link_Provider_Id { get; set; }

        [DataMember]
        public string Issuer_Entity_ID { get; set; }
    }

    /// <summary>
    /// Both members are optional strings. With no Order set, FacDesc is written before LD_ID
    /// because F sorts before L.
    /// </summary>
    [DataContract]
    public class ELIPortfolioDC
    {
        [DataMember]
        public string FacDesc { get; set; }

        [DataMember]
        public string LD_ID { get; set; }
    }
    /// <summary>
    /// This contract has a single optional AccountNo element. Further optional members can be added
    /// later without breaking payloads that lack them.
    /// </summary>
    [DataContract]
    public class ELISSIPortfolioDC
    {
        [DataMember]
        public string AccountNo { get; set; }
    }

    /// <summary>
    /// Every member is an optional string, so a reader gets null for anything the sender left out
    /// and must parse prices, percentages and dates itself. The class shares no base type with the
    /// two order classes below, so a member common to them must be added or renamed in each class
    /// separately.
    /// </summary>
    [DataContract]
    public class SubmitOrderDetailsDC
    {
        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Share { get; set; }

        [DataMember]
        public string SolveFor { get; set; }

        /// <summary>
        /// StrikePercentage, PricePercentage and BarrierPercentage carry numbers as text, and no
        /// range or format is enforced. For example, "95" and "0.95" both arrive unchanged.
        /// </summary>
        [DataMember]
        public string StrikePercentage { get; set; }

        [DataMember]
        public string PricePercentage { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string TenorType { get; set; }
        
        [DataMember]
        public string ELNType { get; set; }
      
        [DataMember]
        public string SettlementWeeks { get; set; }

        [DataMember]
        public string SettlementDays { get; set; }

        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Notional and Currency are independent strings, and nothing here ties an amount to its
        /// currency.
        /// </summary>
        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string BarrierPercentage { get; set; }

        [DataMember]
        public string BarrierType { get; set; }

        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public string SettlementDate { get; set; }

        [DataMember]
        public string ExpiryDate { get; set; }

        [DataMember]
        public string MaturityDate { get; set; }

        /// <summary>
        /// The ER_ members are separate elements from similarly named unprefixed ones, such as
        /// ER_BarrierPercentage beside BarrierPercentage. Both are serialized, and this class
        /// derives neither from the other.
        /// </summary>
        [DataMember]
        public string ER_ExerciseType { get; set; }
        
        [DataMember]
        public string ER_SecuritySubType { get; set; }

        [DataMember]
        public string ER_StrikeType { get; set; }

        [DataMember]
        public string ER_BarrierPercentage { get; set; }

        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }

        [DataMember]
        public string ER_BuySell { get; set; }

        [DataMember]
        public string ER_Quanto_Currency { get; set; }

        [DataMember]
        public string ER_UnderlyingCcy { get; set; }

        [DataMember]
        public string ER_SettlementType { get; set; }
        
        [DataMember]
        public string ER_EQO_Quantity_Type { get; set; }

        [DataMember]
        public string ER_EmailId { get; set; }

        /// <summary>
        /// RFQID and PPID are plain strings, and no format or uniqueness is checked when they are
        /// read.
        /// </summary>
        [DataMember]
        public string RFQID { get; set; }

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

        [DataMember]
        public string ER_Branch { get; set; }

        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        /// <summary>
        /// This class has ER_LimitPrice1 through ER_LimitPrice4, while DRAFCNSubmitOrderDetailsDC
        /// and AccDacSubmitOrderDetailsDC stop at ER_LimitPrice3, so a fourth limit price has no
        /// element in those classes.
        /// </summary>
        [DataMember]
        public string ER_LimitPrice1 { get; set; }

        [DataMember]
        public string ER_LimitPrice2 { get; set; }

        [DataMember]
        public string ER_LimitPrice3 { get; set; }

        [DataMember]
        public string ER_LimitPrice4 { get; set; }

        [DataMember]
        public string ER_RMName { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }
       
    }
    /// <summary>
    /// This class shares most member names with AccDacSubmitOrderDetailsDC, but not all. Only this
    /// class has Price, CouponPercentage, SettlWeeks and NonCall and uses PP_CODE, while the other
    /// has PPCODE and ER_Frequency. As elsewhere, every member is an optional string.
    /// </summary>
    [DataContract]
    public class DRAFCNSubmitOrderDetailsDC
    {
        /// <summary>
        /// Internal_RFQ_ID, Quote_Request_ID, the order IDs, the External IDs and User_RFQ_ID are
        /// separate string elements. The contract imposes no uniqueness, format or link between
        /// them.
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
        /// SettlmentDate is the element name exactly as spelled, and it differs from SettlementDate
        /// in SubmitOrderDetailsDC. Renaming the property to match would change the wire name and
        /// stop existing payloads from filling it.
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }

        [DataMember]
        public string ExpiryDate { get; set; }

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
      
        /// <summary>
        /// OTC_YN and Quote_Request_YN are strings, not bools, so any text is accepted and the
        /// reader decides which values count.
        /// </summary>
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

        /// <summary>
        /// LimitPrice1 to LimitPrice3 and ER_LimitPrice1 to ER_LimitPrice3 are six independent
        /// elements; nothing in the class links or copies one set to the other.
        /// </summary>
        [DataMember]
        public string LimitPrice1 { get; set; }

        [DataMember]
        public string LimitPrice2 { get; set; }

        [DataMember]
        public string LimitPrice3 { get; set; }

        [DataMember]
        public string ELN_Order_Type { get; set; }

        /// <summary>
        /// There is one Notional_Amount1 member against three Execution_Price members. The numeric
        /// suffixes are part of the element names and cannot be dropped without changing the
        /// contract.
        /// </summary>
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

        [DataMember]
        public string ER_Branch { get; set; }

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
        public string PP_CODE { get; set; }

        /// <summary>
        /// SettlWeeks differs in name from SettlementWeeks in SubmitOrderDetailsDC, so the two are
        /// separate elements on the wire.
        /// </summary>
        [DataMember]
        public string SettlWeeks { get; set; }

        [DataMember]
        public string NonCall { get; set; }
    }

    /// <summary>
    /// This class matches DRAFCNSubmitOrderDetailsDC apart from the members listed there. Likewise,
    /// every member is an optional string, so any element a sender omits deserializes to null.
    /// </summary>
    [DataContract]
    public class AccDacSubmitOrderDetailsDC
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

        /// <summary>
        /// PPCODE, without an underscore, is this class's element name, so an element named PP_CODE
        /// or PP_Code would not fill it.
        /// </summary>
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

        [DataMember]
        public string ER_Branch { get; set; }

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

        /// <summary>
        /// ER_Frequency is a separate element beside Frequency, and the class does not derive one
        /// from the other.
        /// </summary>
        [DataMember]
        public string ER_Frequency { get; set; }

        /// <summary>
        /// ER_EmailId is declared last here but near the top in DRAFCNSubmitOrderDetailsDC. The
        /// wire format is unaffected either way, since elements are matched by name and written in
        /// alphabetical order.
        /// </summary>
        [DataMember]
        public string ER_EmailId { get; set; }
    }

    #endregion DataContracts
    #endregion CommonDataContracts
}
