using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    /// <summary>
    /// Both rounding settings are strings, so their parsing and validation happen outside this
    /// contract.
    /// </summary>
    [DataContract]
    public class DecimalFormats
    {
        /// <summary>
        /// BaseCcyRounding
        /// </summary>
        [DataMember]
        public string BaseCcyRounding { get; set; }

        /// <summary>
        /// AltCcyRounding
        /// </summary>
        [DataMember]
        public string AltCcyRounding { get; set; }
    }

    /// <summary>
    /// CM_ID is a non-nullable long, so an omitted id arrives as 0. CM_Active_YN is free text, so
    /// the contract does not restrict it to two values.
    /// </summary>
    [DataContract]
    public class CounterParty_Details
    {
        /// <summary>
        /// CM_ID
        /// </summary>
        [DataMember]
        public long CM_ID { get; set; }

        /// <summary>
        /// CM_Code
        /// </summary>
        [DataMember]
        public string CM_Code { get; set; }

        /// <summary>
        /// CM_Name
        /// </summary>
        [DataMember]
        public string CM_Name { get; set; }
        /// <summary>
        /// Behaviour
        /// </summary>

        [DataMember]
        public string CM_Behaviour { get; set; }
        /// <summary>
        /// CM_Active_YN
        /// </summary>

        [DataMember]
        public string CM_Active_YN { get; set; }
    }

    /// <summary>
    /// Settlement_Date and Trade_Date are non-nullable DateTime. When a client omits them, they
    /// deserialize to DateTime.MinValue instead of null, so an absent date cannot be told apart
    /// from that value. Price is a string, so numeric checks are left to whoever reads it.
    /// </summary>
    [DataContract]
    public class BondDetails
    {
        /// <summary>
        /// Entity_ID
        /// </summary>
        [DataMember]
        public string Entity_ID { get; set; }

        /// <summary>
        /// Template_ID
        /// </summary>
        [DataMember]
        public string Template_ID { get; set; }

        /// <summary>
        /// Product_ID
        /// </summary>
        [DataMember]
        public string Product_ID { get; set; }

        /// <summary>
        /// Settlement_Date
        /// </summary>
        [DataMember]
        public DateTime Settlement_Date { get; set; }

        /// <summary>
        /// OrderType
        /// </summary>
        [DataMember]
        public string OrderType { get; set; }

        /// <summary>
        /// BS_Direction
        /// </summary>
        [DataMember]
        public string BS_Direction { get; set; }

        /// <summary>
        /// Currency
        /// </summary>
        [DataMember]
        public string Currency { get; set; }

        /// <summary>
        /// Price
        /// </summary>
        [DataMember]
        public string Price { get; set; }

        /// <summary>
        /// Trade_Date
        /// </summary>
        [DataMember]
        public DateTime Trade_Date { get; set; }

        /// <summary>
        /// TSOX_Time_in_Force
        /// </summary>
        [DataMember]
        public string TSOX_Time_in_Force { get; set; }
    }

    /// <summary>
    /// Issuer_Id is a non-nullable long, so a missing id deserializes as 0.
    /// </summary>
    [DataContract]
    public class Issuer_Details
    {
        /// <summary>
        /// Issuer_Id
        /// </summary>
        [DataMember]
        public long Issuer_Id { get; set; }

        /// <summary>
        /// Issuer_Name
        /// </summary>
        [DataMember]
        public string Issuer_Name { get; set; }

        /// <summary>
        /// Issuer_Code
        /// </summary>
        [DataMember]
        public string Issuer_Code { get; set; }
    }

    /// <summary>
    /// Template_Code and Template_Sr_No are longs and the numeric fields are doubles. All of them
    /// default to 0 when omitted, so a zero cannot be told apart from a missing value.
    /// </summary>
    [DataContract]
    public class Product_Details
    {
        /// <summary>
        /// Template_Code
        /// </summary>
        [DataMember]
        public long Template_Code { get; set; }

        /// <summary>
        /// C_Fixing_Frequency
        /// </summary>
        [DataMember]
        public string C_Fixing_Frequency { get; set; }

        /// <summary>
        /// C_Settlement_Frequency
        /// </summary>
        [DataMember]
        public string C_Settlement_Frequency { get; set; }

        /// <summary>
        /// Strike_Price
        /// </summary>
        [DataMember]
        public double Strike_Price { get; set; }

        /// <summary>
        /// C_Note_Barrier_PC
        /// </summary>
        [DataMember]
        public double C_Note_Barrier_PC { get; set; }

        /// <summary>
        /// Target_Coupon
        /// </summary>
        [DataMember]
        public double Target_Coupon { get; set; }

        /// <summary>
        /// denomination_Ccy
        /// </summary>
        [DataMember]
        public string denomination_Ccy { get; set; }

        /// <summary>
        /// Template_Sr_No
        /// </summary>
        [DataMember]
        public long Template_Sr_No { get; set; }

    }

    /// <summary>
    /// Pairs a field name with its display label. Both are strings with no uniqueness enforced, so
    /// duplicates pass through unchanged.
    /// </summary>
    [DataContract]
    public class UDFMetaData_Details
    {
        /// <summary>
        /// Field_Name
        /// </summary>
        [DataMember]
        public string Field_Name { get; set; }

        /// <summary>
        /// Field_Display_Name
        /// </summary>
        [DataMember]
        public string Field_Display_Name { get; set; }
    }

    /// <summary>
    /// Returned after a hedge booking. Both fields are plain strings, so a caller must inspect
    /// their content rather than rely on a status flag.
    /// </summary>
    [DataContract]
    public class HedgeSP_details_Resp
    {
        /// <summary>
        /// O_strError
        /// </summary>
        [DataMember]
        public string O_strError { get; set; }

        /// <summary>
        /// O_strDealNo
        /// </summary>
        [DataMember]
        public string O_strDealNo { get; set; }
    }

    /// <summary>
    /// This request carries the O_strError and O_strDealNo outputs with the same names as
    /// HedgeSP_details_Resp, so one instance can be sent out and read back. Renaming either pair
    /// breaks that match on the wire. TradeDAte is a string, unlike the DateTime dates on
    /// BondDetails, so its format is not enforced here.
    /// </summary>
    [DataContract]
    public class HedgeSP_details
    {
        /// <summary>
        /// I_strXML
        /// </summary>
        [DataMember]
        public string I_strXML { get; set; }

        /// <summary>
        /// I_strNoteMasterID
        /// </summary>
        [DataMember]
        public string I_strNoteMasterID { get; set; }

        /// <summary>
        /// I_strPOID
        /// </summary>
        [DataMember]
        public string I_strPOID { get; set; }

        /// <summary>
        /// I_strFilled
        /// </summary>
        [DataMember]
        public string I_strFilled { get; set; }

        /// <summary>
        /// I_strBankBaseCcy
        /// </summary>
        [DataMember]
        public string I_strBankBaseCcy { get; set; }

        /// <summary>
        /// RO_ID
        /// </summary>
        [DataMember]
        public string RO_ID { get; set; }

        /// <summary>
        /// I_strOrderEntryType
        /// </summary>
        [DataMember]
        public string I_strOrderEntryType { get; set; }

        /// <summary>
        /// O_strError
        /// </summary>
        [DataMember]
        public string O_strError { get; set; }

        /// <summary>
        /// O_strDealNo
        /// </summary>
        [DataMember]
        public string O_strDealNo { get; set; }

        /// <summary>
        /// UserID
        /// </summary>
        [DataMember]
        public string UserID { get; set; }

        /// <summary>
        /// TradeDAte
        /// </summary>
        [DataMember]
        public string TradeDAte { get; set; }
    }

    /// <summary>
    /// I_lngNote_Master_ID is typed string despite its prefix. Changing it to long would change the
    /// wire type and break existing clients.
    /// </summary>
    [DataContract]
    public class UnLockProd_Details_Req
    {
        /// <summary>
        /// I_lngNote_Master_ID
        /// </summary>
        [DataMember]
        public string I_lngNote_Master_ID { get; set; }

        /// <summary>
        /// I_strObjectType
        /// </summary>
        [DataMember]
        public string I_strObjectType { get; set; }

        /// <summary>
        /// I_strUser
        /// </summary>
        [DataMember]
        public string I_strUser { get; set; }
    }

    /// <summary>
    /// This response echoes I_strUser beside O_strLockedBy, so a caller can compare the two.
    /// O_strLockedAt is a string, so its time format is not fixed by this contract.
    /// </summary>
    [DataContract]
    public class UnLockProd_Details_Resp
    {
        /// <summary>
        /// O_strLockedBy
        /// </summary>
        [DataMember]
        public string O_strLockedBy { get; set; }

        /// <summary>
        /// O_strLockedAt
        /// </summary>
        [DataMember]
        public string O_strLockedAt { get; set; }

        /// <summary>
        /// I_strUser
        /// </summary>
        [DataMember]
        public string I_strUser { get; set; }

    }

    /// <summary>
    /// Every filter, date and paging value here travels as a string, including PageNo and
    /// RowsPerPage, so the serializer never checks format or range. Members left unset arrive as
    /// null, not as empty text or zero, and the receiving side must parse and handle each of these
    /// itself.
    /// </summary>
    [DataContract]
    public class DC_Get_Aggregation_Monitor_Param
    {
        /// <summary>
        /// I_strStatusCSV
        /// </summary>
        [DataMember]
        public string I_strStatusCSV { get; set; }

        /// <summary>
        /// I_strSchemeCodesCSV
        /// </summary>
        [DataMember]
        public string I_strSchemeCodesCSV { get; set; }

        /// <summary>
        /// I_strExchangeCSV
        /// </summary>
        [DataMember]
        public string I_strExchangeCSV { get; set; }

        /// <summary>
        /// I_strIssuerCSV
        /// </summary>
        [DataMember]
        public string I_strIssuerCSV { get; set; }
       
        /// <summary>
        /// I_strDatetype
        /// </summary>
        [DataMember]
        public string I_strDatetype { get; set; }

        /// <summary>
        /// I_strFromDate
        /// </summary>
        [DataMember]
        public string I_strFromDate { get; set; }

        /// <summary>
        /// I_strToDate
        /// </summary>
        [DataMember]
        public string I_strToDate { get; set; }

        /// <summary>
        /// I_strIssuerType 
        /// </summary>
        [DataMember]
        public string I_strIssuerType { get; set; }

        

        /// <summary>
        /// I_strCounterPartyCSV 
        /// </summary>
        [DataMember]
        public string I_strCounterPartyCSV { get; set; }

        /// <summary>
        /// I_strActiveStatus 
        /// </summary>
        [DataMember]
        public string I_strActiveStatus { get; set; }

        /// <summary>
        /// I_strTemplateId 
        /// </summary>
        [DataMember]
        public string I_strTemplateId { get; set; }

        /// <summary>
        /// I_strSortedColumn 
        /// </summary>
        [DataMember]
        public string I_strSortedColumn { get; set; }

        /// <summary>
        /// I_strEntityId 
        /// </summary>
        [DataMember]
        public string I_strEntityId { get; set; }

        /// <summary>
        /// I_DisplayAdvancedFilter
        /// </summary>
        [DataMember]
        public string I_DisplayAdvancedFilter { get; set; }

        /// <summary>
        /// I_strProduct
        /// </summary>
        [DataMember]
        public string I_strProduct { get; set; }

        /// <summary>
        /// I_strNote_Master_Id
        /// </summary>
        [DataMember]
        public string I_strNote_Master_Id { get; set; }

        /// <summary>
        /// I_strLogin
        /// </summary>
        [DataMember]
        public string I_strLogin { get; set; }

        /// <summary>
        /// strBlotterMode
        /// </summary>
        [DataMember]
        public string strBlotterMode { get; set; }

        /// <summary>
        /// str_ShowMaturedProducts_YN
        /// </summary>
        [DataMember]
        public string str_ShowMaturedProducts_YN { get; set; }

        /// <summary>
        /// PageNo
        /// </summary>
        [DataMember]
        public string PageNo { get; set; }

        /// <summary>
        /// RowsPerPage
        /// </summary>
        [DataMember]
        public string RowsPerPage { get; set; }

        /// <summary>
        /// FilterCriteria
        /// </summary>
        [DataMember]
        public string FilterCriteria { get; set; }
    }
}
