/*
 * Declares data-contract types for a WCF service to send or receive. Each class is a flat set of
 * public auto-properties marked [DataMember], with no behaviour, validation or references between
 * classes. Values are only strings or doubles, so dates, timestamps and identifiers travel as text
 * and are never parsed or checked here. No member sets Name, Order, IsRequired or
 * EmitDefaultValue. As a result, each property name is its wire element name, members serialize in
 * alphabetical order, and a member missing from an incoming message keeps its default: null for
 * strings, 0 for doubles.
 */
using System.ServiceModel;
using System.Data.Common;
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// Holds three independent strings. Nothing here checks that strLogFilePath names an existing
    /// file or that sUserId is non-empty, so a receiver must expect null in any of them.
    /// </summary>
    [DataContract]
    public class LoggerDC
    {
        [DataMember]
        public string sUserId { get; set; }
        [DataMember]
        public string sEntityName { get; set; }
        [DataMember]
        public string strLogFilePath { get; set; }
    }
    /// <summary>
    /// Holds a pair of display strings. Two members with the same names and types also appear in
    /// ELNORDER_Cancel_LOGDC, but the two classes are not related by type.
    /// </summary>
    [DataContract]
    public class StatusDC
    {
        [DataMember]
        public string Field_DisplayAliasName { get; set; }
        [DataMember]
        public string Field_DisplayName { get; set; }
    }
    /// <summary>
    /// PP_ID is a string, not a number, so any string comparison of it is textual: ordinally "10"
    /// comes before "9".
    /// </summary>
    [DataContract]
    public class ProviderNameDC
    {
        [DataMember]
        public string PP_Code { get; set; }
        [DataMember]
        public string PP_ID { get; set; }
    }

    /// <summary>
    /// Both the book name and its id travel as strings, so an id such as "007" keeps its leading
    /// zeros exactly as sent.
    /// </summary>
    [DataContract]
    public class EntityDC
    {
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string BookId { get; set; }
    }

    /// <summary>
    /// These members are snake_case, and the wire uses the property names, so this contract's
    /// element names differ in style from the other contracts in this namespace.
    /// </summary>
    [DataContract]
    public class EntityLoginDC
    {
        [DataMember]
        public string entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public string member_id { get; set; }
    }
    /// <summary>
    /// Holds one flat record of quote and order fields. Numeric members are doubles, which default
    /// to 0 when absent from the message, so 0 in Filled_Qty or Price cannot be told apart from a
    /// value that was never set.
    /// </summary>
    [DataContract]
    public class ELNRFQ_LOGDC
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
        public string Provider { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string Order_Execution_Status { get; set; }
        /// <summary>
        /// Stored as a double, so a quantity such as 1500 arrives as 1500.0. Fractional quantities
        /// are not rejected.
        /// </summary>
        [DataMember]
        public double Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string UnderlyingType { get; set; }
        /// <summary>
        /// This amount defaults to 0 when the sender omits it, the same as every other double here.
        /// </summary>
        [DataMember]
        public double CashOrderQuantity { get; set; }
        [DataMember]
        public double EP_LastPrice { get; set; }
        [DataMember]
        public double StrikePercentage { get; set; }
        [DataMember]
        public double OfferPrice { get; set; }
        [DataMember]
        public double Price { get; set; }
        /// <summary>
        /// The number and its unit are separate members. A Tenor of 6 only has meaning together
        /// with TenorType, and nothing here ties the two together or checks their combination.
        /// </summary>
        [DataMember]
        public double Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        /// <summary>
        /// Dates are plain strings with no format enforced by this contract. Parsing, and any
        /// failure to parse, happens wherever the value is consumed.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// This spelling is the element name on the wire, and the same name is used in the other
        /// log contracts. Renaming it changes the serialized name, and a peer still using the old
        /// name would then leave it null.
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        /// <summary>
        /// This is a string, not a bool, so the contract accepts any text, including null or empty,
        /// rather than only two values.
        /// </summary>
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
        /// Only the first limit price, notional and execution price exist in this contract.
        /// ELNORDER_Cancel_LOGDC carries LimitPrice1 through LimitPrice4.
        /// </summary>
        [DataMember]
        public double LimitPrice1 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public double BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public double Notional_Amount1 { get; set; }
        [DataMember]
        public double Execution_Price1 { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        /// <summary>
        /// This is a path string carried as data. Nothing here creates, opens or validates it.
        /// </summary>
        [DataMember]
        public string IT_Output_File_Path { get; set; }
    }
    /// <summary>
    /// Wraps a single code. A list of these serializes as repeated elements, each with one child
    /// member.
    /// </summary>
    [DataContract]
    public class PPListDC
    {
        [DataMember]
        public string PP_CODE { get; set; }
    }

    /// <summary>
    /// A single-member wrapper with the same shape as PPListDC, holding an underlying code.
    /// </summary>
    [DataContract]
    public class UnderlyingListDC
    {
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
    }

    /// <summary>
    /// The member name is the same as ER_SolveFor in the log contracts, so the wire element name is
    /// also the same.
    /// </summary>
    [DataContract]
    public class SolveForDC
    {
        [DataMember]
        public string ER_SolveFor { get; set; }
    }

    /// <summary>
    /// Pairs a product code with a PP code. Both are free strings, and no rule here ties one to the
    /// other.
    /// </summary>
    [DataContract]
    public class Avail_Login_For_PPDC
    {
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string PP_Code { get; set; }
    }
    /// <summary>
    /// This is the widest contract in this namespace. It mixes ER_-prefixed, EP_-prefixed and
    /// unprefixed members, and several of them overlap in meaning, such as Execution_Price2 and
    /// EP_Execution_Price2. Each is an independent member, and nothing keeps the pairs in step.
    /// </summary>
    [DataContract]
    public class ELNORDER_Cancel_LOGDC
    {
        /// <summary>
        /// Unlike Quote_Request_ID in the other log contracts, this id is a double. A double holds
        /// integers exactly only up to 2^53 (9,007,199,254,740,992), so a larger id would lose
        /// digits.
        /// </summary>
        [DataMember]
        public double ER_QuoteRequestId { get; set; }
        [DataMember]
        public string ER_PDD { get; set; }
        [DataMember]
        public string External_Order_ID { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_TradeDate { get; set; }
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string EP_InternalOrderID { get; set; }
        /// <summary>
        /// The strike percentage is a string here but a double named StrikePercentage in the other
        /// log contracts. Moving values between them needs an explicit conversion.
        /// </summary>
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        /// <summary>
        /// Ordered_Qty and Filled_Qty are both doubles, so a partial fill is expressed by the
        /// difference between them, for example 1000 ordered and 400 filled.
        /// </summary>
        [DataMember]
        public double Ordered_Qty { get; set; }
        [DataMember]
        public double Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public double EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        /// <summary>
        /// The four EP_Execution_Price members are numbered slots, each defaulting to 0 when
        /// absent. A record with only one price leaves slots 2 to 4 at 0.
        /// </summary>
        [DataMember]
        public double EP_Execution_Price1 { get; set; }
        [DataMember]
        public double EP_Execution_Price2 { get; set; }
        [DataMember]
        public double EP_Execution_Price3 { get; set; }
        [DataMember]
        public double EP_Execution_Price4 { get; set; }
        [DataMember]
        public double EP_Notional_Amount1 { get; set; }
        [DataMember]
        public double Upfront { get; set; }
        [DataMember]
        public double EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public double Tenor { get; set; }
        [DataMember]
        public double BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public string Quote_Request_At { get; set; }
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
        public string User_RFQ_ID { get; set; }
        [DataMember]
        public string CashCurrency { get; set; }
        [DataMember]
        public double CouponPercentage { get; set; }
        /// <summary>
        /// Frequency, LeverageRatio and KOSettlement are strings with no fixed set of allowed
        /// values in this contract.
        /// </summary>
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }
        [DataMember]
        public string KOSettlement { get; set; }
        [DataMember]
        public double Execution_Price2 { get; set; }
        [DataMember]
        public double Execution_Price3 { get; set; }
        [DataMember]
        public double Execution_Price4 { get; set; }
        [DataMember]
        public string GuaranteedDuration { get; set; }
        [DataMember]
        public string EP_GuaranteedDurationType { get; set; }
        [DataMember]
        public string KI_ObservationFrequency { get; set; }
        [DataMember]
        public string KO_Type { get; set; }
        /// <summary>
        /// The knock-out and knock-in levels are doubles, while their types are strings. A level of
        /// 0 cannot be told apart from an omitted level.
        /// </summary>
        [DataMember]
        public double KO_Level { get; set; }
        [DataMember]
        public string OTC_YN { get; set; }
        [DataMember]
        public string KI_Type { get; set; }
        [DataMember]
        public double KI_Level { get; set; }
        [DataMember]
        public double KOPercentage { get; set; }
        [DataMember]
        public double LimitPrice1 { get; set; }
        [DataMember]
        public double LimitPrice2 { get; set; }
        [DataMember]
        public double LimitPrice3 { get; set; }
        [DataMember]
        public double LimitPrice4 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Requested_At { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Response_At { get; set; }
        [DataMember]
        public string EP_Order_Cancel_Ack_At { get; set; }
        /// <summary>
        /// This reason and EP_Order_Cancel_RejReason are two separate members. Either, both or
        /// neither may be filled in by the sender.
        /// </summary>
        [DataMember]
        public string Order_Cancel_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_ExecutionType { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string Field_DisplayAliasName { get; set; }
        [DataMember]
        public string ER_BuySell { get; set; }
        [DataMember]
        public string ER_UnderlyingProduct { get; set; }
        [DataMember]
        public string ER_ExerciseType { get; set; }
        [DataMember]
        public string ER_SecuritySubType { get; set; }
        [DataMember]
        public string ER_Quanto_Currency { get; set; }
        [DataMember]
        public string ER_SettlementType { get; set; }
        /// <summary>
        /// AvgPrice is separate from the numbered execution prices and is not computed from them
        /// here.
        /// </summary>
        [DataMember]
        public double AvgPrice { get; set; }
        [DataMember]
        public string EP_Cancelled_By { get; set; }
        [DataMember]
        public string Department_Name { get; set; }
        [DataMember]
        public string Field_DisplayName { get; set; }
        [DataMember]
        public double ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public double ER_Fixed_Coupon { get; set; }
        [DataMember]
        public double ER_Stepdown { get; set; }
        [DataMember]
        public string Bloomberg_Code { get; set; }
        [DataMember]
        public string BookingBranch { get; set; }
        /// <summary>
        /// The min and max notional values are strings, so no numeric range check between them
        /// happens in this contract.
        /// </summary>
        [DataMember]
        public string EP_MinNotional { get; set; }
        [DataMember]
        public string EP_MaxNotional { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
    }
    /// <summary>
    /// Repeats the members from Internal_RFQ_ID through User_RFQ_ID of ELNRFQ_LOGDC, with the same
    /// names and types, and adds client pricing, branch and cancel-reason fields. The two classes
    /// do not share a base type, so keeping them aligned means editing both.
    /// </summary>
    [DataContract]
    public class ProductBasedDRA_Acum_RFQ_ORDER_LOGDC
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
        public string Provider { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string Order_Execution_Status { get; set; }
        [DataMember]
        public double Filled_Qty { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string UnderlyingType { get; set; }
        [DataMember]
        public double CashOrderQuantity { get; set; }
        [DataMember]
        public double EP_LastPrice { get; set; }
        [DataMember]
        public double StrikePercentage { get; set; }
        [DataMember]
        public double OfferPrice { get; set; }
        [DataMember]
        public double Price { get; set; }
        [DataMember]
        public double Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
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
        public double LimitPrice1 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public double BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public double Notional_Amount1 { get; set; }
        [DataMember]
        public double Execution_Price1 { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// Client price, client yield and margin are separate doubles. No relationship between them
        /// is computed or enforced here.
        /// </summary>
        [DataMember]
        public double EP_Client_Price { get; set; }
        [DataMember]
        public double EP_Client_Yield { get; set; }
        [DataMember]
        public double EP_RM_Margin { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        /// <summary>
        /// The branch and name members are strings, so an omitted value deserializes as null.
        /// </summary>
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string EP_Order_Cancel_RejReason { get; set; }
        /// <summary>
        /// This has the same member name and type as AvgPrice in ELNORDER_Cancel_LOGDC, so the
        /// serialized element is the same.
        /// </summary>
        [DataMember]
        public double AvgPrice { get; set; }

    }
}
