/*
 * Carries the details of a submitted order as a WCF data contract in which every member is a
 * string. This covers request and quote identifiers, product terms, prices, quantities, branch and
 * timing, and none of it is typed, parsed or range-checked at this layer. With no explicit Name or
 * Order, each property name is its element name and DataContractSerializer writes members
 * alphabetically. Unset members are null and, with the default EmitDefaultValue, go out as nil
 * elements. Several values appear twice, with and without an ER_ or EP_ prefix, and each copy is a
 * separate property.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

using System.Web;

using System.Web.Configuration;


namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Because every member is a string, this contract has no value-type defaults, unlike the RFQ
    /// contracts: an absent element is always null, never 0, '\0' or DateTime.MinValue.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EQOSubmitOrderDetailsDC
    {
        /// <summary>
        /// Five identifiers follow; each is independent free text, so a caller may fill any subset
        /// and nothing here checks that they agree with one another.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Internal_RFQ_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Internal_Order_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_Quote_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_Order_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashCurrency
        {
            get;
            set;
        }
        /// <summary>
        /// PPCODE and PPID (further down) are separate strings, whereas BENRFQDC and PHXRFQDC have
        /// an int ER_PP_ID and ProductBasedPHXRFQDC a string PP_CODE.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PPCODE
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exchange
        {
            get;
            set;
        }
        /// <summary>
        /// Status members are free text; the contract defines no allowed values, so any comparison
        /// against expected statuses happens in the code that reads them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Status
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Execution_Status
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Direction
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuoteType
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnderlyingType
        {
            get;
            set;
        }
        /// <summary>
        /// A string here, while BENRFQDC and PHXRFQDC hold ER_CashOrderQuantity as float.
        /// Converting needs an agreed culture: '1,000' parses as one thousand where the comma is a
        /// group separator but as 1 where it is the decimal mark.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashOrderQuantity
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_LastPrice
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StrikePercentage
        {
            get;
            set;
        }
        /// <summary>
        /// Dates are kept as text with no enforced format, so sender and receiver must agree on
        /// one; '03/04' is the third of April in a day-first culture and the fourth of March in a
        /// month-first one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TradeDate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlementDate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiryDate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaturityDate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Frequency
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
        public string EP_GuaranteedDurationType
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KOSettlement
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GuaranteedDuration
        {
            get;
            set;
        }
        /// <summary>
        /// Tenor is a string here but an int in BENRFQDC and PHXRFQDC.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tenor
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
        public string KOPercentage
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SolveFor
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI_Level
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KI_ObservationFrequency
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KO_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KO_Level
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OTC_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConversionStrikePercentage
        {
            get;
            set;
        }
        /// <summary>
        /// A string here but a char in BENRFQDC and PHXRFQDC, where the serializer writes it as a
        /// number; mapping between them means converting the character, not copying text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_YN
        {
            get;
            set;
        }
        /// <summary>
        /// The *_At members are timestamps held as text. Sorting them by string comparison matches
        /// time order only for a fixed-width, largest-unit-first format; otherwise they must be
        /// parsed first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Request_By
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Remark
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Ack_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Quote_Response_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Requested_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order_Response_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By
        {
            get;
            set;
        }
        /// <summary>
        /// Three numbered limit prices and three numbered execution prices follow. The suffix is
        /// only part of the name: nothing in the class ties LimitPrice2 to Execution_Price2 or
        /// requires the lower numbers to be set first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LimitPrice1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LimitPrice2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LimitPrice3
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ELN_Order_Type
        {
            get;
            set;
        }
        /// <summary>
        /// Only one numbered notional amount exists, though the price members come in threes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notional_Amount1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Execution_Price1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Execution_Price2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Execution_Price3
        {
            get;
            set;
        }
        /// <summary>
        /// AvgPrice and Filled_Qty are text too, so this contract does not check that an average
        /// lies between the execution prices or that the filled quantity stays within the ordered
        /// amount.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvgPrice
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filled_Qty
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_RFQ_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PPID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_OrderType
        {
            get;
            set;
        }
        /// <summary>
        /// String here, float in BENRFQDC and PHXRFQDC; an empty or non-numeric string has no float
        /// equivalent and must be handled when converting.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_RM_Margin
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
        /// <summary>
        /// EP_Deal_Booking_Branch and ER_Branch are separate members and may hold different values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EP_Deal_Booking_Branch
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
        /// <summary>
        /// The ER_ members from here repeat names already present without the prefix
        /// (CashOrderQuantity, LimitPrice1 to 3, Frequency). The two sets are stored separately, so
        /// updating one copy leaves the other unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_CashOrderQuantity
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_LimitPrice1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_LimitPrice2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_LimitPrice3
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_RMName
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Frequency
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
        /// <summary>
        /// ER_ExerciseType, ER_SecuritySubType and ER_SettlementType have no counterpart in the
        /// three RFQ contracts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_ExerciseType
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SecuritySubType
        {
            get;
            set;
        }
        /// <summary>
        /// Also present, as a string, in all three RFQ contracts.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_Issuer_Date_Offset
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ER_SettlementType
        {
            get;
            set;
        }
    }
}
