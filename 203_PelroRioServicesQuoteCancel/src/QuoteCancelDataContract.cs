/*
 * Defines the WCF data contracts the quote-cancel service returns: price providers, quote rows and
 * per-item cancellation results.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.QuoteCancel
{
    /// <summary>
    /// One price provider, with its code and numeric id, as listed by Get_PriceProvider.
    /// </summary>
    [DataContract]
    public class DC_issuer
    {
        [DataMember]
        public string Price_Provider { get; set; }
        /// <summary>
        /// Typed long here, while GetQuoteCancelData takes the same id back as a string.
        /// </summary>
        [DataMember]
        public long PP_ID { get; set; }
    }

    /// <summary>
    /// Every member is a string, so percentages, levels, coupons and dates travel as text and their
    /// formatting is left to whoever produces and reads them.
    /// </summary>
    [DataContract]
    public class DC_QuoteCancelData
    {
        [DataMember]
        public string ExtQuoteID { get; set; }
        [DataMember]
        public string QuoteID { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string LongNameBBG { get; set; }
        [DataMember]
        public string SCcy { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Quote_Status { get; set; }
        [DataMember]
        public string SolveFor { get; set; }
        [DataMember]
        public string ProductType { get; set; }
        [DataMember]
        public string Upfront { get; set; }
        [DataMember]
        public string StrikePercentage { get; set; }
        [DataMember]
        public string CouponPercentage { get; set; }
        [DataMember]
        public string High_Coupon { get; set; }
        [DataMember]
        public string Low_Coupon { get; set; }
        [DataMember]
        public string KI_Level { get; set; }
        [DataMember]
        public string KO_Level { get; set; }
        [DataMember]
        public string KO_Type { get; set; }
        [DataMember]
        public string KI_Type { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string CouponFreq { get; set; }
        [DataMember]
        public string Quote_Request_At { get; set; }
        [DataMember]
        public string Quote_Request_By { get; set; }
    }

    /// <summary>
    /// One row of the result that UpdateQuoteCancelDetails returns, naming the quote request,
    /// underlying and product it concerns together with its Status.
    /// </summary>
    [DataContract]
    public class DC_RetValQuoteCancel
    {
        [DataMember]
        public string QuoteRequestId { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_Product { get; set; }
        [DataMember]
        public string Status { get; set; }
    }
}
