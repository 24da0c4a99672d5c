/*
 * Serializable contracts for customer, relationship-manager, counterparty, user, purpose-code,
 * profile, issuer and guarantor records, plus the enums that pick search and filter modes. The
 * types hold no logic; DataContractSerializer writes each [DataMember] property as an element
 * named after it, so renaming a property or enum member changes the format peers expect.
 * CustomerDataExtended builds on CustomerData, and PickerProperties composes a product filter with
 * two filter settings.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.ShareSearchEngine
{
    /// <summary>
    /// With no Order set on its members, the serializer writes them alphabetically, not in
    /// declaration order.
    /// </summary>
    [DataContract]
    public class CustomerData
    {
        [DataMember]
        public long CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        /// <summary>
        /// AH_CIF_No and CIF_NO are separate members with separate element names; setting one does
        /// not set the other.
        /// </summary>
        [DataMember]
        public string AH_CIF_No { get; set; }

        [DataMember]
        public string AH_Type_1 { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string AH_Doc_ID { get; set; }

        [DataMember]
        public string CIF_NO { get; set; }
        
        [DataMember]
        public string Customer_Entity_Id { get; set; }

        [DataMember]
        public string RM_Id
        {
            get;
            set;
        }

        [DataMember]
        public string Rel_Manager_Name
        {
            get;
            set;
        }

        [DataMember]
        public string AH_Customer_Segment { get; set; }

        [DataMember]
        public string Portfolio { get; set; }

        [DataMember]
        public string CSAAccount { get; set; }

        [DataMember]
        public string Doc_Type { get; set; }

        [DataMember]
        public string CustomerType { get; set; }
    }

    /// <summary>
    /// Derived contract: the serializer writes every CustomerData member first, then these;
    /// NumberOfPages and RecordCount are strings, so a reader must parse them before using them as
    /// numbers.
    /// </summary>
    [DataContract]
    public class CustomerDataExtended : CustomerData
    {
        [DataMember]
        public String NumberOfPages { get; set; }

        [DataMember]
        public String RecordCount { get; set; }

        /// <summary>
        /// Separate from the inherited Rel_Manager_Name; both are serialized, so a sender may fill
        /// either or both.
        /// </summary>
        [DataMember]             
        public String RelManager { get; set; }

        [DataMember]
        public String DealerID { get; set; }
        
        [DataMember]
        public String ExternalID { get; set; }

        [DataMember]
        public String MarginManYN { get; set; }

        [DataMember]
        public String CTOCode { get; set; }
        [DataMember]
        public String ShortName { get; set; }
    }

    /// <summary>
    /// CM_ID is not marked required, so a message without it deserializes with CM_ID left at 0.
    /// </summary>
    [DataContract]
    public class CounterParty
    {
        [DataMember]
        public long CM_ID { get; set; }

        [DataMember]
        public string CM_Name { get; set; }

        [DataMember]
        public string Bloomberg_Code { get; set; }
    }

    /// <summary>
    /// Phone_No and EntityID are non-nullable longs and stay 0 when their elements are absent; the
    /// two name fields are independent strings.
    /// </summary>
    [DataContract]
    public class RMOfficerDetails
    {
        [DataMember]
        public String Officer_code { get; set; }

        [DataMember]
        public String Officer_Employee_Id { get; set; }

        [DataMember]
        public String Th_Name { get; set; }

        [DataMember]
        public String Eng_Name { get; set; }

        [DataMember]
        public String Email_Id { get; set; }

        [DataMember]
        public long Phone_No { get; set; }

        [DataMember]
        public String OfficerDisplayName { get; set; }

        [DataMember]
        public String Description_ENG { get; set; }

        [DataMember]
        public long EntityID { get; set; }
    }

    /// <summary>
    /// Login_Entity_Id is a long, whereas Customer_Entity_Id and AH_Entity_Id elsewhere in this
    /// file are strings, so matching entities across these contracts needs a conversion.
    /// </summary>
    [DataContract]
    public class UserInfo
    {
        [DataMember]
        public String UserID { get; set; }

        [DataMember]
        public String Primary_Email_Address { get; set; }

        [DataMember]
        public String Secondary_Email_Address { get; set; }

        [DataMember]
        public String UserGroup { get; set; }

        [DataMember]
        public long Login_Entity_Id { get; set; }
    }

    /// <summary>
    /// Purpose_Code is numeric here, while ProductAcronyms carries a member of the same name as a
    /// string.
    /// </summary>
    [DataContract]
    public class PurposeCode
    {
        [DataMember]
        public long Purpose_Code { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String Misc2 { get; set; }

        [DataMember]
        public String CodeDesc { get; set; }

        [DataMember]
        public String Deal_Dir { get; set; }

    }

    /// <summary>
    /// Either_To_Sign, AH_Activation_Flag and AH_Verified_YN_FLag travel as strings; the contract
    /// does not limit them to particular values.
    /// </summary>
    [DataContract]
    public class CustomerProfileData
    {
        [DataMember]
        public long AH_Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Doc_Type { get; set; }

        [DataMember]
        public string Doc_Id { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string CIF_No { get; set; }

        [DataMember]
        public string Either_To_Sign { get; set; }

        [DataMember]
        public string CIN { get; set; }

        [DataMember]
        public string AH_Entity_Id { get; set; }

        [DataMember]
        public string AH_Activation_Flag { get; set; }

        [DataMember]
        public string AH_Verified_YN_FLag { get; set; }
    }

    [DataContract]
    public class IssuerDetails
    {
        [DataMember]
        public string Issuer_Id { get; set; }

        [DataMember]
        public string Issuer_Name { get; set; }
    }


    /// <summary>
    /// Four fixed joint-holder slots, each a name paired with its own DocTypeId; slots left null
    /// are written as nil elements.
    /// </summary>
    [DataContract]
    public class GetPrivateNotPrivateCustDetails
    {
        [DataMember]
        public long CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string DocType { get; set; }

        [DataMember]
        public string AH_Doc_ID { get; set; }
        
        [DataMember]
        public string JointAccountName1 { get; set; }

        [DataMember]
        public string Joint1_DocTypeId { get; set; }

        [DataMember]
        public string JointAccountName2 { get; set; }

        [DataMember]
        public string Joint2_DocTypeId { get; set; }

        [DataMember]
        public string JointAccountName3 { get; set; }

        [DataMember]
        public string Joint3_DocTypeId { get; set; }

        [DataMember]
        public string JointAccountName4 { get; set; }

        [DataMember]
        public string Joint4_DocTypeId { get; set; }

        [DataMember]
        public string ARMCode { get; set; } 
    }

    [DataContract]
    public class GuarantorDetails
    {
        [DataMember]
        public string Guarantor_Id { get; set; }

        [DataMember]
        public string Guarantor_Name { get; set; }
    }

    /// <summary>
    /// Enum members are serialized by name, so ALL goes on the wire as the text ALL. Unlike the
    /// other contracts in this file, this enum sets an explicit contract namespace, and a peer must
    /// use the same one to match it. As a request property, its default is CUSTOMER, the member at
    /// 0.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/18/APR/2018/PelroRioBookingType")]
    public enum SmartSearchMode
    {
        [EnumMember]
        CUSTOMER,

        [EnumMember]
        RM,

        [EnumMember]
        CSAACCOUNT,

        [EnumMember]
        COUNTERPARTY,

        [EnumMember]
        SEGMENT,

        [EnumMember]
        EXTERNAL_CUSTOMER,

        [EnumMember]
        ALL
    }

    /// <summary>
    /// An unset FilterMode defaults to CustomerName, the member at 0; names such as RM_id and
    /// CSAAccount travel with exactly this casing.
    /// </summary>
    [DataContract]
    public enum CustomerSearchMode
    {
        [EnumMember]
        CustomerName,

        [EnumMember]
        CustomerID,		
        
        [EnumMember]
        TLTID,

        [EnumMember]
        CIFNUMBER,

        [EnumMember]
        ALLOCATIONCODE,

        [EnumMember]
        CUSTOMERTYPE,

        [EnumMember]
        ACCOUNTNUMBER,

        [EnumMember]
        DOCID,
        [EnumMember]
        RM_id,

        [EnumMember]
        CustomerSegment,

        [EnumMember]
        CustomerPortfolio,

        [EnumMember]
        CSAAccount,

        [EnumMember]
        RM_Name
    }

    [DataContract]
    public enum CustomerProfileSearchMode
    {
        [EnumMember]
        CIN,

        [EnumMember]
        Name,

        [EnumMember]
        CIF,

        [EnumMember]
        DOCID
    }

    [DataContract]
    public enum RMSearchMode
    {
        [EnumMember]
        RmId,

        [EnumMember]
        RmName
    }

    [DataContract]
    public enum CounterpartySearchMode
    {
        [EnumMember]
        CounterpartyID,

        [EnumMember]
        CounterpartyCode,

        [EnumMember]
        CounterpartyName,

        [EnumMember]
        FindAllCounterParty
    }

    /// <summary>
    /// DeActivated here is the enum declared at the end of this file, not CustomerDeactived.
    /// </summary>
    [DataContract]
    public class PickerProperties
    {
        [DataMember]
        public String Product_Filter { get; set; }

        [DataMember]
        public Unverified Unverified { get; set; }

        [DataMember]
        public DeActivated DeActivated { get; set; }
    }

    [DataContract]
    public class CounterPartyData
    {
        [DataMember]
        public long PP_ID { get; set; }

        [DataMember]
        public string PP_Name { get; set; }

        [DataMember]
        public string PP_Code { get; set; }
    }


    /// <summary>
    /// Shares Include, Exclude and Only with DeActivated, but at different positions: Include is 0
    /// here and 1 there, so converting between the two must go by name, not by integer value.
    /// </summary>
    [DataContract]
    public enum CustomerDeactived
    {
        [EnumMember]
        Include,

        [EnumMember]
        Exclude,

        [EnumMember]
        Only,

        [EnumMember]
        None

    }

    /// <summary>
    /// Has All where CustomerDeactived has None, and All comes first, so an unset DeActivated value
    /// reads as All.
    /// </summary>
    [DataContract]
    public enum DeActivated
    {
        [EnumMember]
        All,

        [EnumMember]
        Include,

        [EnumMember]
        Exclude,

        [EnumMember]
        Only
    }
}
