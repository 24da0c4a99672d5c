/*
 * Holds one quote request and its response as a WCF data contract, with every field typed as
 * string, so prices, levels, tenor and transaction time cross the wire as text and are parsed, if
 * at all, by the code that reads them.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class DRASwap_WOAutocallDC
    {
        [DataMember]
        public string EP_OfferPrice { get; set; } //533

        [DataMember]
        public string ER_QuoteRequestId { get; set; } //1 

        [DataMember]
        public string PP_CODE { get; set; } //36

        [DataMember]
        public string ER_Type { get; set; } //6

        [DataMember]
        public string Template_Code { get; set; } //523

        [DataMember]
        public string ER_Exchange { get; set; } //213

        [DataMember]
        public string ER_UnderlyingCode { get; set; } //428

        [DataMember]
        public string EP_StrikePercentage { get; set; } //478

        [DataMember]
        public string ER_Tenor { get; set; } //242

        [DataMember]
        public string ER_CashCurrency { get; set; } //942

        [DataMember]
        public string ER_CashOrderQuantity { get; set; } //481

        /// <summary>
        /// Unlike the same-named DateTime in ProductBasedDRA_WOAutocallDC and SNOWBALLRFQDC, this
        /// transaction time is a string, so deserialization enforces no date format on it.
        /// </summary>
        [DataMember]
        public string ER_TransactionTime { get; set; } //941

        [DataMember]
        public string ER_SolveFor { get; set; } //950

        [DataMember]
        public string EP_CouponPercentage { get; set; } //536 

        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; } //488

        [DataMember]
        public string EP_ExternalQuoteId { get; set; } //504

        [DataMember]
        public string ER_KI_Type { get; set; } //949

        [DataMember]
        public string ER_KI_Level { get; set; } //942

        [DataMember]
        public string ER_KO_Level { get; set; } //948

        [DataMember]
        public string ER_KO_Type { get; set; } //947

        [DataMember]
        public string ER_KI_ObservationFrequency { get; set; } //946

        [DataMember]
        public string ER_OTC_YN { get; set; } //953

        [DataMember]
        public string ER_GuaranteedDuration { get; set; } // Guarenteed coupon 970 

        [DataMember]
        public string KOSettlement { get; set; } //1287 

        /// <summary>
        /// The leverage, knock-out percentage and upfront members are strings too; an absent
        /// element leaves them null rather than zero, so callers must check them before parsing.
        /// </summary>
        [DataMember]
        public string LeverageRatio { get; set; } //1288
        [DataMember]
        public string KOPercentage { get; set; } //1289
        [DataMember]
        public string Upfront { get; set; } //1291

        [DataMember]
        public string User_RFQ_ID { get; set; } //1316
    }
}
