/*
 * Holds one request-for-quote record as a WCF data contract of auto-properties with no logic. Its
 * members match BENRFQDC in name and type from ER_PP_ID through ER_Host, plus ER_PDD and
 * ER_Issuer_Date_Offset. It drops ER_ClientClickTiming and ER_QuantoYN and adds
 * ER_NoncallDuration, ER_StepDown, ER_CouponBarrier, ER_CouponType and ER_Fixed_Coupon. The two
 * classes share no base type, so a change to a common member has to be made in each. Element names
 * are the property names, written alphabetically, and unset value-type members take their
 * defaults.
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
    public class PHXRFQDC
    {
        /// <summary>
        /// Shares name and type with BENRFQDC.ER_PP_ID; a missing element reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ER_PP_ID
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_StrikePercentage
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_InterBankPrice
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_InterBankPriceSolve_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_UnderlyingCode_Type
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
        public string ER_TenorType
        {
            get;
            set;
        }
        /// <summary>
        /// An int tenor, as in BENRFQDC. ProductBasedPHXRFQDC carries ER_Tenor, ER_RFQTenor and
        /// TenorValue as strings, so values moved between them need formatting and parsing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ER_Tenor
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SecurityDescription
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_QuoteType
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_BuySell
        {
            get;
            set;
        }
        /// <summary>
        /// A float, so precision ends around seven digits: 987654321 is stored as 987654336.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float ER_CashOrderQuantity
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
        /// Defaults to DateTime.MinValue when not sent, which a reader can mistake for a real time
        /// unless it checks for that value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ER_TransactionTime
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_ProductDefinition
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Text
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Symbol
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
        public string ER_Exchange
        {
            get;
            set;
        }
        /// <summary>
        /// Serialized as a character code, so an unset value goes out as 0 rather than as an empty
        /// or null string.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char ER_Quote_Request_YN
        {
            get;
            set;
        }
        /// <summary>
        /// Exact for whole numbers up to 2^53; beyond that, distinct entity numbers can compare
        /// equal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ER_Entity_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Template_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Upfront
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
        public string ER_SolveFor
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_GuaranteedDurationType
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
        public string ER_KI_ObservationFrequency
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CouponPercentage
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
        public string ER_KO_Level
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
        public string ER_EntityName
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_EmailId
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Branch
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RFQ_RMName
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RFQ_Source
        {
            get;
            set;
        }

        /// <summary>
        /// The EP_ strike, offer price and coupon sit beside the ER_ strike and coupon members.
        /// Nothing links them, so a caller filling one set leaves the other unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_StrikePercentage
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
        public string EP_CouponPercentage
        {
            get;
            set;
        }
        /// <summary>
        /// float here, string in EQOSubmitOrderDetailsDC.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float EP_RM_Margin
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Remark2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Host { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Issuer_Date_Offset { get; set; }
        /// <summary>
        /// A float here but a string in ProductBasedPHXRFQDC. A fractional value such as 1.5 is
        /// numeric here but only text there, so parsing it must follow an agreed culture.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float ER_NoncallDuration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_StepDown { get; set; }
        /// <summary>
        /// Coupon barrier, coupon type, step-down and fixed coupon are strings with no format or
        /// range enforced by the contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string ER_CouponBarrier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string ER_CouponType { get; set; }
        /// <summary>
        /// Its position in the source does not affect the wire: with no Order set, the serializer
        /// sorts members by name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string ER_PDD { get; set; }
        /// <summary>
        /// Like every member here, it is optional on the wire because IsRequired defaults to false;
        /// a sender that omits it leaves it null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string ER_Fixed_Coupon { get; set; }
    }
}
