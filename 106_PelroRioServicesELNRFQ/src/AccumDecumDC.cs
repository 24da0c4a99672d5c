/*
 * Declares plain data-contract types that WCF data-contract serializers write out and read back.
 * Each class is marked [DataContract] and each property [DataMember] with no Name, Order,
 * IsRequired or EmitDefaultValue set, so a property's own name is its element name and members are
 * written in ordinal alphabetical order rather than declaration order. Every member is a string,
 * so prices, percentages, quantities, dates and flags all cross the wire as text, and any parsing
 * or formatting belongs to the code that fills or reads these objects. The classes hold no logic
 * or shared state and need no call order: callers set properties and hand the instance to the
 * serializer.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Because the attribute sets no Name, the serialized contract name is the class name in the
    /// namespace derived from the CLR namespace, so renaming or moving the class changes the
    /// contract that clients see even if no member changes.
    /// </summary>
    [DataContract]
    public class AccumDecumDC
    {
        /// <summary>
        /// The serializer does no numeric or culture check on strings, so an offer price such as
        /// 98.5 travels as whatever text the sender wrote, and "98.5" and "98,5" both pass through
        /// unchanged.
        /// </summary>
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        /// <summary>
        /// EmitDefaultValue defaults to true, so a PP_CODE left null is still written, as an empty
        /// element marked nil, rather than being left out.
        /// </summary>
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        /// <summary>
        /// IsRequired defaults to false, so if an incoming message has no ER_SolveFor element, this
        /// property simply stays null after deserialization and no error is raised.
        /// </summary>
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string ER_TransactionTime { get; set; }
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
        /// <summary>
        /// TotalShares is text like every other member, so a count such as 1000 needs parsing by
        /// the reader, and an empty or non-numeric value reaches that code unchecked.
        /// </summary>
        [DataMember]
        public string TotalShares { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// The three date members here are unformatted strings, so the date layout is set by
        /// whatever code fills them, not by this class.
        /// </summary>
        [DataMember]
        public string UpFrontPaymentDate { get; set; }
        [DataMember]
        public string LastFixingDate { get; set; }
        [DataMember]
        public string LastSettlementDate { get; set; }
    }

    /// <summary>
    /// Holds the widest RFQ record in the file, mixing identifiers, quote and order status, pricing
    /// levels, timestamps and booking details in one flat contract with no nesting.
    /// </summary>
    [DataContract]
    public class RalvotiaRFQDC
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
        public string Filled_Qty { get; set; }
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
        /// <summary>
        /// ER_SolveFor keeps its prefix here while most neighbours such as Tenor and Underlying do
        /// not. The element name is exactly the property name, so mapping from a contract that
        /// spells the field differently must be written by hand.
        /// </summary>
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string UnderlyingType { get; set; }
        [DataMember]
        public string CashOrderQuantity { get; set; }
        [DataMember]
        public string EP_LastPrice { get; set; }
        [DataMember]
        public string OfferPrice { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_Barrier_Level { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string ER_High_Coupon { get; set; }
        [DataMember]
        public string ER_Low_Coupon { get; set; }
        [DataMember]
        public string Price { get; set; }
        /// <summary>
        /// Tenor and TenorType are separate text fields, so a tenor of 6 months arrives as "6" in
        /// one member and its unit in the other, and nothing here checks that both are set
        /// together.
        /// </summary>
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// This property name is also the element name, so renaming it would change what is written
        /// and stop incoming messages that use the current spelling from filling it.
        /// </summary>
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
        /// <summary>
        /// LimitPrice1, Notional_Amount1 and Execution_Price1 are single members, not arrays; the
        /// trailing digit is part of each element name.
        /// </summary>
        [DataMember]
        public string LimitPrice1 { get; set; }
        [DataMember]
        public string ELN_Order_Type { get; set; }
        [DataMember]
        public string BarrierPercentage { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public string Notional_Amount1 { get; set; }
        [DataMember]
        public string Execution_Price1 { get; set; }
        /// <summary>
        /// User_RFQ_ID also appears in AccumDecumDC and DRAFCNDC under the same name, so a value
        /// copied between those contracts keeps the same element name.
        /// </summary>
        [DataMember]
        public string User_RFQ_ID { get; set; }
        [DataMember]
        public string EP_Client_Price { get; set; }
        [DataMember]
        public string EP_Client_Yield { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }
        [DataMember]
        public string EP_Order_Remark1 { get; set; }
        [DataMember]
        public string ER_Coupon_Frequency { get; set; }
        [DataMember]
        public string ER_Barrier_Type { get; set; }
        [DataMember]
        public string ER_Day_Count_Basis { get; set; }
        [DataMember]
        public string ER_Interest_Start_Date { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string ER_NoOfGUFixing { get; set; }
        /// <summary>
        /// ER_Fixed_Coupon sits alongside ER_High_Coupon and ER_Low_Coupon as an independent
        /// member; setting one does not clear or derive the others.
        /// </summary>
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }

    }
    /// <summary>
    /// Carries one quote request and its response on a single object, pairing request inputs (ER_
    /// members) with provider-side results (EP_ members) that are null until something sets them.
    /// </summary>
    [DataContract]
    public class FXORFQDC
    {
        [DataMember]
        public string ER_Nominal_Amount { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        /// <summary>
        /// Same spelling as RalvotiaRFQDC.SettlmentDate. It is kept identical here so both contracts
        /// serialize it under one name.
        /// </summary>
        [DataMember]
        public string SettlmentDate { get; set; }
        [DataMember]
        public string ExpiryDate { get; set; }
        /// <summary>
        /// The name here is MaturityDate, while RalvotiaRFQDC uses Maturity_Date, so the same value
        /// is written under two different element names across the two contracts.
        /// </summary>
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_StrikePercentage { get; set; }
        [DataMember]
        public string ER_BarrierPercentage { get; set; }
        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember]
        public string EP_Execution_Price1 { get; set; }
        /// <summary>
        /// EP_Trade_Proceed_YN is a string, not a bool, so the serializer accepts any text; the
        /// reader must decide how to treat values other than the expected flag letters.
        /// </summary>
        [DataMember]
        public string EP_Trade_Proceed_YN { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string Requested_By { get; set; }
    }

    /// <summary>
    /// Holds just two text members; with ordinal ordering, CCY is written before QuotedAgainst
    /// because uppercase C sorts before Q.
    /// </summary>
    [DataContract]
    public class QuantoCcyDetailsDC
    {
        [DataMember]
        public string QuotedAgainst { get; set; }
        [DataMember]
        public string CCY { get; set; }
    }

    /// <summary>
    /// Several members here drop the ER_ prefix that AccumDecumDC uses for the same idea
    /// (KOSettlement, LeverageRatio, KOPercentage, Upfront versus ER_KOSettlement,
    /// ER_LeverageRatio, ER_KOPercentage, EP_Upfront), so copying values between the two classes
    /// cannot rely on matching names.
    /// </summary>
    [DataContract]
    public class DRAFCNDC
    {
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        [DataMember]
        public string EP_ExternalQuoteId { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        /// <summary>
        /// ER_KI_Level and ER_KO_Level are independent strings; the contract does not enforce any
        /// ordering between the two levels.
        /// </summary>
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string ER_OTC_YN { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string KOSettlement { get; set; }
        [DataMember]
        public string LeverageRatio { get; set; }
        [DataMember]
        public string KOPercentage { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string User_RFQ_ID { get; set; }
        /// <summary>
        /// ER_PDD is written like every other member, in alphabetical position and not at the end,
        /// because no Order is set.
        /// </summary>
        [DataMember]
        public string ER_PDD { get; set; }
    }

    /// <summary>
    /// Carries per-strike result rows. With ordinal ordering the members are written as
    /// EP_ER_PP_ID, EP_ER_QuoteRequestId, EP_NumberOfDaysAccrual,
    /// EP_Quote_Request_Rejection_Reason, EP_StrikePercentage, PP_CODE, then
    /// ep_quote_rejection_reason last, since lowercase letters sort after all uppercase ones.
    /// </summary>
    [DataContract]
    public class CheckForAllStrikeDC
    {
        [DataMember]
        public string EP_ER_QuoteRequestId { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        [DataMember]
        public string EP_ER_PP_ID { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }
        /// <summary>
        /// This is a separate member from EP_Quote_Request_Rejection_Reason, and element names are
        /// case-sensitive, so a sender must use exactly this spelling for the value to land here;
        /// setting one of the two never fills the other.
        /// </summary>
        [DataMember]
        public string ep_quote_rejection_reason { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }

    }

    /// <summary>
    /// Wraps a single Code string, so it serializes as a container element holding one child
    /// element.
    /// </summary>
    [DataContract]
    public class DRAShareDetailsDC
    {
        [DataMember]
        public string Code { get; set; }

    }

    /// <summary>
    /// Gathers the values for a detail message into one flat object. Several concepts appear twice
    /// under different names, such as BarrierPercentage and ER_BarrierPercentage, ER_EmailId and
    /// ER_EmailIdnvarchar, and client_Price and EP_Client_Price. Each pair is two distinct members,
    /// so the code that fills this object must set both when both are read.
    /// </summary>
    [DataContract]
    public class AccDecEmailDetailsDC
    {
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Share { get; set; }
        [DataMember]
        public string BBGShare1 { get; set; }
        [DataMember]
        public string LongShare1 { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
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
        /// <summary>
        /// SettlementWeeks and SettlementDays are separate text members; nothing here converts one
        /// into the other or checks that they agree.
        /// </summary>
        [DataMember]
        public string SettlementWeeks { get; set; }
        [DataMember]
        public string SettlementDays { get; set; }
        [DataMember]
        public string Currency { get; set; }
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
        public string ER_CashOrderQuantity { get; set; }
        /// <summary>
        /// ER_LimitPrice1 to ER_LimitPrice3 are three fixed members rather than a list, so a fourth
        /// limit price cannot be carried without adding a member.
        /// </summary>
        [DataMember]
        public string ER_LimitPrice1 { get; set; }
        [DataMember]
        public string ER_LimitPrice2 { get; set; }
        [DataMember]
        public string ER_LimitPrice3 { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string ER_EmailIdnvarchar { get; set; }
        [DataMember]
        public string Provider { get; set; }
        [DataMember]
        public string Requested_At { get; set; }
        [DataMember]
        public string ObservationFrequency { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string EP_Abs_Strike1 { get; set; }
        [DataMember]
        public string EP_Abs_KO1 { get; set; }
        [DataMember]
        public string ER_Created_At { get; set; }
        [DataMember]
        public string Underlying_Risk_Rating { get; set; }
        [DataMember]
        public string EP_RFQLevelIssuerYield { get; set; }
        [DataMember]
        public string ER_LongDays { get; set; }
        [DataMember]
        public string Day_Count_Basis { get; set; }
        /// <summary>
        /// client_Price begins with a lowercase letter, so in ordinal order it is written after
        /// every member whose name starts with an uppercase letter.
        /// </summary>
        [DataMember]
        public string client_Price { get; set; }
        [DataMember]
        public string EP_RFQLevelYield { get; set; }
        [DataMember]
        public string ELN_Upfront { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string ER_KOPercentage { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_LeverageRatioName { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        /// <summary>
        /// maxSharesPerDay, maxGUTotalShares and UnGUTotalShares are plain text; a value such as
        /// 500 is not parsed or bounded here, so any limit must be checked by the code that reads
        /// it.
        /// </summary>
        [DataMember]
        public string maxSharesPerDay { get; set; }
        [DataMember]
        public string GuaranteedP { get; set; }
        [DataMember]
        public string GuaranteedDisplay { get; set; }
        [DataMember]
        public string UnGUTotalShares { get; set; }
        [DataMember]
        public string maxGUTotalShares { get; set; }
        [DataMember]
        public string IssuerLongName { get; set; }
        /// <summary>
        /// effectiveDate starts lowercase and is therefore written after every uppercase-initial
        /// member, near the end of the element list.
        /// </summary>
        [DataMember]
        public string effectiveDate { get; set; }
    }
}
