/*
 * Serializable data contract that holds order fields and quote fields in one row. Most values are
 * strings, and six are DateTime, so those six always carry a value, DateTime.MinValue when unset.
 * Property names double as element names and are written in alphabetical order, so renaming a
 * property changes the contract for every reader. The empty constructor runs for objects built in
 * code, but the DataContractSerializer skips constructors when it deserializes.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class SnowballOrderHistoryDC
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
        /// Like every DateTime member here, this is never null, and an unset value is sent as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ER_TradeDate { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        /// <summary>
        /// Order_ID, EP_InternalOrderID, Internal_Order_ID and InternalOrderID are four distinct
        /// members, and this class neither copies nor reconciles them.
        /// </summary>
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
        /// <summary>
        /// Ordered_Qty and Filled_Qty are strings, so comparing them numerically, for example to
        /// see whether an order is fully filled, needs parsing by the consumer.
        /// </summary>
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
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public DateTime ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        /// <summary>
        /// The four numbered execution prices and the four numbered LimitPrice members further down
        /// are separate slots, and nothing here ties a slot in one set to the same number in the
        /// other.
        /// </summary>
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
        public string ER_Host { get; set; }
        [DataMember]
        public DateTime ExpiryDate { get; set; }
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        /// <summary>
        /// SettlmentDate is a DateTime while SettlementDays is a string, and neither is computed
        /// from the other in this class.
        /// </summary>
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
        /// <summary>
        /// ER_Frequency and ER_Coupon_Frequency are carried as two independent strings.
        /// </summary>
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_Coupon_Frequency { get; set; }
        [DataMember]
        public string Release { get; set; }
        /// <summary>
        /// EP_RedirectAt is a DateTime, so unlike the string members around it, it cannot be left
        /// empty, and unset it becomes DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime EP_RedirectAt { get; set; }
        [DataMember]
        public string EP_Released_By { get; set; }
        [DataMember]
        public string InternalOrderID { get;set;}
        /// <summary>
        /// Field_DisplayName and Field_DisplayAliasName are stored on each instance, next to the
        /// order data.
        /// </summary>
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

        /// <summary>
        /// Runs only when code calls new; deserialization bypasses it, so any defaults placed here
        /// would not reach received objects.
        /// </summary>
        public SnowballOrderHistoryDC()
        {

        }
    }

}
