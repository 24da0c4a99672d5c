/*
 * Carries one row of order history as a WCF data contract: the quote request it came from, order
 * and fill quantities, statuses, execution and limit prices, dates, barriers and release details.
 * Every member is a string except the five DateTime fields and the int non-call duration, so
 * quantities and prices arrive as text and any arithmetic is left to the caller. No member sets an
 * Order, so members are serialized alphabetically by name, not in the order written here.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class SwapProductBasedOrderHistoryDC
    {
       
        [DataMember]
        public string ER_QuoteRequestId { get; set; } //1 

        [DataMember]
        public string EP_OrderComment { get; set; } //3 

        [DataMember]
        public string ER_Type { get; set; } //6

        [DataMember]
        public string ER_SecurityDescription { get; set; } //11

        [DataMember]
        public string ER_Created_By { get; set; } //14

        /// <summary>
        /// This is a DateTime, so an absent trade date reads as DateTime.MinValue rather than null;
        /// SNOWBALLRFQDC keeps its trade date as a string.
        /// </summary>
        [DataMember]
        public DateTime ER_TradeDate { get; set; } //26

        [DataMember]
        public string PP_CODE { get; set; } //36
        
        [DataMember]
        public string Order_ID { get; set; } //75 

        [DataMember]
        public string ER_GuaranteedDuration { get; set; } //Guarenteed Coupon Rate //84 

        [DataMember]
        public string ER_LeverageRatio { get; set; } //85

        [DataMember]
        public string EP_InternalOrderID { get; set; } //86

        [DataMember]
        public string EP_StrikePercentage { get; set; } //90

        /// <summary>
        /// Ordered_Qty and Filled_Qty are strings, so any comparison between them needs parsing
        /// first, and null or empty text must be handled.
        /// </summary>
        [DataMember]
        public string Ordered_Qty { get; set; } //102

        /// <summary>
        /// Internal_Order_ID, EP_InternalOrderID and InternalOrderID are three separate members
        /// with distinct wire names, and nothing here keeps their values in step.
        /// </summary>
        [DataMember]
        public string Internal_Order_ID { get; set; } //104

        [DataMember]
        public string Filled_Qty { get; set; } //105

        [DataMember]
        public string Order_Status { get; set; } //129

        [DataMember]
        public string FIXorPelroRioStatus { get; set; } //136

        [DataMember]
        public string Order_Book_Status { get; set; } //147

        [DataMember]
        public string EP_OfferPrice { get; set; } //147

        [DataMember]
        public DateTime ER_TransactionTime { get; set; } //190

        [DataMember]
        public string ER_UnderlyingCode { get; set; } //209

        /// <summary>
        /// The four execution prices and four limit prices are numbered slots rather than a list,
        /// so adding a fifth means a new member and a change to the contract.
        /// </summary>
        [DataMember]
        public string EP_Execution_Price1 { get; set; } //222

        [DataMember]
        public string EP_Execution_Price2 { get; set; } //223

        [DataMember]
        public string EP_Execution_Price3 { get; set; } //224

        [DataMember]
        public string EP_Notional_Amount1 { get; set; } //231

        [DataMember]
        public string EP_Upfront { get; set; } //262

        [DataMember]
        public string EP_CouponPercentage { get; set; } //489

        [DataMember]
        public string EP_ExternalQuoteId { get; set; } //503

        [DataMember]
        public string LimitPrice1 { get; set; } //545

        [DataMember]
        public string LimitPrice2 { get; set; } //546

        [DataMember]
        public string LimitPrice3 { get; set; } //547


        [DataMember]
        public string ELN_Order_Type { get; set; } //553

        [DataMember]
        public string EP_Order_Remark1 { get; set; } //555

        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; } //560

        [DataMember]
        public string ER_CashCurrency { get; set; } //646

        [DataMember]
        public string EP_Client_Price { get; set; } //688

        [DataMember]
        public string EP_Client_Yield { get; set; } //689

        /// <summary>
        /// This is a string here, while SNOWBALLRFQDC holds EP_RM_Margin as a float, so copying
        /// between the two needs a conversion.
        /// </summary>
        [DataMember]
        public string EP_RM_Margin { get; set; } //704

        [DataMember]
        public string EP_AveragePrice { get; set; } //724

        [DataMember]
        public string EP_HedgedFor { get; set; } //756

        [DataMember]
        public string EP_HedgingOrderId { get; set; } //765

        [DataMember]
        public string EP_KO { get; set; } //789

        [DataMember]
        public string ER_RMName { get; set; } //800

        [DataMember]
        public string ER_Tenor { get; set; } //824

        [DataMember]
        public string SettlWeeks { get; set; } //839

        [DataMember]
        public string ER_Host { get; set; } //846

        [DataMember]
        public DateTime ExpiryDate { get; set; } //869

        [DataMember]
        public string BarrierMonitoringMode { get; set; } //881

        [DataMember]
        public DateTime Maturity_Date { get; set; } //896
 
        /// <summary>
        /// The wire element takes this exact name, SettlmentDate, so clients must use the same
        /// spelling.
        /// </summary>
        [DataMember]
        public DateTime SettlmentDate { get; set; } //927

        [DataMember]
        public string SettlementDays { get; set; } //932

        /// <summary>
        /// This is kept as a string, so nothing checks that the accrual day count is a number.
        /// </summary>
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; } //939

        [DataMember]
        public string ER_KI_Type { get; set; } //960

        [DataMember]
        public string ER_KI_Level { get; set; } //961

        [DataMember]
        public string ER_SolveFor { get; set; } //991

        [DataMember]
        public string TotalShares { get; set; } //1164

        [DataMember]
        public string ER_KO_Type { get; set; } //1196

        [DataMember]
        public string ER_Frequency { get; set; } //1227

        [DataMember]
        public string ER_Coupon_Frequency { get; set; } //1228

        [DataMember]
        public string Release { get; set; } //1283

        [DataMember]
        public string EP_RedirectAt { get; set; } //1288

        [DataMember]
        public string EP_Released_By { get; set; } //1289

        [DataMember]
        public string InternalOrderID { get; set; } //1311

        /// <summary>
        /// Field_DisplayName and Field_DisplayAliasName are plain strings carried with each row,
        /// and nothing here fills or derives them.
        /// </summary>
        [DataMember]
        public string Field_DisplayName { get; set; } //1317

        [DataMember]
        public string Field_DisplayAliasName { get; set; } //1318

        [DataMember]
        public string LimitPrice4 { get; set; } //1319

        [DataMember]
        public string EP_Execution_Price4 { get; set; } //1320


        /// <summary>
        /// This is an int, as in ProductBasedDRA_WOAutocallDC, so an absent value is read as zero.
        /// </summary>
        [DataMember]
        public int ER_NoncallDuration { get; set; } //1324


        
    }
}
