/*
 * Declares serializable data contracts: plain property bags with no behaviour, whose [DataMember]
 * properties are what a DataContractSerializer or DataContractJsonSerializer reads and writes. No
 * member sets Name or Order, so each property name is its wire name, matched with exact casing.
 * Elements are written in ordinal alphabetical order rather than declaration order. Almost every
 * value travels as a string, including ones whose names suggest dates, rates or quantities, so the
 * code that fills or reads them must do any parsing and validation. Only a byte array, two
 * doubles, a bool and a nested ErrorResponse break that pattern.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// Pairs a type/value pair with three free-form Misc slots and several identifier strings. No
    /// member is IsRequired, so an element missing from an incoming message leaves its property
    /// null instead of failing deserialization.
    /// </summary>
    [DataContract]
    public class CommonFunctionDC
    {
        [DataMember]
        public string Data_Type
        { get; set; }

        [DataMember]
        public string Data_Value
        { get; set; }
        
        [DataMember]
        public string Misc1
        { get; set; }

        [DataMember]
        public string Misc2
        { get; set; }

        [DataMember]
        public string Misc3
        { get; set; }

        [DataMember]
        public string CD_ID
        { get; set; }

        [DataMember]
        public string Entity_Id
        { get; set; }

        /// <summary>
        /// Data_Value and Data_Value_Old are independent strings; nothing in this contract links or
        /// compares them, so keeping them consistent is up to the sender.
        /// </summary>
        [DataMember]
        public string Data_Value_Old
        { get; set; }

        [DataMember]
        public string CommonData_ID
        { get; set; }
    }

    /// <summary>
    /// All eight members are optional strings, so a message may carry any subset of them and the
    /// absent ones stay null.
    /// </summary>
    [DataContract]
    public class DefaultPersonalSettingsInfoDC
    {


        [DataMember]
        public string Setting_Id
        { get; set; }

        [DataMember]
        public string Control_Name
        { get; set; }

        [DataMember]
        public string Login_Id
        { get; set; }

        [DataMember]
        public string Default_Value
        { get; set; }

        [DataMember]
        public string Misc1
        { get; set; }

        [DataMember]
        public string Misc2
        { get; set; }

        [DataMember]
        public string Misc3
        { get; set; }

        [DataMember]
        public string Setting_Type
        { get; set; }
    }
    /// <summary>
    /// The wire names here are lower-case (entity_name, entity_id, member_id); element matching is
    /// case-sensitive, so a sender writing Entity_Id or EntityName would leave these properties
    /// null.
    /// </summary>
    [DataContract]
    public class LoginEntityDC
    {
        [DataMember]
        public string entity_name
        { get; set; }
        [DataMember]
        public string entity_id
        { get; set; }
        [DataMember]
        public string member_id
        { get; set; }
    }
    /// <summary>
    /// Wide record of sixty-six optional string members. Because sorting is ordinal, upper-case
    /// names such as ActiveYN, CreatedAt and Misc1 are written before every lower-case entity_
    /// element.
    /// </summary>
    [DataContract]
    public class Entities_DTO
    {
        [DataMember]
        public string entity_id
        { get; set; }
        [DataMember]
        public string entity_code
        { get; set; }
        [DataMember]
        public string entity_name
        { get; set; }
        [DataMember]
        public string entity_home_ccy
        { get; set; }
        [DataMember]
        public string entity_alias
        { get; set; }
        [DataMember]
        public string map_type
        { get; set; }
        [DataMember]
        public string entity_hq
        { get; set; }
        [DataMember]
        public string entity_head
        { get; set; }
        [DataMember]
        public string entity_group
        { get; set; }
        [DataMember]
        public string entity_phone
        { get; set; }
        [DataMember]
        public string entity_fax
        { get; set; }
        [DataMember]
        public string entity_url
        { get; set; }
        [DataMember]
        public string entity_email
        { get; set; }
        [DataMember]
        public string parent_entity
        { get; set; }
        [DataMember]
        public string entity_address1
        { get; set; }
        [DataMember]
        public string entity_address2
        { get; set; }
        [DataMember]
        public string entity_address3
        { get; set; }
        [DataMember]
        public string entity_city
        { get; set; }
        [DataMember]
        public string entity_country
        { get; set; }
        [DataMember]
        public string entity_type
        { get; set; }
        [DataMember]
        public string entity_language
        { get; set; }
        [DataMember]
        public string entity_weekend_1
        { get; set; }
        [DataMember]
        public string entity_weekend_2
        { get; set; }
        [DataMember]
        public string entity_halfday
        { get; set; }
        [DataMember]
        public string entity_merged
        { get; set; }
        [DataMember]
        public string entity_old_name
        { get; set; }
        [DataMember]
        public string Registration_No
        { get; set; }
        /// <summary>
        /// Registration_On, like Financial_Yearend and the audit fields below, is a string, so its
        /// date format is whatever the sender writes; no date type is imposed here.
        /// </summary>
        [DataMember]
        public string Registration_On
        { get; set; }
        [DataMember]
        public string Registered_Location
        { get; set; }
        /// <summary>
        /// Tax_Rate is text like its neighbours, so no numeric range or format is enforced at this
        /// layer.
        /// </summary>
        [DataMember]
        public string Tax_Rate
        { get; set; }
        [DataMember]
        public string Tax_Statis_1
        { get; set; }
        [DataMember]
        public string Tax_Status_2
        { get; set; }
        [DataMember]
        public string Financial_Yearend
        { get; set; }
        [DataMember]
        public string logo_filepath
        { get; set; }
        [DataMember]
        public string credit_rating_1
        { get; set; }
        [DataMember]
        public string credit_rating_2
        { get; set; }
        [DataMember]
        public string Misc1
        { get; set; }
        [DataMember]
        public string Misc2
        { get; set; }
        [DataMember]
        public string Misc3
        { get; set; }
        [DataMember]
        public string Misc4
        { get; set; }
        [DataMember]
        public string Misc5
        { get; set; }
        [DataMember]
        public string Misc6
        { get; set; }
        [DataMember]
        public string Misc7
        { get; set; }
        [DataMember]
        public string Misc8
        { get; set; }
        [DataMember]
        public string Misc9
        { get; set; }
        [DataMember]
        public string Misc10
        { get; set; }
        [DataMember]
        public string Misc11
        { get; set; }
        [DataMember]
        public string Misc12
        { get; set; }
        [DataMember]
        public string Misc13
        { get; set; }
        [DataMember]
        public string Misc14
        { get; set; }
        [DataMember]
        public string Misc15
        { get; set; }
        [DataMember]
        public string Misc16
        { get; set; }
        [DataMember]
        public string Misc17
        { get; set; }
        [DataMember]
        public string Misc18
        { get; set; }
        [DataMember]
        public string Misc19
        { get; set; }
        [DataMember]
        public string Misc20
        { get; set; }
        [DataMember]
        public string ActiveYN
        { get; set; }
        [DataMember]
        public string VerifyYN
        { get; set; }
        [DataMember]
        public string CreatedBy
        { get; set; }
        [DataMember]
        public string CreatedAt
        { get; set; }
        [DataMember]
        public string VerifiedBy
        { get; set; }
        [DataMember]
        public string VerifiedAt
        { get; set; }
        [DataMember]
        public string DeactivatedBY
        { get; set; }
        [DataMember]
        public string DeactivatedAt
        { get; set; }
        /// <summary>
        /// RateSet_Name and Volset_name differ in casing; each is its own wire name and must be
        /// matched exactly as spelled.
        /// </summary>
        [DataMember]
        public string RateSet_Name
        { get; set; }
        [DataMember]
        public string Volset_name
        { get; set; }
    }
    /// <summary>
    /// A one-member wrapper; an incoming message without Data_Value yields an instance whose only
    /// property is null, not an error.
    /// </summary>
    [DataContract]
    public class GetDeptNameDetails
    {
        [DataMember]
        public string Data_Value
        { get; set; }
    }
    /// <summary>
    /// DeptName and Insert_Delete travel together as two strings; the contract does not restrict
    /// which values Insert_Delete may hold.
    /// </summary>
    [DataContract]
    public class DeptNameDetails
    {
        [DataMember]
        public string DeptName { get; set; }
        [DataMember]
        public string Insert_Delete { get; set; }
    }
    /// <summary>
    /// DGI_Image is a byte array, which the XML data contract serializer writes as one base64 text
    /// element, growing it by about a third: a 300 KB image becomes roughly 400 KB of text.
    /// </summary>
    [DataContract]
    public class KIDDocumnetDetails_DC
    {
        [DataMember]
        public byte[] DGI_Image { get; set; }

        [DataMember]
        public string DOC_TYPE { get; set; }

        [DataMember]
        public string DGT_ID { get; set; }

        [DataMember]
        public string file_name { get; set; }

        [DataMember]
        public string Event_Name { get; set; }

    }

    /// <summary>
    /// Three optional strings that are read independently; nothing here ties FDM_DocumentResponseYN
    /// to FDM_Doc_ResponseStatus.
    /// </summary>
    [DataContract]
    public class CheckKIDRequestStatus_DC
    {
        [DataMember]
        public string FDM_Doc_ResponseStatus { get; set; }

        [DataMember]
        public string FDM_DocumentRequestForwardedAt { get; set; }

        [DataMember]
        public string FDM_DocumentResponseYN { get; set; }
    }

    /// <summary>
    /// Every member is IsRequired, so deserializing a message that omits any of the eight elements
    /// throws a SerializationException instead of leaving a null. An element that is present but
    /// empty still deserializes, as an empty string.
    /// </summary>
    [DataContract]
    public class RestrictOrderCaptureData_DTO
    {
        [DataMember(IsRequired = true)]
        public string CBUM_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string CBUM_Booking_Centre { get; set; }

        [DataMember(IsRequired = true)]
        public string CBUM_Day { get; set; }

        [DataMember(IsRequired = true)]
        public string CBUM_Start_Time { get; set; }

        [DataMember(IsRequired = true)]
        public string CBUM_End_Time { get; set; }

        [DataMember(IsRequired = true)]
        public string CBUM_User_Group { get; set; }

        [DataMember(IsRequired = true)]
        public string CBUM_Active_YN { get; set; }

        /// <summary>
        /// IUFlag is required like the CBUM_ fields but lacks their prefix, so ordinal sorting
        /// places it last on the wire, after every CBUM_ element.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string IUFlag { get; set; }
    }

    /// <summary>
    /// Uses lower-case data_value, a different wire name from the Data_Value in CommonFunctionDC
    /// and GetDeptNameDetails, so these shapes do not read each other's elements.
    /// </summary>
    [DataContract]
    public class DataValue
    {
        [DataMember]
        public string data_value { get; set; }
    }

    /// <summary>
    /// All eleven members are optional strings; an absent one, such as Phone, comes through as null
    /// rather than an empty string.
    /// </summary>
    [DataContract]
    public class RetailOrderC_DC
    {
        [DataMember]
        public string RelID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string RMName { get; set; }

        [DataMember]
        public string PWID { get; set; }

        [DataMember]
        public string Segment { get; set; }

        [DataMember]
        public string TSO { get; set; }

        [DataMember]
        public string Debiting { get; set; }

        [DataMember]
        public string ISA { get; set; }

        [DataMember]
        public string StraussSXA { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string NotAI { get; set; }

    }

    /// <summary>
    /// ValidOrderTypes is a single string, not a collection, so any splitting into parts is left to
    /// the code that reads it.
    /// </summary>
    [DataContract]
    public class AvailableOrderType
    {
        [DataMember]
        public string ValidOrderTypes
        { get; set; }
    }

    /// <summary>
    /// Carries logger identity and path settings as plain data; strLogFilePath is only text here
    /// and nothing checks that the path exists.
    /// </summary>
    [DataContract]
    public class LoggerDC
    {
        [DataMember]
        public string sUserId { get; set; }
        
        [DataMember]
        public string sEntityName { get; set; }

        [DataMember]
        public string strLogFilePath { get; set; }
    }

    [DataContract]
    public class LoginName
    {
        [DataMember]
        public string ER_HOST { get; set; }
    }

    /// <summary>
    /// Despite the class name, it carries no limit value, only the two optional identifier strings
    /// ID and PP_ID.
    /// </summary>
    [DataContract]
    public class PerDayTRadingLimitDC
    {

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string PP_ID { get; set; }
    }

    /// <summary>
    /// ErrorResponse must itself be serializable by the same serializer. A null oErrorResponse is
    /// written as a nil element, not left out.
    /// </summary>
    [DataContract]
    public class ErrorDetailsDC
    {
        [DataMember]
        public ErrorResponse oErrorResponse { get; set; }
        [DataMember]
        public string ErrMsg { get; set; }
    }
    /// <summary>
    /// Both members are value types, so without IsRequired an absent element would silently read as
    /// 0 and false; with it, omission throws during deserialization.
    /// </summary>
    [DataContract]
    public class UserLimit_DC
    {
        [DataMember(IsRequired = true)]
        public double dblMaxLimit { get; set; }

        [DataMember(IsRequired = true)]
        public bool isLimitSet { get; set; }
    }

    /// <summary>
    /// Mixes ER_ and EP_ prefixes in one contract. Because P sorts before R, the three EP_ members
    /// are written ahead of every ER_ member.
    /// </summary>
    [DataContract]
    public class AccDecRFQDC
    {
        [DataMember]
        public string ER_PP_ID { get; set; }
        [DataMember]
        public string ER_Type { get; set; }
        [DataMember]
        public string ER_StrikePercentage { get; set; }
        [DataMember]
        public string ER_UnderlyingCode_Type { get; set; }
        [DataMember]
        public string ER_UnderlyingCode { get; set; }
        [DataMember]
        public string ER_TenorType { get; set; }
        [DataMember]
        public string ER_Tenor { get; set; }
        [DataMember]
        public string ER_SecurityDescription { get; set; }
        [DataMember]
        public string ER_QuoteType { get; set; }
        [DataMember]
        public string ER_BuySell { get; set; }
        [DataMember]
        public string ER_CashOrderQuantity { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ER_UnderlyingCcy1 { get; set; }
        [DataMember]
        public string ER_TransactionTime { get; set; }
        [DataMember]
        public string ER_ProductDefinition { get; set; }
        [DataMember]
        public string ER_Text { get; set; }
        [DataMember]
        public string ER_Symbol { get; set; }
        [DataMember]
        public string ER_Created_By { get; set; }
        [DataMember]
        public string ER_Exchange { get; set; }
        [DataMember]
        public string ER_Quote_Request_YN { get; set; }
        [DataMember]
        public string ER_Entity_ID { get; set; }
        [DataMember]
        public string ER_Template_ID { get; set; }
        [DataMember]
        public string ER_Frequency { get; set; }
        [DataMember]
        public string ER_LeverageRatio { get; set; }
        [DataMember]
        public string ER_Upfront { get; set; }
        [DataMember]
        public string ER_GuaranteedDuration { get; set; }
        [DataMember]
        public string ER_SolveFor { get; set; }
        [DataMember]
        public string ER_KOSettlement { get; set; }
        [DataMember]
        public string ER_GuaranteedDurationType { get; set; }
        [DataMember]
        public string ER_KOPercentage { get; set; }
        [DataMember]
        public string ER_EntityName { get; set; }
        [DataMember]
        public string ER_EmailId { get; set; }
        [DataMember]
        public string ER_Branch { get; set; }
        [DataMember]
        public string ER_RFQ_RMName { get; set; }
        [DataMember]
        public string ER_RFQ_Source { get; set; }
        [DataMember]
        public string EP_StrikePercentage { get; set; }
        [DataMember]
        public string EP_Upfront { get; set; }
        [DataMember]
        public string EP_Remark2 { get; set; }
        [DataMember]
        public string ER_Host { get; set; }
        /// <summary>
        /// Has no IsRequired, so a message that leaves it out yields 0, which a reader cannot tell
        /// apart from a notional actually sent as 0.
        /// </summary>
        [DataMember]
        public double ER_EstimatedNotional { get; set; }

    }

    [DataContract]
    public class ShareDetailsDC
    {

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Ccy { get; set; }

        [DataMember]
        public string ExchangeCode { get; set; }

        [DataMember]
        public string ExchangeName { get; set; }

        [DataMember]
        public string EntityID { get; set; }
    }

    /// <summary>
    /// sExchange, iMarketype and iShareVAl are all strings, whatever their prefixes suggest, so any
    /// numeric reading is left to the caller.
    /// </summary>
    [DataContract]
    public class ShareDC
    {

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string sExchange { get; set; }

        [DataMember]
        public string iMarketype { get; set; }

        [DataMember]
        public string iShareVAl { get; set; }

        [DataMember]
        public string ProductForShare { get; set; }

        [DataMember]
        public string EntityName { get; set; }
    }

    /// <summary>
    /// AlloNotional and EPOF_PostAlloNotional are strings, so any arithmetic between them needs
    /// parsing first; this contract only moves the text.
    /// </summary>
    [DataContract]
    public class AllocatedOrdersDC
    {
        [DataMember]
        public string EPOF_OrderId { get; set; }
        [DataMember]
        public string EPOF_OrderPoolId { get; set; }
        [DataMember]
        public string RM_Name { get; set; }
        [DataMember]
        public string CustID { get; set; }
        [DataMember]
        public string Account_Number { get; set; }
        [DataMember]
        public string AlloNotional { get; set; }
        [DataMember]
        public string EPOF_PostAlloNotional { get; set; }
    }

    /// <summary>
    /// SettlementDays is a string, so a value such as "2" must be parsed before it can be used in
    /// date arithmetic.
    /// </summary>
    [DataContract]
    public class ExchangeDC
    {
        [DataMember]
        public string Exchange_Name { get; set; }
        [DataMember]
        public string CCY { get; set; }
        [DataMember]
        public string SettlementDays { get; set; }
        [DataMember]
        public string Exchange { get; set; }
    }

    /// <summary>
    /// time_difference arrives already computed as text; this class does no calculation and fixes
    /// no unit or format.
    /// </summary>
    [DataContract]
    public class OrderAverageTimeDC
    {
        [DataMember]
        public string time_difference { get; set; }

        [DataMember]
        public string EP_ER_PP_ID { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }
    }

    [DataContract]
    public class OrderperformanceDC
    {
        [DataMember]
        public string order_placed { get; set; }

        [DataMember]
        public string order_filled { get; set; }

        [DataMember]
        public string Division { get; set; }

        [DataMember]
        public string EP_ER_PP_ID { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }

    }

    [DataContract]
    public class BarChartDC
    {
        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string RFQtoQuote { get; set; }
    }

    /// <summary>
    /// OrderToPriceRatio is carried next to OrderPlaced and RFQPriced but is not derived from them
    /// here. With 3 and 12 one might expect 0.25, but whatever string the sender sets passes
    /// through unchanged.
    /// </summary>
    [DataContract]
    public class ColumnChartDC
    {
        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string OrderPlaced { get; set; }

        [DataMember]
        public string RFQPriced { get; set; }

        [DataMember]
        public string OrderToPriceRatio { get; set; }
    }
}
