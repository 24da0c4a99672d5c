/*
 * Holds one request-for-quote record as a flat WCF data contract of auto-properties with no logic,
 * so each value is stored and returned exactly as set. Neither the contract nor any member sets a
 * Name, Namespace or Order, so the element names are the property names and DataContractSerializer
 * writes them in alphabetical order; renaming or re-casing a property changes what clients see.
 * Unset strings stay null, while the int, float, double, char and DateTime members fall back to
 * their type defaults.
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
    public class BENRFQDC
    {
        /// <summary>
        /// An int, so a missing element deserializes as 0 and cannot be told apart from a sent
        /// zero. When XML is built by hand, elements must follow the serializer's alphabetical
        /// order, because DataContractSerializer skips members that arrive out of order and leaves
        /// them at their defaults.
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
        /// <summary>
        /// Percentages, prices and levels in this class are strings, so the contract checks no
        /// format or range and applies no culture when reading them; text such as '95' or '95.0' is
        /// kept verbatim.
        /// </summary>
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
        /// Held as int here and in PHXRFQDC, but as a string in ProductBasedPHXRFQDC and
        /// EQOSubmitOrderDetailsDC, so copying it across needs an explicit conversion.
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
        /// A single-precision float keeps only about seven significant digits: an amount of
        /// 123456789 is stored as 123456792, and 0.1 is not held exactly.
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
        /// DateTime is a value type, so an absent element leaves DateTime.MinValue; the serializer
        /// writes the value according to its Kind, so a Local time carries an offset while an
        /// Unspecified one carries none.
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
        /// A char, unlike the string flags elsewhere in this class; DataContractSerializer writes a
        /// char as its numeric code, so 'Y' travels as 89 and an unset value as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char ER_Quote_Request_YN
        {
            get;
            set;
        }
        /// <summary>
        /// A double holds whole numbers exactly only up to 2^53 (9007199254740992); larger IDs can
        /// round to a neighbouring value.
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
        /// The EP_ members repeat ideas already present as ER_ members, such as strike and coupon
        /// percentages; each is a separate property and nothing here keeps the two in step.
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
        /// float here and in PHXRFQDC, string in EQOSubmitOrderDetailsDC; an unset margin reads as
        /// 0.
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
        public string ER_PDD { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_ClientClickTiming { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Issuer_Date_Offset { get; set; }
        /// <summary>
        /// The blank line before the property has no effect: the attribute still marks ER_QuantoYN
        /// as a data member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]

        public string ER_QuantoYN { get; set; }

    }
}
