/*
 * Carries one RFQ's request terms together with quoted results, best-price figures, notional
 * limits and dates, as plain auto-properties that DataContractSerializer writes under their own
 * names in alphabetical order. Most members are strings, including ER_Tenor, ER_CashOrderQuantity
 * and ER_NoncallDuration, which are numeric in PHXRFQDC. The seven DateTime members (MaturityDate,
 * SettlementDate, ER_TransactionTime, QuoteExpiryTime, IssueDate, LastFixingDate,
 * LastSettlementDate) default to DateTime.MinValue when absent. Many values appear under more than
 * one name, and each copy is an independent member that the class never synchronizes.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

using System.Web;

using System.Web.Configuration;


namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Class to contains RFQ data
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductBasedPHXRFQDC
    {
        /// <summary>
        /// ER_RFQTenor, ER_Tenor, TenorType and TenorValue are four independent string members;
        /// nothing here derives one from another.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RFQTenor
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_OfferPrice
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_QuoteRequestId
        {
            get;
            set;
        }
        /// <summary>
        /// The date members are DateTime, so any that are not sent arrive as DateTime.MinValue
        /// rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MaturityDate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SettlementDate
        {
            get;
            set;
        }
        /// <summary>
        /// A string key, while BENRFQDC and PHXRFQDC carry an int ER_PP_ID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PP_CODE
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Type
        {
            get;
            set;
        }
        /// <summary>
        /// Template_Code is a string, as is ER_Template_ID in the RFQ contracts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Code
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Exchange
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_UnderlyingCode
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_StrikePercentage
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Tenor
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CashCurrency
        {
            get;
            set;
        }
        /// <summary>
        /// String here, float in PHXRFQDC; converting back needs parsing under an agreed culture
        /// and loses digits beyond float precision.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CashOrderQuantity
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ER_TransactionTime
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SolveFor
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_CouponPercentage
        {
            get;
            set;
        }
        /// <summary>
        /// Rejection reason and external quote ID are free text, with no link to ER_QuoteRequestId
        /// enforced here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Quote_Request_Rejection_Reason
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_ExternalQuoteId
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_KI_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_KI_Level
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_KO_Level
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_KO_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_KI_ObservationFrequency
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_OTC_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_GuaranteedDuration
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KOSettlement
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LeverageRatio
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KOPercentage
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Upfront
        {
            get;
            set;
        }
        /// <summary>
        /// User_RFQ_ID, TEMP_User_RFQ_ID and TEMP_User_RFQ_ID2 are three separate strings; setting
        /// one does not fill the others.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_RFQ_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TEMP_User_RFQ_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]

        public string TenorType
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]

        public string TenorValue
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]

        public string TEMP_User_RFQ_ID2
        {
            get;
            set;
        }

        /// <summary>
        /// The three Best_Price_Rate_* members are text, so ranking quotes by them requires numeric
        /// parsing first; as strings, '9.5' sorts after '10.2' in an ordinal comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]

        public string Best_Price_Rate_Price
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Best_Price_Rate_Strike
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Best_Price_Rate_Coupon
        {
            get;
            set;
        }

        /// <summary>
        /// Member names are case-sensitive, so ER_host and ER_Host further down are two distinct
        /// data members and XML elements; a sender using the other casing fills the other property.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_host
        {
            get;
            set;
        }

        /// <summary>
        /// StrikePercentage, OfferPrice, Price and CouponPercentage exist alongside
        /// EP_StrikePercentage, EP_OfferPrice and EP_CouponPercentage. Each is its own property, so
        /// code reading one set will not see values written to the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StrikePercentage
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfferPrice
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Price
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CouponPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// A string, unlike the DateTime dates above, so neither parsing nor the MinValue default
        /// applies to it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_At
        {
            get;
            set;
        }
        /// <summary>
        /// BESTYN and EP_BestPrice_YN are separate string flags.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BESTYN
        {
            get;
            set;
        }
        /// <summary>
        /// Free-text ID; nothing here checks it against ER_QuoteRequestId or
        /// ER_QuoteRequestId_BEST.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClubbingRFQId
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Status
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Client_Price
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Client_Yield
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_BestPrice_YN
        {
            get;
            set;
        }    
        /// <summary>
        /// ER_Upfront repeats Upfront above as a separate member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Upfront
        {
            get;
            set;
        }    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Created_By
        {
            get;
            set;
        }    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Host
        {
            get;
            set;
        }    
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_QuoteRequestId_BEST
        {
            get;
            set;
        } 
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_PDD
        {
            get;
            set;
        }
        /// <summary>
        /// DateTime comparisons ignore Kind, so an expiry check must compare against a time of the
        /// same kind as this value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime QuoteExpiryTime
        {
            get;
            set;
        }
        /// <summary>
        /// Notional limits are strings; compared as text, '900' ranks above '1000', so bounds
        /// checks need numeric parsing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_MaxNotional
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_MinNotional
        {
            get;
            set;
        }
        /// <summary>
        /// String here, float in PHXRFQDC.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_NoncallDuration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Issuer_Date_Offset { get; set; }
        /// <summary>
        /// Three more dates, each defaulting to DateTime.MinValue when absent, like MaturityDate
        /// and SettlementDate.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime IssueDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastFixingDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastSettlementDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CouponBarrier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CouponType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Fixed_Coupon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_StepDown { get; set; }
        /// <summary>
        /// SettlWeeks is held as text, so any arithmetic on it starts with a parse.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlWeeks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bloomberg_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Branch { get; set; }

        /// <summary>
        /// ER_Flag and ER_Reason are free-text strings not present in the other three contracts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string ER_Flag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string ER_Reason { get; set; }
    }
}
