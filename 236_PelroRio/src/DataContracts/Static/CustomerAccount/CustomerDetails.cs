/*
 * Declares the serializable shapes exchanged for customer accounts: property bags marked with
 * DataContract and DataMember, with no methods or logic of their own. CustomerData is the one
 * composite type, holding an account holder, a document id, a manager record, an account mapping
 * and a CustomerDetails together so they travel as one message. Each other class stands alone as a
 * single row, request or result. No contract sets Name or Namespace, so wire names come from the
 * class names, the property names and this CLR namespace, and renaming any of them changes the
 * contract that peers must match.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    /// <summary>
    /// Carries one true/false value for each named customer field; every member is a bool except
    /// CaptFacConfig, which is the only string. No DataMember here sets Order, so the serializer
    /// writes these members in alphabetical order by name, not in declaration order, and moving a
    /// property within the class changes nothing on the wire. None sets IsRequired, so any member
    /// missing from an incoming message keeps its default of false.
    /// </summary>
    [DataContract]
    public class CustomerDetails 
    {
        [DataMember]
        public bool Customer_Residency_YN { set; get; }
        [DataMember]
        public bool Customer_Tax_Status { set; get; }
        [DataMember]
        public bool Verification_Status { set; get; }
        [DataMember]
        public bool JAH_Name6 { set; get; }
        [DataMember]
        public bool JAH_ID_Type6 { set; get; }
        [DataMember]
        public bool JAH_ID_No6 { set; get; }
        [DataMember]
        public bool JAH_Name7 { set; get; }
        [DataMember]
        public bool JAH_ID_Type7 { set; get; }
        [DataMember]
        public bool JAH_ID_No7 { set; get; }
        [DataMember]
        public bool CDM_External_Id_1 { set; get; }
        [DataMember]
        public bool CDM_External_Id_2 { set; get; }
        [DataMember]
        public bool CDM_External_Id_3 { set; get; }
        [DataMember]
        public bool CDM_External_Id_4 { set; get; }
        [DataMember]
        public bool CDM_External_Id_5 { set; get; }
        [DataMember]
        public bool ReturnedMail_YN { set; get; }
        [DataMember]
        public bool SC_Code { set; get; }
        [DataMember]
        public bool CDM_Customer_Entity_Id { set; get; }
        [DataMember]
        public bool CDM_Input_Source { set; get; }
        [DataMember]
        public bool CDM_MiscDate1 { set; get; }
        [DataMember]
        public bool CDM_MiscDate2 { set; get; }
        [DataMember]
        public bool CDM_MiscDate3 { set; get; }
        [DataMember]
        public bool CDM_MiscDate4 { set; get; }
        [DataMember]
        public bool CDM_MiscDate5 { set; get; }
        [DataMember]
        public bool CDM_MiscLong1 { set; get; }
        [DataMember]
        public bool CDM_MiscLong2 { set; get; }
        [DataMember]
        public bool CDM_MiscLong3 { set; get; }
        [DataMember]
        public bool CDM_MiscLong4 { set; get; }
        [DataMember]
        public bool CDM_MiscLong5 { set; get; }
        [DataMember]
        public bool CDM_MiscShort1 { set; get; }
        [DataMember]
        public bool CDM_MiscShort2 { set; get; }
        [DataMember]
        public bool CDM_MiscShort3 { set; get; }
        [DataMember]
        public bool CDM_MiscShort4 { set; get; }
        [DataMember]
        public bool CDM_MiscShort5 { set; get; }
        [DataMember]
        public bool CDM_Update_Source { set; get; }
        [DataMember]
        public bool CDM_Parent_Bank_AC { set; get; }
        [DataMember]
        public bool CDM_Bank_Group_AC { set; get; }
        [DataMember]
        public bool CDM_Internal_External_Type { set; get; }
        [DataMember]
        public bool CDM_Counterparty_Code { set; get; }
        [DataMember]
        public bool CDM_Parent_Bank_Name { set; get; }
        [DataMember]
        public bool CDM_Bank_Group_Name { set; get; }
        [DataMember]
        public bool CDM_Parent_Bank_Id { set; get; }
        [DataMember]
        public bool CDM_Bank_Group_Id { set; get; }
        [DataMember]
        public bool CDM_AIO_Account_No { set; get; }
        [DataMember]
        public bool CDM_Swift_Msg_YN { set; get; }
        [DataMember]
        public bool CDM_Professional_Investor_YN { set; get; }
        [DataMember]
        public bool CDM_HKMA_Cust_Type_Code { set; get; }
        [DataMember]
        public bool Customer_Party_GL_Code { set; get; }
        [DataMember]
        public bool Limit_Status_Indicator { set; get; }
        [DataMember]
        public bool CDM_Without_Personal_Guarantor_YN { set; get; }
        [DataMember]
        public bool CDM_Loan_Purpose { set; get; }
        [DataMember]
        public bool CDM_Base_Rate_Interest_Spread { set; get; }
        [DataMember]
        public bool CDM_Loan_scheme { set; get; }
        [DataMember]
        public bool CDM_Account_Approver { set; get; }
        [DataMember]
        public bool CDM_Verified_For_FirstTime { set; get; }
        [DataMember]
        public bool CDM_SD_Validity_Period { set; get; }
        [DataMember]
        public bool CDM_Suitability_Date_Flag { set; get; }
        [DataMember]
        public bool CDM_CertifiedCCP_YN { set; get; }
        [DataMember]
        public bool CDM_TR_Entity_ID { set; get; }
        [DataMember]
        public bool CDM_Relationship_No_1 { set; get; }
        [DataMember]
        public bool CDM_Relationship_No_2 { set; get; }
        [DataMember]
        public bool CDM_Relationship_No_3 { set; get; }
        [DataMember]
        public bool CDM_Relationship_No_4 { set; get; }
        [DataMember]
        public bool CDM_Relationship_No_5 { set; get; }
        [DataMember]
        public bool CDM_Salutation { set; get; }
        [DataMember]
        public bool CDM_NameThai_Salutation { set; get; }
        [DataMember]
        public bool CDM_External_Id_6 { set; get; }
        [DataMember]
        public bool CDM_External_Id_7 { set; get; }
        [DataMember]
        public bool CDM_External_Id_8 { set; get; }
        [DataMember]
        public bool CDM_GoodGuy_Flag { set; get; }
        [DataMember]
        public bool Chinese_Name { set; get; }
        [DataMember]
        public bool CDM_Doc_Delivery { set; get; }
        [DataMember]
        public bool Doc_Delivery_YN { set; get; }
        [DataMember]
        public bool CDM_PIPRPT_Flag { set; get; }
        [DataMember]
        public bool CDM_IPIRPT_Flag { set; get; }
        [DataMember]
        public bool Created_At { set; get; }
        [DataMember]
        public bool Created_By { set; get; }
        [DataMember]
        public bool Updated_At { set; get; }
        [DataMember]
        public bool Updated_By { set; get; }
        [DataMember]
        public bool Deactivated_At { set; get; }
        [DataMember]
        public bool Deactivated_By { set; get; }
        [DataMember]
        public bool Verified_At { set; get; }
        [DataMember]
        public bool Verified_By { set; get; }
        [DataMember]
        public bool Reason { set; get; }
        [DataMember]
        public bool Verified_YN { set; get; }
        [DataMember]
        public bool Intermediary_Bank_Name { set; get; }
        [DataMember]
        public bool Intermediary_Bank_Code { set; get; }
        [DataMember]
        public bool Intermediary_Bank_Cpty_AC_No { set; get; }
        [DataMember]
        public bool CHIP_Code { set; get; }
        [DataMember]
        public bool SORT_Code { set; get; }
        [DataMember]
        public bool Intermediary_CHIP_Code { set; get; }
        [DataMember]
        public bool Intermediary_SORT_Code { set; get; }
        [DataMember]
        public bool Branch_Code { set; get; }
        [DataMember]
        public bool AccountName { set; get; }
        [DataMember]
        public bool CDM_TLT_Id { set; get; }
        [DataMember]
        public bool CDM_Service_Code { set; get; }
        [DataMember]
        public bool CDM_CDS_Account_No { set; get; }
        [DataMember]
        public bool CDM_GIA_Account_No { set; get; }

        [DataMember]
        public bool CDM_Client_Code { set; get; }
        [DataMember]
        public bool CDM_SG_Code { set; get; }
        [DataMember]
        public bool CDM_Suspension_Remark { set; get; }
        [DataMember]
        public bool Rejected_At { set; get; }
        [DataMember]
        public bool Rejected_By { set; get; }
        [DataMember]
        public bool Rejected_Reason { set; get; }
        [DataMember]
        public bool Facility_Description { set; get; }
        [DataMember]
        public bool Facility_Type { set; get; }
        [DataMember]
        public bool Facility_link_No { set; get; }
        [DataMember]
        public bool CDM_CDT_YN { set; get; }
        [DataMember]
        public bool CDM_PEP_YN { set; get; }
        [DataMember]
        public bool CDM_FATCA { set; get; }
        [DataMember]
        public bool CDM_Vulnerable { set; get; }
        [DataMember]
        public bool CDM_Agreement_Tenure { set; get; }
        [DataMember]
        public bool CDM_Agreement_End_Date { set; get; }
        /// <summary>
        /// The only non-bool member. A missing value deserializes to null rather than false, so
        /// code reading it must handle null before use.
        /// </summary>
        [DataMember]
        public string CaptFacConfig { set; get; }
        [DataMember]
        public bool BIC_Code { set; get; }
        [DataMember]
        public bool Code_95Q { set; get; }
        [DataMember]
        public bool Code_95R { set; get; }
        [DataMember]
        public bool Code_95S { set; get; }
        [DataMember]
        public bool Code_95C { set; get; }
        [DataMember]
        public bool Broker_Code { set; get; }
        [DataMember]
        public bool Broker_Group { set; get; }
        [DataMember]
        public bool Broker_Settlement_Bank_Name { set; get; }
        [DataMember]
        public bool Broker_Settlement_Name { set; get; }
        [DataMember]
        public bool Broker_Settlement_Bank_Account { set; get; }
        [DataMember]
        public bool ActivationFlag { set; get; }
        [DataMember]
        public bool SI_Direction_Type { set; get; }
    }

    /// <summary>
    /// Pairs a document type with its id. Doc_Type has Order = 1 while Doc_Id has none, and members
    /// without an Order are written before ordered ones, so on the wire Doc_Id comes first and
    /// Doc_Type second, the reverse of the declaration.
    /// </summary>
    [DataContract]
    public class CustomerDocIdDetails
    {
        [DataMember(Order = 1)]
        public string Doc_Type { set; get; }
        [DataMember]
        public string Doc_Id { set; get; }
    }

    /// <summary>
    /// Describes one account holder. CAH_AH_Name, CAH_CIN and CAH_CIF carry no Order, so they are
    /// written first, alphabetically: CAH_AH_Name, CAH_CIF, CAH_CIN. The ordered members follow by
    /// ascending Order: CAH_Type (3), CAH_Salutation (4), CAH_EmailId (6), and so on up to
    /// Verification_Status (13). No member carries Order 5, so CAH_CIF, though declared between
    /// Orders 4 and 6, is not placed there on the wire.
    /// </summary>
    [DataContract]
    public class CustomerAccountHolderData
    {
        [DataMember]
        public string CAH_AH_Name { set; get; }              
        [DataMember]
        public string CAH_CIN { set; get; }
        [DataMember(Order = 3)]
        public string CAH_Type { set; get; }
        [DataMember(Order = 4)]
        public string CAH_Salutation { set; get; }
        [DataMember]
        public string CAH_CIF { set; get; }
        [DataMember(Order = 6)]
        public string CAH_EmailId { set; get; }
        [DataMember(Order = 7)]
        public string CAH_Relationship_No { set; get; }
        /// <summary>
        /// CAH_Customer_Id and CAH_Account_Holder_Id are non-nullable longs, so a message that
        /// omits them yields 0, which cannot be told apart from an explicit 0.
        /// </summary>
        [DataMember(Order = 8)]
        public long CAH_Customer_Id { set; get; }
        [DataMember(Order = 9)]
        public long CAH_Account_Holder_Id { set; get; }
        [DataMember(Order = 10)]
        public string CAH_Misc1 { set; get; }
        [DataMember(Order = 11)]
        public string CAH_Misc2 { set; get; }
        /// <summary>
        /// Nullable, unlike the two ids above: an absent sequence deserializes to null, keeping
        /// "not sent" distinct from 0.
        /// </summary>
        [DataMember(Order = 12)]
        public Nullable<int> CAH_Sequence_Id { set; get; }
        /// <summary>
        /// A string here, while CustomerDetails declares a member of the same name as bool; the two
        /// classes share the name but not the type.
        /// </summary>
        [DataMember(Order = 13)]
        public string Verification_Status { set; get; }
    }

    /// <summary>
    /// Links a customer to an account by type and number. All three values, CustomerId included,
    /// are strings, so no numeric parsing or range check is applied.
    /// </summary>
    [DataContract]
    public class Customer_Account_Mapping
    {
        [DataMember]
        public string CustomerId { get; set; }
        [DataMember]
        public string AccountType { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
    }

    /// <summary>
    /// Composite message grouping the per-customer parts. Each part is a separate reference that
    /// can be null on its own, since nothing here creates the parts and none is marked required.
    /// </summary>
    [DataContract]
    public class CustomerData
    {
        [DataMember]
        public CustomerAccountHolderData CustomerAccountHolder { set; get; }
        [DataMember]
        public CustomerDocIdDetails CustomerDocDetails { set; get; }
        /// <summary>
        /// The element on the wire is named after the property, CustManagerData, not after its
        /// type.
        /// </summary>
        [DataMember]
        public CustomerManagerData CustManagerData { set; get; }
        /// <summary>
        /// The property shares its name with its type, Customer_Account_Mapping, which C# allows;
        /// the serialized element takes the property name.
        /// </summary>
        [DataMember]
        public Customer_Account_Mapping Customer_Account_Mapping { set; get; }

        [DataMember]
        public CustomerDetails CustomerDetail { set; get; }
    }

    /// <summary>
    /// One member entry for an entity: a long key plus two strings. Entity_Membermap_Id becomes 0
    /// when absent.
    /// </summary>
    [DataContract]
    public class CustomerTypes
    {
        [DataMember]
        public long Entity_Membermap_Id { get; set; }
        [DataMember]
        public string Member_Id { set; get; }
        [DataMember]
        public string Misc1 { set; get; }
    }
    /// <summary>
    /// Book lookup row: BookId is a long, while name and code are strings, and nothing in the class
    /// ties the code to the name.
    /// </summary>
    [DataContract]
    public class ReadBookName
    {
        [DataMember]
        public long BookId { get; set; }
        [DataMember]
        public string BookName { set; get; }
        [DataMember]
        public string BookCode { set; get; }
    }
    /// <summary>
    /// Classification strings for an account holder. The four officer names are separate members
    /// rather than a collection, so code that needs every officer has to read each one.
    /// </summary>
    [DataContract]
    public class AhClassificationFields
    {
        [DataMember]
        public string AH_Risk_Profile_Level { set; get; }
        [DataMember]
        public string AH_Risk_Reason { set; get; }
        [DataMember]
        public string AH_Allocation_Code { set; get; }
        [DataMember]
        public string AH_Officer_Name { set; get; }
        [DataMember]
        public string AH_Officer_Name1 { set; get; }
        [DataMember]
        public string AH_Officer_Name2 { set; get; }
        [DataMember]
        public string AH_Officer_Name3 { set; get; }
        [DataMember]
        public string AH_Industry_code { set; get; }

    }

    /// <summary>
    /// One limit row. Limit_Amt, Limit_Usage and Limit_Available are independent doubles: the class
    /// does not compute Limit_Available from the other two, so whatever the sender puts there is
    /// what the reader gets. For example, Amt 1000 and Usage 250 may arrive with any Available, not
    /// necessarily 750.
    /// </summary>
    [DataContract]
    public class CustomerLimit
    {
        [DataMember]
        public long Limit_Id { set; get; }
        [DataMember]
        public string Limit_Desc { set; get; }
        [DataMember]
        public string Denomination { set; get; }
        /// <summary>
        /// Stored as a binary double, so decimal amounts such as 0.1 are approximated and sums can
        /// show small rounding differences.
        /// </summary>
        [DataMember]
        public Double Limit_Amt { get; set; }
        [DataMember]
        public Double Limit_Usage { get; set; }
        [DataMember]
        public Double Limit_Available { get; set; }
    }
    /// <summary>
    /// Contact strings for a profile. Phone numbers are held as strings, so leading zeros and
    /// symbols pass through unchanged.
    /// </summary>
    [DataContract]
    public class Profile_Contact_Fields
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string SurName { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string HomePH { get; set; }
        [DataMember]
        public string MobilePH { get; set; }
        [DataMember]
        public string OfficePH { get; set; }
    }

    /// <summary>
    /// Wraps a single Host string.
    /// </summary>
    [DataContract]
    public class GetUserName
    {
        [DataMember]
        public string Host {get; set; }
    }
    /// <summary>
    /// Additional account holder details. AH_Registration_Date is a nullable DateTime, so a missing
    /// date stays null instead of becoming DateTime.MinValue; every other member is a string.
    /// </summary>
    [DataContract]
    public class AhAdditionalFields
    {
        [DataMember]
        public DateTime? AH_Registration_Date { set; get; }
        [DataMember]
        public string AH_Tax_ID { set; get; }
        [DataMember]
        public string AH_Alt_Tax_ID { set; get; }
        [DataMember]
        public string AH_Country_Registration { set; get; }
        [DataMember]
        public string AH_Tax_3 { set; get; }
        [DataMember]
        public string AH_Customer_Type { set; get; }
        [DataMember]
        public string AH_Involved_Party_Type { set; get; }
        [DataMember]
        public string AH_Business_Type { set; get; }
        [DataMember]
        public string AH_ID { get; set; }
        [DataMember]
        public string AH_Doc_Type { get; set; }
        [DataMember]
        public string AH_Doc_ID { get; set; }
    }

    /// <summary>
    /// Group lookup row: a long id paired with a display name.
    /// </summary>
    [DataContract]
    public class CustomerGroupDetails
    {
        [DataMember]
        public long Group_ID { set; get; }
        [DataMember]
        public string Group_Name { set; get; }
    }

    /// <summary>
    /// Maps an industry code to its English description; both are strings.
    /// </summary>
    [DataContract]
    public class Industry_description
    {
        [DataMember]
        public string Code { set; get; }
        [DataMember]
        public string Description_ENG { set; get; }
    }

    /// <summary>
    /// Officer lookup row: a long id, a code, and the two names Th_Name and Eng_Name as separate
    /// strings.
    /// </summary>
    [DataContract]
    public class credit_officer
    {
        [DataMember]
        public long Officer_ID { set; get; }
        [DataMember]
        public string Officer_Code { set; get; }
        [DataMember]
        public string Th_Name { set; get; }
        [DataMember]
        public string Eng_Name { set; get; }
    }

    /// <summary>
    /// Result of an insert or update. CustomerID is nullable, so a response can carry Status
    /// without an id. The two members are set independently, and nothing in the class keeps them
    /// consistent.
    /// </summary>
    [DataContract]
    public class InsertUpdateResponseOfCustomer
    {
        [DataMember]
        public long? CustomerID { get; set; }
        [DataMember]
        public bool Status { get; set; }
    }

    /// <summary>
    /// Links an entity to a language by id and carries the language name.
    /// </summary>
    [DataContract]
    public class DC_Read_Language_For_Entity
    {
        [DataMember]
        public long Entity_Id { get; set; }
        [DataMember]
        public long Language_Id { get; set; }
        [DataMember]
        public string Language_Name { get; set; }
    }

    /// <summary>
    /// Row holding a dealer id and name, plus a Misc3 string.
    /// </summary>
    [DataContract]
    public class DC_Get_RM_Group_RMNames
    {
        [DataMember]
        public long DealerId { set; get; }
        [DataMember]
        public string DealerName { set; get; }
        [DataMember]
        public string Misc3 { set; get; }
    }

    /// <summary>
    /// Issuer row. Both agreement dates are nullable, so absent dates stay null. The two active
    /// indicators are strings rather than bools, so they carry whatever text the sender supplies.
    /// </summary>
    [DataContract]
    public class DC_Issuer_Name
    {
        [DataMember]
        public long Issuer_Id { set; get; }
        [DataMember]
        public string Issuer_Name { set; get; }
        [DataMember]
        public Nullable<DateTime> Agreement_Date { set; get; }
        [DataMember]
        public Nullable<DateTime> SCA_Agreement_Date { set; get; }
        [DataMember]
        public string Active_YN { set; get; }
        [DataMember]
        public string SCA_Active_YN { set; get; }
    }
    /// <summary>
    /// Input for an agreement-date operation. As declared, Issuer_Name is a long and Issuer_Id is a
    /// string, so code filling this class must follow those declared types. InsertFlag and mode are
    /// both present, and nothing in the class decides which one governs.
    /// </summary>
    [DataContract]
    public class DC_Get_OptionsDateforSCA_Aggrement
    {
        [DataMember]
        public long Issuer_Name { set; get; }
        [DataMember]
        public Nullable<DateTime> Agreement_Date { set; get; }
        [DataMember]
        public bool InsertFlag { set; get; }
        [DataMember]
        public string Issuer_Id { set; get; }
        [DataMember]
        public string Misc2 { set; get; }
        [DataMember]
        public string Misc3 { set; get; }
        [DataMember]
        public string mode { set; get; }
    }
    /// <summary>
    /// Single-string result carrying Our_Code.
    /// </summary>
    [DataContract]
    public class DC_Get_PelroRio_Mapping
    {
        [DataMember]
        public string Our_Code { get; set; }
    }
    /// <summary>
    /// Same shape as DC_Get_Cust_Type, a single Misc1 string, but the two are distinct contracts
    /// with different wire names and cannot stand in for each other.
    /// </summary>
    [DataContract]
    public class DC_Get_LOV_Mapping
    {
        [DataMember]
        public string Misc1 { get; set; }
    }

    [DataContract]
    public class DC_Get_Cust_Type
    {
        [DataMember]
        public string Misc1 { get; set; }
    }
    /// <summary>
    /// Account holder name details. AH_Verified_YN_Flag is a string, not a bool, so its value
    /// passes through as text.
    /// </summary>
    [DataContract]
    public class DC_Get_PelroRio_AH_NameDetails
    {
        [DataMember]
        public string Id_Doc_Type { get; set; }
        [DataMember]
        public string AH_Name { get; set; }
        [DataMember]
        public string AH_Id { get; set; }
        [DataMember]
        public string AH_Verified_YN_Flag { get; set; }
    }

    /// <summary>
    /// Result of a send-and-receive request: the response text and an error message, held as
    /// separate strings. Nothing here says which one is set on failure, so readers should check
    /// both.
    /// </summary>
    [DataContract]
    public class DC_sendReceiveRequestStringOutput
    {
        [DataMember]
        public string strResponseString { get; set; }
        [DataMember]
        public string strErrMsg { get; set; }
    }
    /// <summary>
    /// Request for the send-and-receive exchange. I_EntiyID and strHexaLen are strings, so any
    /// numeric meaning must be parsed by whoever uses them. Nothing here checks strHexaLen or
    /// derives it from strRequestString.
    /// </summary>
    [DataContract]
    public class DC_sendReceiveRequestStringInput
    {
        [DataMember]
        public string strRequestString { get; set; }
        [DataMember]
        public string I_EntiyID { get; set; }
        [DataMember]
        public string strHexaLen { get; set; }
    }
}
