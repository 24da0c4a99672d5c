/*
 * Holds one order-history row for option orders as a WCF data contract that callers receive from
 * the service. It pairs request-side fields with order-side fields: quantities, statuses,
 * execution and limit prices, hedging links and release details. Every property is a DataMember,
 * so each one appears in the serialized message whether or not it is null. Monetary values and
 * quantities are strings and are not checked here.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract takes the class name and CLR namespace, so renaming either changes the message
    /// shape clients expect.
    /// </summary>
    [DataContract]
    public class EQOptionsOrderHistoryDC
    {
        [DataMember]
        public string ER_QuoteRequestId { get; set; }

        [DataMember]
        public string ER_SecurityDescription { get; set; }

        [DataMember]
        public string ER_RMName1 { get; set; }

        [DataMember]
        public string ER_Tenormths { get; set; }

        [DataMember]
        public string EP_OrderComment { get; set; }

        [DataMember]
        public string ER_Created_By { get; set; }

        /// <summary>
        /// ER_TradeDate is a non-nullable DateTime, so an unset trade date serializes as
        /// DateTime.MinValue, not as a missing value.
        /// </summary>
        [DataMember]
        public DateTime ER_TradeDate { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string Order_ID { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        [DataMember]
        public string ER_Quanto_Currency { get; set; }

        [DataMember]
        public string ER_ExerciseType { get; set; }

        [DataMember]
        public string ER_SettlementType { get; set; }

        [DataMember]
        public string ER_GuaranteedDuration { get; set; }

        [DataMember]
        public string ER_LeverageRatio { get; set; }

        /// <summary>
        /// EP_InternalOrderID and eqoInternalOrderID are distinct members. Element names are
        /// matched case-sensitively, so neither one fills the other.
        /// </summary>
        [DataMember]
        public string EP_InternalOrderID { get; set; }

        [DataMember]
        public string eqoInternalOrderID { get; set; }

        /// <summary>
        /// EP_StrikePercentage and ER_StrikePercentage are two members, and a row can carry
        /// different values in each.
        /// </summary>
        [DataMember]
        public string EP_StrikePercentage { get; set; }

        /// <summary>
        /// Ordered_Qty and Filled_Qty are strings, so comparing them for a partial fill needs
        /// parsing first. A null or non-numeric value is not rejected here.
        /// </summary>
        [DataMember]
        public string Ordered_Qty { get; set; }

        [DataMember]
        public string ER_EQO_Quantity_Type { get; set; }

        [DataMember]
        public string ER_StrikePercentage { get; set; }

        [DataMember]
        public string ER_BarrierPercentage { get; set; }

        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }

        [DataMember]
        public string ER_SecuritySubType { get; set; }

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

        /// <summary>
        /// The three execution prices, like the three limit prices below, are fixed numbered slots
        /// rather than a collection, so a fourth value has nowhere to go in this contract.
        /// </summary>
        [DataMember]
        public string EP_Execution_Price1 { get; set; }

        [DataMember]
        public string EP_Execution_Price2 { get; set; }

        [DataMember]
        public string EP_Execution_Price3 { get; set; }

        [DataMember]
        public string EP_Notional_Amount1 { get; set; }

        [DataMember]
        public string EP_Upfront { get; set; }

        [DataMember]
        public string EP_CouponPercentage { get; set; }

        [DataMember]
        public string EP_ExternalQuoteId { get; set; }

        [DataMember]
        public string LimitPrice1 { get; set; }

        [DataMember]
        public string LimitPrice2 { get; set; }

        [DataMember]
        public string LimitPrice3 { get; set; }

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

        /// <summary>
        /// EP_RedirectAt is a DateTime while EP_Order_Requested_At is a string, so the two times
        /// are formatted differently on the wire.
        /// </summary>
        [DataMember]
        public DateTime EP_RedirectAt { get; set; }

        [DataMember]
        public string EP_Order_Requested_At { get; set; }

        [DataMember]
        public string ER_SolveFor { get; set; }

        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }

        [DataMember]
        public DateTime SettlmentDate { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public string Field_DisplayAliasName { get; set; }

        [DataMember]
        public string Field_DisplayName { get; set; }

        [DataMember]
        public DateTime MaturityDate { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string ER_StrikeType { get; set; }

        [DataMember]
        public string ER_BuySell { get; set; }

        [DataMember]
        public string EP_Released_By { get; set; }

        /// <summary>
        /// er_host is lower case here. Element names are case-sensitive, so data written under
        /// ER_host or ER_Host by the other contracts does not bind to it.
        /// </summary>
        [DataMember]
        public string er_host { get; set; }

        [DataMember]
        public string EP_BestPrice_YN { get; set; }

        [DataMember]
        public string UserRole { get; set; }

        [DataMember]
        public string OrderRequestedBy { get; set; }

        [DataMember]
        public string Bloomberg_Code { get; set; }
    }
}
