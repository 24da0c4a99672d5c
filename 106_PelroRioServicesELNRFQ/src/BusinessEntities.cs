/*
 * Defines the data contracts this service exchanges: quote-email row shapes for several product
 * families, an order-details record, spread, exception and limit-check records, user email
 * mappings, rating details and an RFQ search filter. The types hold no logic and share no state.
 * Each one is a plain set of auto-properties that the data contract serializer fills when reading
 * a message and reads when writing one. Only properties marked DataMember travel on the wire. No
 * Name or Order is set, so each property travels under its own name and in alphabetical order.
 * Renaming a property or a class therefore changes the contract that clients see.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Data.SqlTypes;
using Telerik.Web.UI;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Every field here is a string, dates and prices included, so values arrive already formatted
    /// and no parsing or culture conversion happens in this type. No member sets IsRequired, so any
    /// field missing from an incoming message stays null instead of failing deserialization. Among
    /// the quote-email shapes, only this one carries YieldPA and CreditRating.
    /// </summary>
    [DataContract]
    public class TBLELNMultiQuoteEmailData
    {
        [DataMember]
        public string RFQID { get; set; }

        [DataMember]
        public string EQCRef { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string IssueDate { get; set; }

        [DataMember]
        public string ValuationDate { get; set; }

        [DataMember]
        public string MaturityDate { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string Underlying { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Strike { get; set; }

        [DataMember]
        public string KO { get; set; }

        [DataMember]
        public string Price { get; set; }

        [DataMember]
        public string IBPrice { get; set; }

        [DataMember]
        public string YieldPA { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string QuotePlaceTime { get; set; }

        [DataMember]
        public string CreditRating { get; set; }
    }


    /// <summary>
    /// Underlyings sit in four fixed fields, Underlying1 through Underlying4, not in a collection.
    /// A quote with fewer names leaves the unused slots null or empty. A fifth name has no slot
    /// unless a member is added, which also changes the contract.
    /// </summary>
    [DataContract]
    public class TBLDRAFCNQuoteEmailData
    {
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string EQCRef { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Guaranteed { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string NonCallPeriod { get; set; }
        [DataMember]
        public string IBPrice { get; set; }
        [DataMember]
        public string KOBarrier { get; set; }
        [DataMember]
        public string KOType { get; set; }
        [DataMember]
        public string KIBarrier { get; set; }
        [DataMember]
        public string KIType { get; set; }
        [DataMember]
        public string CouponPA { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Couponfreq { get; set; }
        [DataMember]
        public string Underlying1 { get; set; }
        [DataMember]
        public string Underlying2 { get; set; }
        [DataMember]
        public string Underlying3 { get; set; }
        [DataMember]
        public string Underlying4 { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string QuotePlaceTime { get; set; }
    }

    /// <summary>
    /// This shape has no EQCRef, Currency or Issuer field. It is keyed by RFQID and holds a single
    /// Underlying string, with Upfront, CP and Daycount kept as text like every other field.
    /// </summary>
    [DataContract]
    public class TBLACCDECQuoteEmailData
    {
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string NormalLeveraged { get; set; }
        [DataMember]
        public string Guaranteed { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string KOBarrier { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string SetFreq { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string CP { get; set; }
        [DataMember]
        public string Daycount { get; set; }
        [DataMember]
        public string QuotePlaceTime { get; set; }
    }


    /// <summary>
    /// Settlement currency and settlement type are stored as SettlCcy and SettlType. No DataMember
    /// Name is set, so these exact spellings are the element names on the wire.
    /// </summary>
    [DataContract]
    public class TBLEQOQuoteEmailData
    {
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string IssueDate { get; set; }
        [DataMember]
        public string ValuationDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string OptionType { get; set; }
        [DataMember]
        public string SettlCcy { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string Barrier { get; set; }
        [DataMember]
        public string Premium { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string SettlType { get; set; }
        [DataMember]
        public string QuotePlaceTime { get; set; }
    }

    /// <summary>
    /// Follows the DRAFCN shape but has no KO barrier, KO type, non-call period or coupon frequency
    /// fields. Its four numbered underlying slots work the same way: any slot not used stays null.
    /// </summary>
    [DataContract]
    public class TBLBENQuoteEmailData
    {
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string EQCRef { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Guaranteed { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string IBPrice { get; set; }
        [DataMember]
        public string KIBarrier { get; set; }
        [DataMember]
        public string KIType { get; set; }
        [DataMember]
        public string CouponPA { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Underlying1 { get; set; }
        [DataMember]
        public string Underlying2 { get; set; }
        [DataMember]
        public string Underlying3 { get; set; }
        [DataMember]
        public string Underlying4 { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string QuotePlaceTime { get; set; }
    }

    /// <summary>
    /// Uses PDDRef where the other multi-underlying shapes use EQCRef. It adds Exchange, coupon
    /// barrier and type, guaranteed duration, fixed coupon and step-down fields, and all of them
    /// remain strings.
    /// </summary>
    [DataContract]
    public class TBLPHXQuoteEmailData
    {
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string PDDRef { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Strike { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string NonCallPeriod { get; set; }
        [DataMember]
        public string KOBarrier { get; set; }
        [DataMember]
        public string KOType { get; set; }
        [DataMember]
        public string KIBarrier { get; set; }
        [DataMember]
        public string KIType { get; set; }
        [DataMember]
        public string CouponBarrier { get; set; }
        [DataMember]
        public string CouponType { get; set; }
        [DataMember]
        public string GuaranteedDuration { get; set; }
        [DataMember]
        public string FixedCoupon { get; set; }
        [DataMember]
        public string CouponPA { get; set; }
        [DataMember]
        public string StepDown { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Couponfreq { get; set; }
        [DataMember]
        public string Underlying1 { get; set; }
        [DataMember]
        public string Underlying2 { get; set; }
        [DataMember]
        public string Underlying3 { get; set; }
        [DataMember]
        public string Underlying4 { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string QuotePlaceTime { get; set; }
    }

    /// <summary>
    /// Mixes many string fields with four non-nullable DateTime fields: ER_SettlmentDate,
    /// ER_ExpiryDate, ER_TradeDate and MaturityDate. A DateTime missing from a message deserializes
    /// to DateTime.MinValue, not null. Callers therefore cannot tell an unset date from the minimum
    /// date without a separate check. On output, an unset date is written as 0001-01-01.
    /// </summary>
    [DataContract]
    public class WorkflowOrderDetailsDC
    {
        [DataMember]
        public string BarrierMonitoringMode { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string ER_QuoteRequestId { get; set; }
        [DataMember]
        public string ER_KO_Level { get; set; }
        [DataMember]
        public string ER_KO_Type { get; set; }
        [DataMember]
        public string ER_KI_Level { get; set; }
        [DataMember]
        public string Order_Status { get; set; }
        [DataMember]
        public string ER_KI_Type { get; set; }
        [DataMember]
        public string EP_CouponPercentage { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_TenorType { get; set; }
        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
        /// <summary>
        /// The property name is also its element name on the wire. Changing its spelling would
        /// break clients bound to the current contract.
        /// </summary>
        [DataMember]
        public DateTime ER_SettlmentDate { get; set; }
        [DataMember]
        public DateTime ER_ExpiryDate { get; set; }
        [DataMember]
        public string EP_OfferPrice { get; set; }
        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string SettlWeeks { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string TotalShares { get; set; }
        [DataMember]
        public string EP_OrderType { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string Client_Yield { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string EP_NumberOfDaysAccrual { get; set; }
        [DataMember]
        public string ER_GuaranteedDurationType { get; set; }
        [DataMember]
        public string ER_ExerciseType { get; set; }
        [DataMember]
        public string ER_SecuritySubType { get; set; }
        [DataMember]
        public string ER_Quanto_Currency { get; set; }
        [DataMember]
        public string ER_StrikePercentage { get; set; }
        [DataMember]
        public string ER_SettlementType { get; set; }
        [DataMember]
        public string ER_KOPercentage { get; set; }
        [DataMember]
        public string ER_BarrierPercentage { get; set; }
        [DataMember]
        public string RIC_CODE { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_NoncallDuration { get; set; }
        [DataMember]
        public string EP_OrderComment { get; set; }
        [DataMember]
        public string EP_Client_Price { get; set; }
        [DataMember]
        public string EP_Client_Yield { get; set; }
        [DataMember]
        public string EP_AveragePrice { get; set; }
        [DataMember]
        public string EP_KO { get; set; }
        [DataMember]
        public string ER_RMName { get; set; }
        [DataMember]
        public string ER_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CouponType { get; set; }
        [DataMember]
        public string ER_Fixed_Coupon { get; set; }
        [DataMember]
        public string ER_StepDown { get; set; }
        [DataMember]
        public string EP_BestPrice_YN { get; set; }
        /// <summary>
        /// Like the other DateTime members, ER_TradeDate cannot be null. If a sender omits it, it
        /// reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ER_TradeDate { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public DateTime MaturityDate { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        /// <summary>
        /// Limit prices occupy four fixed numbered slots. As with the numbered underlyings
        /// elsewhere, there is no field for a fifth value.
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
        public string ER_BuySell { get; set; }
        [DataMember]
        public string Ordered_Qty { get; set; }
        [DataMember]
        public string ER_StrikeType { get; set; }
        [DataMember]
        public string EP_RM_Margin { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        [DataMember]
        public string ER_EQO_Quantity_Type { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }			   
    }

    /// <summary>
    /// Carries each spread and notional bound twice: once as a string (Min_Spread_Percentage and
    /// the like) and once as a Double (MinSpreadPct and the like). It also holds ExceptionType and
    /// Remarks next to sExceptionType and sRemarks. Nothing in the type links the pairs, so code
    /// that reads both forms relies on whoever filled the object to set both. An unset Double reads
    /// as 0, which cannot be told apart from a real zero bound.
    /// </summary>
    [DataContract]
    public class SpecialSpreadAndExceptionTypeDC
    {
        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string Min_Spread_Percentage { get; set; }

        [DataMember]
        public string Max_Spread_Percentage { get; set; }

        [DataMember]
        public string Max_Deal_Notional { get; set; }

        [DataMember]
        public string Min_Deal_Notional { get; set; }

        [DataMember]
        public string Min_Spread_Amount { get; set; }

        [DataMember]
        public string Max_Spread_Amount { get; set; }

        /// <summary>
        /// SalesSpread exists only as a Double and has no string twin in this type. Zero here can
        /// mean either "not supplied" or "no spread".
        /// </summary>
        [DataMember]
        public Double SalesSpread { get; set; }

        [DataMember]
        public Double MinSpreadPct { get; set; }

        [DataMember]
        public Double MaxSpreadPct { get; set; }

        [DataMember]
        public Double MaxDealNotional { get; set; }

        [DataMember]
        public Double MinDealNotional { get; set; }

        [DataMember]
        public Double MinSpreadAmt { get; set; }

        [DataMember]
        public Double MaxSpreadAmt { get; set; }

        [DataMember]
        public string sExceptionType { get; set; }

        [DataMember]
        public string sRemarks { get; set; }

        [DataMember]
        public string Route_To_Dealer { get; set; }

    }

    /// <summary>
    /// Notional is a Double, TenorInMonths an int and UserUpfront a float, so these three arrive as
    /// numbers while codes, groups and currencies stay strings. A float keeps about seven
    /// significant digits, so an upfront value with more precision is rounded when assigned. For
    /// example, 0.123456789 is held as roughly 0.1234568.
    /// </summary>
    [DataContract]
    public class QECaptureDC
    {
        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public string sStock { get; set; }

        [DataMember]
        public string sStockCcy { get; set; }

        [DataMember]
        public string sQuantoCcy { get; set; }

        [DataMember]
        public string ExchangeName { get; set; }

        [DataMember]
        public Double Notional { get; set; }

        [DataMember]
        public int TenorInMonths { get; set; }

        [DataMember]
        public string DealerCode { get; set; }

        [DataMember]
        public string DealerGrp { get; set; }

        [DataMember]
        public string BookCode { get; set; }

        [DataMember]
        public string UserGroup { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public float UserUpfront { get; set; }

        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public string CustomerGrp { get; set; }

        [DataMember]
        public string CustomerType { get; set; }
    }

    /// <summary>
    /// Months is a Double, so a fractional month count such as 1.5 passes through unchanged. The
    /// code and I_vntEntity_Id values stay strings.
    /// </summary>
    [DataContract]
    public class GetMaturityBandByNoOfMonthsDC
    {
        [DataMember]
        public string code { get; set; }
        [DataMember]
        public Double Months { get; set; }
        [DataMember]
        public string I_vntEntity_Id { get; set; }
    }

    /// <summary>
    /// Unlike SpecialSpreadAndExceptionTypeDC, every bound here is a Double, and there is no
    /// Max_Spread_Amount. The same names, such as Min_Spread_Percentage, carry a number in this
    /// contract and a string in that one. Values cannot be copied between the two by name without
    /// converting them.
    /// </summary>
    [DataContract]
    public class SpecialSpreadDC
    {
        [DataMember]
        public Double SalesSpread { get; set; }

        [DataMember]
        public Double Min_Spread_Percentage { get; set; }

        [DataMember]
        public Double Max_Spread_Percentage { get; set; }

        [DataMember]
        public Double Max_Deal_Notional { get; set; }

        [DataMember]
        public Double Min_Deal_Notional { get; set; }

        [DataMember]
        public Double Min_Spread_Amount { get; set; }

        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string Remarks { get; set; }
    }

    [DataContract]
    public class NotionalLimitCheckDC
    {
        public string notionalBand { get; set; }
    }

    /// <summary>
    /// Holds BlockLevel and DisplayMessage together with tenor, entity and exchange keys, all as
    /// strings. The class name is the default data contract name, so renaming the class changes
    /// what clients bind to.
    /// </summary>
    [DataContract]
    public class CheckSpreadExcetionTypeDC
    {
        [DataMember]
        public string BlockLevel { get; set; }

        [DataMember]
        public string DisplayMessage { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string ER_Entity_ID { get; set; }

        [DataMember]
        public string ER_Exchange { get; set; }
    }





    /// <summary>
    /// MappedUserIDs is one string, not a collection, so several IDs have to be packed into that
    /// single value by the code that fills it. isChecked and UpdatedAt are also plain text, and
    /// this type imposes no format on them.
    /// </summary>
    [DataContract]
    public class GetUserEmailIDsDC
    {
        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserEmailID { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string UserGroup { get; set; }

        [DataMember]
        public string isChecked { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        [DataMember]
        public string UpdatedAt { get; set; }

        [DataMember]
        public string MappedUserIDs { get; set; }
    }
    /// <summary>
    /// Declares no members, so an instance serializes as an empty element and carries no data.
    /// </summary>
    [DataContract]
    public class ELN_Redirected_Order_DetailsDC
    {

    }

    /// <summary>
    /// Holds three separate rating strings alongside PP_Code and Product_Code. Any rating that is
    /// absent from a message deserializes as null.
    /// </summary>
    [DataContract]
    public class PPDetails_DTO
    {
        [DataMember]
        public string PP_Code { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Moodys_Rating { get; set; }

        [DataMember]
        public string SnP_Rating { get; set; }

        [DataMember]
        public string Fitch_Rating { get; set; }
     
    }
    /// <summary>
    /// The date bounds strFromDate and strToDate arrive as strings, so their format and parsing are
    /// left to the consuming code. FilterMode is also a free string, and this type defines no set
    /// of allowed values for it.
    /// </summary>
    [DataContract]
    public class RequestRFQDetails_DTO
    {
        [DataMember]
        public string strFromDate { get; set; }

        [DataMember]
        public string strToDate { get; set; }

        [DataMember]
        public string strRMName { get; set; }

        [DataMember]
        public string strERType { get; set; }

        [DataMember]
        public string strCreatedBy { get; set; }

        [DataMember]
        public string FilterMode { get; set; }

        [DataMember]
        public string strPName { get; set; }

        [DataMember]
        public string PrdCode { get; set; }

        [DataMember]
        public string scheme_name { get; set; }

    }

}
