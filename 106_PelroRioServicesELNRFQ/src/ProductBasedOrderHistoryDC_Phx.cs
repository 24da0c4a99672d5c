/*
 * Holds one order-history row as a flat data contract: identifiers, status texts, prices, barrier
 * and coupon terms, and dates. Every property is a [DataMember], so DataContractSerializer writes
 * each one under its own property name. No Order is set, so members are written in alphabetical
 * order. No IsRequired is set, so a missing element leaves that member at its default. Almost
 * every value, numeric ones included, is kept as a string, so formatting and parsing are left to
 * whoever fills or reads the object. The class has no logic and no checks.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
	/// <summary>
	/// The contract name and namespace come from the class name and the CLR namespace, so renaming
	/// either changes what serialized clients must match.
	/// </summary>
	[DataContract]
	public class ProductBasedOrderHistoryDC_Phx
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
		/// DateTime is a value type, so if this element is absent on deserialization or never set,
		/// it holds DateTime.MinValue rather than null; the same holds for every other DateTime
		/// member here.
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
		/// EP_InternalOrderID, Internal_Order_ID and InternalOrderID are three separate members,
		/// and nothing here keeps them equal, so each must be filled on its own.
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
		[DataMember]
		public string EP_OfferPrice { get; set; }
		[DataMember]
		public DateTime ER_TransactionTime { get; set; }
		[DataMember]
		public string ER_UnderlyingCode { get; set; }
		/// <summary>
		/// There are four numbered execution prices and four LimitPrice slots, each a fixed member,
		/// so the contract carries at most four of each.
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
		/// Wire names follow the property names exactly as spelled, so renaming SettlmentDate or
		/// any other member breaks callers serialized against the current contract.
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
	}
}
