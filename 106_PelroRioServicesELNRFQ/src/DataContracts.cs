/*
 * Declares the data contracts the service exchanges: plain classes marked [DataContract] whose
 * public auto-properties carry [DataMember], so DataContractSerializer writes and reads each one
 * under its property name. No class has constructors, methods, validation or shared state, so
 * there is no call order to keep: a caller creates an instance, sets whichever properties it has,
 * and hands it to the serializer. Most values travel as strings, so parsing, formatting and range
 * checks are left to whoever fills or reads them. The DateTime, Int32, Int64, float and char
 * members are non-nullable and serialize their default value when left unset.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Holds one snapshot of market statistics for a single Code/RICCode. Because no member sets an
    /// Order, DataContractSerializer emits the members in alphabetical name order, not in
    /// declaration order, so reordering the properties here does not change the wire format.
    /// </summary>
    [DataContract]
    public class TDSSDataDC
    {

        /// <summary>
        /// The *_UpdatedAt members and MinDateCol are strings rather than DateTime, so no date
        /// parsing or format check happens here. Their text reaches the reader exactly as the
        /// producer wrote it.
        /// </summary>
        [DataMember]
        public string Composite_UpdatedAt
        { get; set; }

        [DataMember]
        public string ActualMultiFreqEst_UpdatedAt
        { get; set; }

        [DataMember]
        public string Dividends_UpdatedAt
        { get; set; }


        [DataMember]
        public string Intraday_UpdatedAt
        { get; set; }

        [DataMember]
        public string MinDateCol
        { get; set; }

        [DataMember]
        public string Code
        { get; set; }

        [DataMember]
        public string RICCode
        { get; set; }

        [DataMember]
        public string Description
        { get; set; }

        /// <summary>
        /// Spot is a string while SpotLastUpdateDate is a DateTime. An unset DateTime member of
        /// this class serializes as DateTime.MinValue rather than being omitted, so a reader cannot
        /// tell "not set" apart from that value.
        /// </summary>
        [DataMember]
        public string Spot
        { get; set; }

        [DataMember]
        public DateTime SpotLastUpdateDate
        { get; set; }

        [DataMember]
        public DateTime Last1YearHighDate
        { get; set; }

        [DataMember]
        public string Last1YearHighValue
        { get; set; }

        [DataMember]
        public DateTime Last1YearLowDate
        { get; set; }

        [DataMember]
        public string Last1YearLowValue
        { get; set; }

        [DataMember]
        public string YTDchngperc
        { get; set; }

        [DataMember]
        public string MTDchngperc
        { get; set; }

        [DataMember]
        public string yearchngperc
        { get; set; }

        /// <summary>
        /// The volatility members come in Curr/Hi/Lo triples for each of the 20, 60 and 250
        /// windows. Adding a window means adding all three members and updating every reader that
        /// expects the full set.
        /// </summary>
        [DataMember]
        public string Last20DHistVolaCurr
        { get; set; }

        [DataMember]
        public string Last20DHistVolaHi
        { get; set; }

        [DataMember]
        public string Last20DHistVolaLo
        { get; set; }


        [DataMember]
        public string Last60DHistVolaCurr
        { get; set; }

        [DataMember]
        public string Last60DHistVolaHi
        { get; set; }

        [DataMember]
        public string Last60DHistVolaLo
        { get; set; }

        [DataMember]
        public string Last250DHistVolaCurr
        { get; set; }

        [DataMember]
        public string Last250DHistVolaHi
        { get; set; }

        [DataMember]
        public string Last250DHistVolaLo
        { get; set; }

        [DataMember]
        public string Trailing12MPE
        { get; set; }

        [DataMember]
        public string Trailing12MPB
        { get; set; }

        /// <summary>
        /// Each monetary figure is split into a Ccy string and a Value string. No conversion or
        /// pairing check happens between the two, so a value is only meaningful together with its
        /// matching currency member.
        /// </summary>
        [DataMember]
        public string MarketCapCcy
        { get; set; }

        [DataMember]
        public string MarketCapValue
        { get; set; }

        [DataMember]
        public string CashAndEquivCcy
        { get; set; }

        [DataMember]
        public string CashAndEquivValue
        { get; set; }

        [DataMember]
        public string TotalDebtCcy
        { get; set; }

        [DataMember]
        public string TotalDebtValue
        { get; set; }

        [DataMember]
        public string DividendYield12MonthFreq
        { get; set; }

        [DataMember]
        public string DividendYield12MonthValue
        { get; set; }

        /// <summary>
        /// NextDividendDate and the earnings dates below are non-nullable. A record with no
        /// upcoming date can therefore only carry a sentinel such as DateTime.MinValue, and
        /// consumers must treat that value specially.
        /// </summary>
        [DataMember]
        public DateTime NextDividendDate
        { get; set; }

        [DataMember]
        public string PreviousEarnFreq
        { get; set; }

        [DataMember]
        public DateTime PreviousEarnDate
        { get; set; }

        [DataMember]
        public string PreviousEPS
        { get; set; }

        [DataMember]
        public string NextEarnFreq
        { get; set; }


        [DataMember]
        public DateTime NextEarnDate
        { get; set; }

        /// <summary>
        /// AsOfDate is the only DateTime here not tied to a specific statistic. Like the others, it
        /// defaults to DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime AsOfDate
        { get; set; }


    }

    #region Login for count for PP

    /// <summary>
    /// Carries one product and PP code pair with three independent rating strings. Any rating may
    /// be null, since nothing here requires a value.
    /// </summary>
    [DataContract]
    public class LoginForPPDC
    {
        [DataMember]
        public string Product_Code
        { get; set; }

        [DataMember]
        public string PP_Code
        { get; set; }

        [DataMember]
        public string Moodys_Rating
        { get; set; }

        [DataMember]
        public string SnP_Rating
        { get; set; }

        [DataMember]
        public string Fitch_Rating
        { get; set; }
    }

    #endregion

    #region Linking Provider

    /// <summary>
    /// Every member, including both identifiers, is a string. Matching a link or provider id
    /// against an integer key elsewhere therefore needs an explicit parse.
    /// </summary>
    [DataContract]
    public class LinkProviderDC
    {
        [DataMember]
        public string Link_id
        { get; set; }

        [DataMember]
        public string Link_Provider_Status
        { get; set; }

        [DataMember]
        public string Link_Provider_Name
        { get; set; }

        [DataMember]
        public string Link_Provider_Id
        { get; set; }

    }

    #endregion

    #region Get selection for Entities after login

    /// <summary>
    /// entity_id is Int64, while UDT_EQORFQ_DC.ER_Entity_ID is a string. Moving an id between the
    /// two contracts needs a conversion, and a string that is not a valid 64-bit integer will fail
    /// to parse.
    /// </summary>
    [DataContract]
    public class EntityLoginDC
    {
        [DataMember]
        public string entity_name
        { get; set; }

        [DataMember]
        public Int64 entity_id
        { get; set; }

        [DataMember]
        public string Member_Id
        { get; set; }

    }

    #endregion

    #region Get list of Relationship Manager 

    /// <summary>
    /// All three members are strings with no key marked. If two entries share a LoginID, both are
    /// serialized as they stand, with nothing here to remove or merge them.
    /// </summary>
    [DataContract]
    public class RMListDC
    {
        [DataMember]
        public string LoginID
        { get; set; }

        [DataMember]
        public string Rel_Manager_Name
        { get; set; }

        [DataMember]
        public string Host
        { get; set; }
    }

    #endregion RMListDC

    #region Get list of books based on entity id and region and allow _quote
    /// <summary>
    /// BookId is Int64 and BookName a string. An unset BookId serializes as 0, not as an absent
    /// element.
    /// </summary>
    [DataContract]
    public class AllEntityBooksDC
    {
        [DataMember]
        public string BookName
        { get; set; }

        [DataMember]
        public Int64 BookId
        { get; set; }
    }

    #endregion

    #region Get email and branch based on the book

    /// <summary>
    /// Pairs a BookName with an EmailId. Both members are strings and either may be null.
    /// </summary>
    [DataContract]
    public class EmailIdBranchDC
    {
        [DataMember]
        public string BookName
        { get; set; }

        [DataMember]
        public string EmailId
        { get; set; }
    }

    #endregion

    #region Get Template detail

    /// <summary>
    /// QuantoFlag and the *_YN members are strings, not bool. Nothing here restricts them to
    /// particular values, so readers should compare them the same way the producer writes them.
    /// </summary>
    [DataContract]
    public class TemplateDetailsDC
    {
        [DataMember]
        public string ST_Exchange_Name
        { get; set; }

        [DataMember]
        public string ST_Template_ID
        { get; set; }

        [DataMember]
        public string Scheme_Name
        { get; set; }

        [DataMember]
        public string Scheme_Alias
        { get; set; }

        [DataMember]
        public string Scheme_Code
        { get; set; }

        [DataMember]
        public string Template_Code
        { get; set; }

        [DataMember]
        public string QuantoFlag
        { get; set; }

        [DataMember]
        public string Pricelist_YN
        { get; set; }

        [DataMember]
        public string Template_Asset_Class
        { get; set; }

        [DataMember]
        public string Template_Name
        { get; set; }

        [DataMember]
        public string Price_Yield_Calc_YN
        { get; set; }

    }

    #endregion

    #region Convert Fix message to Class for EQO/RFQ data

    /// <summary>
    /// A wide record mixing ER_ and EP_ prefixed members in one flat contract. Unlike RFQDC,
    /// several of its members are typed value types (Int32, float, char, DateTime), so unset ones
    /// serialize as 0, '\0' or DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class UDT_EQORFQ_DC
    {
        [DataMember]
        public Int32 ER_PP_ID
        { get; set; }

        [DataMember]
        public String ER_Type
        { get; set; }

        [DataMember]
        public DateTime ER_SettlmentDate
        { get; set; }

        [DataMember]
        public DateTime ER_ExpiryDate
        { get; set; }

        [DataMember]
        public DateTime ER_MaturityDate
        { get; set; }

        [DataMember]
        public String ER_StrikePercentage
        { get; set; }

        [DataMember]
        public String ER_BarrierPercentage
        { get; set; }

        [DataMember]
        public String ER_BarrierMonitoringMode
        { get; set; }

        [DataMember]
        public String ER_UnderlyingCode_Type
        { get; set; }

        [DataMember]
        public String ER_UnderlyingCode
        { get; set; }

        [DataMember]
        public String ER_TenorType
        { get; set; }

        /// <summary>
        /// ER_Tenor is Int32 here but a string in RFQDC. Copying between the two contracts needs a
        /// parse in one direction and formatting in the other.
        /// </summary>
        [DataMember]
        public Int32 ER_Tenor
        { get; set; }

        [DataMember]
        public DateTime ER_TradeDate
        { get; set; }

        /// <summary>
        /// ER_QuoteRequestId is Int32, with a maximum of 2,147,483,647, while EP_ER_QuoteRequestId
        /// below and RFQDC.ER_QuoteRequestId are strings. A string id above that limit cannot be
        /// stored in this member.
        /// </summary>
        [DataMember]
        public Int32 ER_QuoteRequestId
        { get; set; }

        [DataMember]
        public String ER_SecurityDescription
        { get; set; }

        [DataMember]
        public String ER_BuySell
        { get; set; }

        /// <summary>
        /// float keeps about seven significant digits. For example, a cash quantity of 123456789 is
        /// stored as 123456792, because floats near that size are spaced 8 apart.
        /// </summary>
        [DataMember]
        public float ER_CashOrderQuantity
        { get; set; }

        [DataMember]
        public String ER_CashCurrency
        { get; set; }

        [DataMember]
        public DateTime ER_TransactionTime
        { get; set; }

        [DataMember]
        public String ER_OfferPrice
        { get; set; }

        [DataMember]
        public string ER_Created_By
        { get; set; }

        [DataMember]
        public string ER_Remark1
        { get; set; }

        [DataMember]
        public string ER_Remark2
        { get; set; }

        [DataMember]
        public string ER_Misc1
        { get; set; }

        [DataMember]
        public string ER_Misc2
        { get; set; }

        [DataMember]
        public string ER_Active_YN
        { get; set; }

        [DataMember]
        public string ER_SubScheme
        { get; set; }

        [DataMember]
        public string ER_Exchange
        { get; set; }

        /// <summary>
        /// char rather than string, so it holds exactly one character. It defaults to '\0' when
        /// never set.
        /// </summary>
        [DataMember]
        public char ER_Quote_Request_YN
        { get; set; }

        [DataMember]
        public string ER_Entity_ID
        { get; set; }

        [DataMember]
        public string ER_Issuer_Date_Offset
        { get; set; }

        [DataMember]
        public string ER_Template_ID
        { get; set; }

        [DataMember]
        public string ER_Nominal_Amount
        { get; set; }

        [DataMember]
        public string ER_Upfront
        { get; set; }

        [DataMember]
        public string ER_SolveFor
        { get; set; }

        [DataMember]
        public string ER_Quanto_Currency
        { get; set; }

        [DataMember]
        public string ER_EntityName
        { get; set; }

        [DataMember]
        public string ER_EmailId
        { get; set; }

        [DataMember]
        public string ER_Branch
        { get; set; }

        [DataMember]
        public string ER_Barrier_Type
        { get; set; }

        [DataMember]
        public string ER_RFQ_RMName
        { get; set; }

        [DataMember]
        public string ER_StrikeType
        { get; set; }

        [DataMember]
        public string ER_SecuritySubType
        { get; set; }

        [DataMember]
        public string ER_ExerciseType
        { get; set; }

        [DataMember]
        public string ER_SettlementType
        { get; set; }

        [DataMember]
        public string ER_UnderlyingCcy
        { get; set; }

        [DataMember]
        public string ER_UnderlyingProduct
        { get; set; }

        [DataMember]
        public string ER_QuoteType
        { get; set; }

        [DataMember]
        public string ER_Frequency
        { get; set; }

        [DataMember]
        public string ER_Premium
        { get; set; }

        /// <summary>
        /// The EP_ members from here onward sit beside the ER_ members in the same object.
        /// EP_ER_QuoteRequestId and EP_ER_PP_ID are strings even though ER_QuoteRequestId and
        /// ER_PP_ID above are Int32.
        /// </summary>
        [DataMember]
        public string EP_ER_QuoteRequestId
        { get; set; }

        [DataMember]
        public string EP_ER_PP_ID
        { get; set; }

        [DataMember]
        public string EP_InternalOrderID
        { get; set; }

        [DataMember]
        public string EP_Type
        { get; set; }

        [DataMember]
        public DateTime EP_MaturityDate
        { get; set; }

        [DataMember]
        public string EP_StrikePercentage
        { get; set; }

        [DataMember]
        public string EP_SecurityDescription
        { get; set; }

        [DataMember]
        public string EP_BuySell
        { get; set; }

        [DataMember]
        public string EP_OfferPrice
        { get; set; }

        [DataMember]
        public string EP_Remark2
        { get; set; }

        /// <summary>
        /// EP_Quote_Request_At is non-nullable, like the other DateTime members in this class. It
        /// serializes as DateTime.MinValue until assigned.
        /// </summary>
        [DataMember]
        public DateTime EP_Quote_Request_At
        { get; set; }

        [DataMember]
        public string EP_Quote_Request_By
        { get; set; }

        [DataMember]
        public string EP_Quote_Response_YN
        { get; set; }

        [DataMember]
        public string ER_ProductDefinition
        { get; set; }

        [DataMember]
        public string ER_Text
        { get; set; }

        [DataMember]
        public string ER_EQO_Quantity_Type
        { get; set; }

        [DataMember]
        public string ER_LongDays
        { get; set; }

        [DataMember]
        public string ER_RFQ_Source
        { get; set; }

        [DataMember]
        public string ER_Host
        { get; set; }

        /// <summary>
        /// ER_EstimatedNotional is a float, so it has the same seven-digit precision limit as
        /// ER_CashOrderQuantity. Large notionals are rounded when assigned.
        /// </summary>
        [DataMember]
        public float ER_EstimatedNotional
        { get; set; }

    }

    #endregion

    #region Get Max Limit(Threshold)
    /// <summary>
    /// MaxLimit is a string. Comparing it with an amount requires parsing it first, and a null or
    /// non-numeric value must be handled by the caller.
    /// </summary>
    [DataContract]
    public class UserLimitDC
    {

        [DataMember]
        public String MaxLimit
        { get; set; }

    }

    #endregion

    /// <summary>
    /// Carries a single currency string per instance. A list of currencies is therefore sent as a
    /// collection of these objects.
    /// </summary>
    [DataContract]
    public class ProdBasedQuantoCcyDC
    {

        [DataMember]
        public String CCY
        { get; set; }

    }


    /// <summary>
    /// A flatter request/quote view in which most values are strings, even those typed as numbers
    /// in UDT_EQORFQ_DC. The DateTime members are again non-nullable.
    /// </summary>
    [DataContract]
    public class RFQDC
    {

        [DataMember]
        public string ER_Nominal_Amount { get; set; }


        [DataMember]
        public string EP_OfferPrice { get; set; }


        [DataMember]
        public string ER_QuoteRequestId { get; set; }


        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string ER_Type { get; set; }

        /// <summary>
        /// TradeDate, SettlmentDate, ExpiryDate and MaturityDate default to DateTime.MinValue if
        /// unset. No ordering between them is checked here.
        /// </summary>
        [DataMember]
        public DateTime TradeDate { get; set; }

        [DataMember]
        public DateTime SettlmentDate { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public DateTime MaturityDate { get; set; }

        [DataMember]
        public string SettlWeeks { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string ER_Exchange { get; set; }

        [DataMember]
        public string ER_UnderlyingCode { get; set; }

        [DataMember]
        public string EP_StrikePercentage { get; set; }

        [DataMember]
        public string ER_BarrierPercentage { get; set; }

        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }

        /// <summary>
        /// ER_CashOrderQuantity is a string here but a float in UDT_EQORFQ_DC. A value copied from
        /// there already carries any float rounding.
        /// </summary>
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        [DataMember]
        public string ER_Issuer_Date_Offset { get; set; }

        /// <summary>
        /// ER_RFQTenor and ER_Tenor are separate string members. Setting one leaves the other
        /// unchanged.
        /// </summary>
        [DataMember]
        public string ER_RFQTenor { get; set; }

        [DataMember]
        public string ER_Tenor { get; set; }

        [DataMember]
        public string ER_CashCurrency { get; set; }

        [DataMember]
        public string ER_Frequency { get; set; }

        [DataMember]
        public DateTime ER_TransactionTime { get; set; }

        /// <summary>
        /// ER_SolveFor is a free string with no restriction to particular values.
        /// </summary>
        [DataMember]
        public string  ER_SolveFor { get; set; }

        [DataMember]
        public string EP_Quote_Request_Rejection_Reason { get; set; }


        [DataMember]
        public string EP_ExternalQuoteId { get; set; }

        [DataMember]
        public string ClubbingRFQId { get; set; }

        [DataMember]
        public string ER_Upfront { get; set; }

        [DataMember]
        public string Quote_Status { get; set; }

        [DataMember]
        public string EP_Client_Price { get; set; }

        [DataMember]
        public string EP_Client_Yield { get; set; }

        [DataMember]
        public string ER_Created_By { get; set; }

        [DataMember]
        public string ER_OTC_YN { get; set; }

        [DataMember]
        public string er_note_id { get; set; }

        [DataMember]
        public string  ER_Client_Link_Id { get; set; }

        /// <summary>
        /// EP_Quote_Order_Email_Bitmap and bitmap are strings. Any bit interpretation is left to
        /// the code that reads them.
        /// </summary>
        [DataMember]
        public string  EP_Quote_Order_Email_Bitmap { get; set; }

        [DataMember]
        public string EP_Parent_Link_Id { get; set; }

        [DataMember]
        public string NM_ID { get; set; }

        [DataMember]
        public string CurrentPoolAmt { get; set; }

        [DataMember]
        public string bitmap { get; set; }

        [DataMember]
        public string User_RFQ_ID { get; set; }

        [DataMember]
        public string EP_BestPrice_YN { get; set; }

        /// <summary>
        /// TEMP_User_RFQ_ID and TEMP_User_RFQ_ID2 are independent of User_RFQ_ID, and nothing here
        /// keeps the three in step.
        /// </summary>
        [DataMember]
        public string TEMP_User_RFQ_ID { get; set; }

        [DataMember]
        public string TEMP_User_RFQ_ID2 { get; set; }

        [DataMember]
        public string TenorType { get; set; }

        [DataMember]
        public string TenorValue { get; set; }

        [DataMember]
        public string StrikePercentage { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        /// <summary>
        /// ER_host and ER_Host further down are two distinct properties. Data contract member names
        /// are case-sensitive, so each is serialized as its own element, and setting one leaves the
        /// other null.
        /// </summary>
        [DataMember]
        public string ER_host { get; set; }

        [DataMember]
        public string Best_Price_Rate_Price { get; set; }

        [DataMember]
        public string Best_Price_Rate_Strike { get; set; }

        /// <summary>
        /// BESTYN and EP_BestPrice_YN are separate string flags. Nothing here links their values.
        /// </summary>
        [DataMember]
        public string BESTYN { get; set; }

        [DataMember]
        public string ER_Host { get; set; }

        [DataMember]
        public string ER_QuoteRequestId_BEST { get; set; }

        [DataMember]
        public string ER_PDD { get; set; }

        /// <summary>
        /// QuoteExpiryTime is non-nullable. A quote without an expiry still serializes
        /// DateTime.MinValue for it.
        /// </summary>
        [DataMember]
        public DateTime QuoteExpiryTime { get; set; }

        [DataMember]
        public string ER_Branch { get; set; }

        /// <summary>
        /// EP_MaxNotional and EP_MinNotional are strings. Checking an amount against them, or
        /// checking min against max, requires parsing both.
        /// </summary>
        [DataMember]
        public string EP_MaxNotional { get; set; }

        [DataMember]
        public string EP_RFQLevelYield { get; set; }

        [DataMember]
        public string EP_MinNotional { get; set; }

        [DataMember]
        public string Bloomberg_Code { get; set; }

        [DataMember]
        public string ER_Flag { get; set; }

        /// <summary>
        /// ER_Flag and ER_Reason are plain strings. Because the serializer orders members
        /// alphabetically, their position at the end of the class does not place them last on the
        /// wire.
        /// </summary>
        [DataMember]
        public string ER_Reason { get; set; }


    }
}
