/*
 * Holds one order-history row for another product family as a WCF data contract returned to
 * callers. Beyond the shared order fields, it adds four execution and four limit price slots,
 * barrier and coupon fields, a non-call duration, accrual and settlement counts, and release
 * details. All properties are DataMember auto-properties with no logic, so values arrive exactly
 * as set, and every numeric-looking field is a string.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// The contract takes the class name and CLR namespace, so renaming either changes the message
    /// shape clients expect.
    /// </summary>
    [DataContract()]
    public class PHXOrderHistoryDC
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
        /// ER_TradeDate, ER_TransactionTime, ExpiryDate, Maturity_Date, SettlmentDate and
        /// EP_RedirectAt are DateTime values that default to DateTime.MinValue when unset. Every
        /// other member is a string that defaults to null.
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

        /// <summary>
        /// EP_InternalOrderID, Internal_Order_ID and InternalOrderID are three separate members
        /// with different element names, so a value sent under one name never fills the others.
        /// </summary>
        [DataMember]
        public string EP_InternalOrderID { get; set; }

        [DataMember]
        public string EP_StrikePercentage { get; set; }

        [DataMember]
        public string Ordered_Qty { get; set; }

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

        /// <summary>
        /// The expanded accessor layout changes nothing: these are ordinary auto-properties,
        /// serialized like the one-line ones.
        /// </summary>
        [DataMember]
        public string EP_OfferPrice
        {
            get;
            set;
        }

        [DataMember]
        public DateTime ER_TransactionTime
        {
            get;
            set;
        }

        [DataMember]
        public string ER_UnderlyingCode
        {
            get;
            set;
        }

        [DataMember]
        public string EP_Execution_Price1 { get; set; }

        [DataMember]
        public string EP_Execution_Price2 { get; set; }

        [DataMember]
        public string EP_Execution_Price3 { get; set; }

        /// <summary>
        /// This contract has four execution and four limit price slots where the options history
        /// contract has three, so a row copied into that contract has no place for the fourth.
        /// </summary>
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

        [DataMember]
        public string LimitPrice1 { get; set; }

        [DataMember]
        public string LimitPrice2 { get; set; }

        [DataMember]
        public string LimitPrice3 { get; set; }

        [DataMember]
        public string  LimitPrice4 { get; set; }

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
        public string EP_Client_Yield{ get; set; }

        [DataMember]
        public string EP_RM_Margin { get; set; }

        [DataMember]
        public string EP_AveragePrice{ get; set; }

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

        /// <summary>
        /// ER_Host is cased differently from er_host and ER_host in the other contracts. Names
        /// match case-sensitively, so the same value does not bind across them by name.
        /// </summary>
        [DataMember]
        public string ER_Host { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// BarrierMonitoringMode has no ER_ prefix here, unlike ER_BarrierMonitoringMode in the
        /// other two contracts, so it serializes under a different element name.
        /// </summary>
        [DataMember]
        public string BarrierMonitoringMode { get; set; }

        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public DateTime SettlmentDate { get; set; }

        /// <summary>
        /// SettlementDays and SettlWeeks are strings, so a count of days or weeks is not validated
        /// as a number when the message is read.
        /// </summary>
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


        /// <summary>
        /// Release and EP_Released_By are independent members, and nothing here derives one from
        /// the other.
        /// </summary>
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
        public string SettlWeeks { get; set; }

        [DataMember]
        public string OrderRequestedBy { get; set; }

        [DataMember]
        public string Bloomberg_Code { get; set; }
    }
}
