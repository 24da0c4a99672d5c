/*
 * Describes a product-based quote as a WCF data contract, sharing most of its leading members with
 * DRASwap_WOAutocallDC and adding tenor type and value, best-price fields, quote array data,
 * dates, funding and status flags. Most values are strings, but the dates, the transaction time
 * and the non-call duration are value types. Those always hold a value: when their element is
 * absent on deserialization they stay at DateTime.MinValue or zero rather than null. No logic runs
 * here; callers fill and read the properties directly.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class ProductBasedDRA_WOAutocallDC
    {
        [DataMember]
        public string ER_RFQTenor { get; set; }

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
        public string SettlWeeks { get; set; } //839

        [DataMember]
        public string ER_CashCurrency { get; set; } //942

        [DataMember]
        public string ER_CashOrderQuantity { get; set; } //481

        /// <summary>
        /// This is a DateTime, not a string as in DRASwap_WOAutocallDC, so text that can't be read
        /// as a date makes deserialization of the whole object fail instead of being kept as it is.
        /// </summary>
        [DataMember]
        public DateTime ER_TransactionTime { get; set; } //941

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
        public string ER_Coupon_Frequency { get; set; } //946

        [DataMember]
        public string ER_OTC_YN { get; set; } //953

        [DataMember]
        public string ER_GuaranteedDuration { get; set; } // Guarenteed coupon 970 

        [DataMember]
        public string KOSettlement { get; set; } //1287 

        [DataMember]
        public string LeverageRatio { get; set; } //1288
        [DataMember]
        public string KOPercentage { get; set; } //1289
        [DataMember]
        public string Upfront { get; set; } //1291

        [DataMember]
        public string User_RFQ_ID { get; set; } //1316

        /// <summary>
        /// User_RFQ_ID and the two TEMP members serialize as independent elements, and nothing in
        /// this class links their values.
        /// </summary>
        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; } //1316
        [DataMember]
        public string TenorType { get; set; }
        [DataMember]
        public string TenorValue { get; set; }

        [DataMember]
        public string TEMP_User_RFQ_ID2 { get; set; } //1316

        /// <summary>
        /// The three Best_Price_Rate members are separate strings, and nothing here ties them to
        /// one quote or checks that they are filled together.
        /// </summary>
        [DataMember]
        public string Best_Price_Rate_Price { get; set; } //Best Price Rate Quote Array Info
        [DataMember]
        public string Best_Price_Rate_Strike { get; set; } //Best Price Rate Quote Array Info
        [DataMember]
        public string Best_Price_Rate_Coupon { get; set; } //Best Price Rate Quote Array Info


        //For Quote Array

        [DataMember]
        public string ER_host { get; set; }

        [DataMember]
        public string StrikePercentage { get; set; }

        [DataMember]
        public string OfferPrice { get; set; }

        [DataMember]
        public string Price { get; set; } //Spread OfferPrice

        [DataMember]
        public string CouponPercentage { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string BESTYN { get; set; }

        [DataMember]
        public string ClubbingRFQId { get; set; }

        [DataMember]
        public string Quote_Status { get; set; }


        [DataMember]
        public string EP_Client_Price { get; set; }



        [DataMember]
        public string EP_Client_Yield { get; set; }



        [DataMember]
        public string EP_BestPrice_YN { get; set; }



        [DataMember]
        public string ER_Upfront { get; set; }



        [DataMember]
        public string ER_Created_By { get; set; }

        /// <summary>
        /// Member names are case-sensitive in a data contract, so ER_Host and ER_host above are two
        /// distinct elements on the wire, and a value set on one is not visible through the other.
        /// </summary>
        [DataMember]
        public string ER_Host { get; set; }

        [DataMember]
        public string ER_QuoteRequestId_BEST { get; set; }

        [DataMember]
        public string QuoteExpiryTime { get; set; }

        /// <summary>
        /// This is an int, so an absent value arrives as zero; SNOWBALLRFQDC holds the same-named
        /// field as a float and SwapProductBasedOrderHistoryDC as an int.
        /// </summary>
        [DataMember]
        public int ER_NoncallDuration { get; set; }

        [DataMember]
        public string SettlementDate { get; set; }


        /// <summary>
        /// These DateTime members default to DateTime.MinValue when not sent, while SettlementDate
        /// above is kept as a string.
        /// </summary>
        [DataMember]
        public DateTime IssueDate { get; set; }

        [DataMember]
        public DateTime LastFixingDate { get; set; }


        [DataMember]
        public DateTime LastSettlementDate { get; set; }

        [DataMember]
        public string ER_Branch { get; set; }


        [DataMember]
        public DateTime TradeDate { get; set; }


        [DataMember]
        public DateTime ExpiryDate { get; set; }


        [DataMember]
        public DateTime MaturityDate { get; set; }

        [DataMember]
        public string KOCoupon { get; set; }

        [DataMember]
        public string KICoupon { get; set; }

         [DataMember]
        public string FundingType { get; set; }

        [DataMember]
        public string FundingSpread { get; set; }



         /// <summary>
         /// The YN flags are plain strings, and no type here restricts them to a yes or no value.
         /// </summary>
         [DataMember]
        public string TranchCreatedYN { get; set; }

        [DataMember]
        public string QuotepullbackYN { get; set; }

        [DataMember]
        public string ResponseReceivedYN { get; set; }

        [DataMember]
        public string QuoteRejectYN { get; set; }

        /// <summary>
        /// The attribute applies to the property below despite the blank lines between them.
        /// </summary>
        [DataMember]


        public string EP_Quote_Response_At { get; set; } //Hedge Rate vs Executed Rate

    }
}
