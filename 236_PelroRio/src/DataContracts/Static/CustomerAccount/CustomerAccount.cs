/*
 * Declares two behaviour-free transfer classes, CustomerKYCInput and CustomerManagerData, that the
 * DataContractSerializer writes to and reads from service messages. They have no constructors,
 * validation or methods, so every rule about what a value may hold is enforced by the code that
 * fills or reads them. Only members marked [DataMember] are serialized. Because no Name, Order or
 * Namespace is given, each property identifier is its wire name, members are written in ordinal
 * alphabetical order, and the contract namespace comes from the CLR namespace. Renaming a property
 * or moving a class to another namespace therefore changes the message shape that existing senders
 * and receivers expect.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    /// <summary>
    /// Small flat record of one customer id, one PKL id, a set of string flags and five CPK_CIF
    /// slots. No member is marked IsRequired, so a message that leaves any of them out still
    /// deserializes, and the missing members keep their type defaults.
    /// </summary>
    [DataContract]
    public class CustomerKYCInput
    {
        /// <summary>
        /// Non-nullable, so an omitted id deserializes as 0 rather than null. A receiver cannot
        /// tell "not sent" from an explicit 0.
        /// </summary>
        [DataMember]
        public long Customer_Id { get; set; }

        [DataMember]
        public long PKL_ID { get; set; }

        /// <summary>
        /// The _YN members are plain strings with no enumeration or check behind them. Any text,
        /// including null or an empty string, round-trips unchanged.
        /// </summary>
        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Worse_YN { get; set; }

        /// <summary>
        /// AC_Overrided_YN and TXN_Overrided_YN are separate members. Nothing in the class makes
        /// one depend on the other.
        /// </summary>
        [DataMember]
        public string AC_Overrided_YN { get; set; }

        [DataMember]
        public string TXN_Overrided_YN { get; set; }

        /// <summary>
        /// Five fixed CPK_CIF slots rather than a collection, so a sixth value has no place here.
        /// Unused slots stay null and are still emitted as nil elements, because EmitDefaultValue
        /// is left at its default of true.
        /// </summary>
        [DataMember]
        public string CPK_CIF1 { get; set; }

        [DataMember]
        public string CPK_CIF2 { get; set; }

        [DataMember]
        public string CPK_CIF3 { get; set; }

        [DataMember]
        public string CPK_CIF4 { get; set; }

        [DataMember]
        public string CPK_CIF5 { get; set; }

        /// <summary>
        /// Non-nullable DateTime: if a sender omits it, the receiver sees default(DateTime), i.e.
        /// DateTime.MinValue, not a missing value.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string PKL_Description { get; set; }
    }

    /// <summary>
    /// Wide, flat customer record with more than two hundred serialized members. Repeated data is
    /// held in numbered slots (1–5, 3–7, 1–8) and a few arrays. The class keeps every slot as an
    /// independent property and does not check that slots with the same index belong together.
    /// Adding a member only extends the contract, but renaming or retyping one breaks the existing
    /// message shape.
    /// </summary>
    [DataContract]
    public class CustomerManagerData
    {
        /// <summary>
        /// Nullable here, while CDM_Customer_ID below is a plain long. An absent CustomerID arrives
        /// as null, but an absent CDM_Customer_ID arrives as 0.
        /// </summary>
        [DataMember]
        public long? CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerNameGFix { get; set; }

        /// <summary>
        /// Address, Address2 and Address3 coexist with the split
        /// Unit/Building/Street/City/State/Country/ZipCode fields. The class does not derive either
        /// form from the other, so both must be filled or read explicitly.
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Address2 { get; set; }

        [DataMember]
        public string Address3 { get; set; }

        [DataMember]
        public string ContactPerson { get; set; }

        [DataMember]
        public string Contact1 { get; set; }

        [DataMember]
        public string Contact2 { get; set; }

        /// <summary>
        /// PhoneNumber, Phone1 and Phone2 are three unrelated strings; the same holds for the Fax
        /// and Email groups that follow.
        /// </summary>
        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Phone1 { get; set; }

        [DataMember]
        public string Phone2 { get; set; }

        [DataMember]
        public string FaxNumber { get; set; }

        [DataMember]
        public string Fax1 { get; set; }

        [DataMember]
        public string Fax2 { get; set; }

        [DataMember]
        public string EmailId { get; set; }

        [DataMember]
        public string Email1 { get; set; }

        [DataMember]
        public string Email2 { get; set; }

        [DataMember]
        public string SMS1 { get; set; }

        [DataMember]
        public string SMS2 { get; set; }

        [DataMember]
        public string Unit { get; set; }

        [DataMember]
        public string Building { get; set; }

        [DataMember]
        public string Street { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string ZipCode { get; set; }

        [DataMember]
        public string CustomerType { get; set; }

        [DataMember]
        public string CustomerCategory { get; set; }

        [DataMember]
        public string RelManager { get; set; }

        /// <summary>
        /// Plain bool, so an omitted value reads as false and a receiver cannot distinguish "not
        /// disabled" from "not sent".
        /// </summary>
        [DataMember]
        public bool DisabledFlag { get; set; }

        [DataMember]
        public string JointAccountName1 { get; set; }

        [DataMember]
        public string JointAccountName2 { get; set; }

        [DataMember]
        public string CreditRating1 { get; set; }

        [DataMember]
        public string CreditRating2 { get; set; }

        [DataMember]
        public string BranchNo { get; set; }

        [DataMember]
        public string BranchName { get; set; }

        [DataMember]
        public string ChangeAccess { get; set; }

        [DataMember]
        public string ReadAccess { get; set; }

        [DataMember]
        public string DealAccess { get; set; }

        [DataMember]
        public string ExternalId { get; set; }

        [DataMember]
        public string AliasCode { get; set; }

        [DataMember]
        public string CustomerActivationFlag { get; set; }

        /// <summary>
        /// Nullable double: null means no balance was supplied. Non-null values are binary
        /// floating-point, so a decimal amount such as 0.1 is held as its nearest double
        /// approximation.
        /// </summary>
        [DataMember]
        public double? BalanceAmount { get; set; }

        [DataMember]
        public string BalanceCurrency { get; set; }

        [DataMember]
        public string BranchCode { get; set; }

        [DataMember]
        public string Incharge { get; set; }

        [DataMember]
        public string AccountCcy { get; set; }

        /// <summary>
        /// Same nullable double representation as BalanceAmount and serialized independently of it.
        /// </summary>
        [DataMember]
        public double? BalanceLater { get; set; }

        [DataMember]
        public string AccountNote { get; set; }

        [DataMember]
        public string BICCode { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string BookName { get; set; }

        /// <summary>
        /// Held as a string, unlike the DateTime? members further down, so the serializer neither
        /// parses nor validates it. Its format is whatever the sender wrote.
        /// </summary>
        [DataMember]
        public string CustomerRegisterDate { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string PrintName { get; set; }

        [DataMember]
        public string ConfirmationType { get; set; }

        [DataMember]
        public string OptionCutLocation { get; set; }

        [DataMember]
        public string OptionCutTime { get; set; }

        [DataMember]
        public string ExternalKey { get; set; }

        [DataMember]
        public string CustomerStatus { get; set; }

        [DataMember]
        public string CustomerMisc1 { get; set; }

        [DataMember]
        public string CustomerMisc2 { get; set; }

        [DataMember]
        public string CustomerMisc3 { get; set; }

        [DataMember]
        public string CustomerMisc4 { get; set; }

        [DataMember]
        public string CustomerMisc5 { get; set; }

        /// <summary>
        /// This numbered group starts at 3 and runs to 5 here, with 6 and 7 further down. Nothing
        /// in the class relates it to JointAccountName1 and JointAccountName2.
        /// </summary>
        [DataMember]
        public string JAH_Name3 { get; set; }

        [DataMember]
        public string JAH_Name4 { get; set; }

        [DataMember]
        public string JAH_Name5 { get; set; }

        [DataMember]
        public string JAH_ID_Type3 { get; set; }

        [DataMember]
        public string JAH_ID_Type4 { get; set; }

        [DataMember]
        public string JAH_ID_Type5 { get; set; }

        [DataMember]
        public string JAH_ID_No3 { get; set; }

        [DataMember]
        public string JAH_ID_No4 { get; set; }

        [DataMember]
        public string JAH_ID_No5 { get; set; }

        [DataMember]
        public string PrintName_Line2 { get; set; }

        [DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// Signatory_CIN, Signatory_Name, Signatory_Relationship and Signatory_Signatur each have
        /// five numbered slots. The class does not enforce that, for example, slot 2 of each group
        /// describes the same signatory.
        /// </summary>
        [DataMember]
        public string Signatory_CIN1 { get; set; }

        [DataMember]
        public string Signatory_CIN2 { get; set; }

        [DataMember]
        public string Signatory_CIN3 { get; set; }

        [DataMember]
        public string Signatory_CIN4 { get; set; }

        [DataMember]
        public string Signatory_CIN5 { get; set; }

        [DataMember]
        public string Signatory_Name1 { get; set; }

        [DataMember]
        public string Signatory_Name2 { get; set; }

        [DataMember]
        public string Signatory_Name3 { get; set; }

        [DataMember]
        public string Signatory_Name4 { get; set; }

        [DataMember]
        public string Signatory_Name5 { get; set; }

        /// <summary>
        /// bool? gives three states: true, false, or null when nothing was supplied.
        /// Customer_Residency_YN below is a separate bool? with no link to this one.
        /// </summary>
        [DataMember]
        public bool? ResidentYN { get; set; }

        [DataMember]
        public long? Customer_Entity_Id { get; set; }

        [DataMember]
        public int? Language_Id { get; set; }

        [DataMember]
        public string Edited_By { get; set; }

        /// <summary>
        /// The audit timestamps Edited_At, Verified_At and Deactivated_At are nullable, so null
        /// means "never happened". This differs from CustomerKYCInput.Created_At, which cannot be
        /// null.
        /// </summary>
        [DataMember]
        public DateTime? Edited_At { get; set; }

        [DataMember]
        public DateTime? Verified_At { get; set; }

        [DataMember]
        public DateTime? Deactivated_At { get; set; }

        [DataMember]
        public string Deactivated_By { get; set; }

        [DataMember]
        public bool? Use_Default_Tax_Rates { get; set; }

        [DataMember]
        public bool? Customer_Residency_YN { get; set; }

        [DataMember]
        public string Customer_Tax_Status { get; set; }

        [DataMember]
        public string JAH_Name6 { get; set; }

        [DataMember]
        public string JAH_ID_Type6 { get; set; }

        [DataMember]
        public string JAH_ID_No6 { get; set; }

        [DataMember]
        public string JAH_Name7 { get; set; }

        [DataMember]
        public string JAH_ID_Type7 { get; set; }

        [DataMember]
        public string JAH_ID_No7 { get; set; }

        [DataMember]
        public long CDM_Customer_ID { get; set; }

        [DataMember]
        public string CDM_CustomerName { get; set; }

        [DataMember]
        public string Signatory_Relationship1 { get; set; }

        [DataMember]
        public string Signatory_Relationship2 { get; set; }

        [DataMember]
        public string Signatory_Relationship3 { get; set; }

        [DataMember]
        public string Signatory_Relationship4 { get; set; }

        [DataMember]
        public string Signatory_Relationship5 { get; set; }

        /// <summary>
        /// A string here, while several other yes/no members in this class are bool?. Each member
        /// keeps its own type on the wire, and this member is independent of
        /// CustomerKYCInput.Active_YN.
        /// </summary>
        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string CDM_Misc1 { get; set; }

        [DataMember]
        public string CDM_Misc2 { get; set; }

        [DataMember]
        public string CDM_Misc3 { get; set; }

        [DataMember]
        public string CDM_Misc4 { get; set; }

        [DataMember]
        public string CDM_Misc5 { get; set; }

        [DataMember]
        public string ReturnedMail_YN { get; set; }

        [DataMember]
        public long? CDM_Customer_Entity_Id { get; set; }

        [DataMember]
        public string CDM_External_Id_1 { get; set; }

        [DataMember]
        public string CDM_External_Id_2 { get; set; }

        [DataMember]
        public string CDM_External_Id_3 { get; set; }

        [DataMember]
        public string CDM_External_Id_4 { get; set; }

        [DataMember]
        public string CDM_External_Id_5 { get; set; }

        [DataMember]
        public string Doc_Issue_Country { get; set; }

        [DataMember]
        public string Affiliate_code { get; set; }

        [DataMember]
        public string Loan_grade { get; set; }

        [DataMember]
        public string EL_Per { get; set; }

        [DataMember]
        public string PD { get; set; }

        [DataMember]
        public string Borrower_grade { get; set; }

        [DataMember]
        public string credit_ac_no { get; set; }

        [DataMember]
        public string Connected_lending_party_indicator { get; set; }

        [DataMember]
        public string Asset_Class_Code { get; set; }

        [DataMember]
        public string CDM_Input_Source { get; set; }

        [DataMember]
        public string CDM_Update_Source { get; set; }

        /// <summary>
        /// Five generic nullable date slots followed by MiscShort and MiscLong string slots. The
        /// class attaches no meaning or length limit to any of them.
        /// </summary>
        [DataMember]
        public DateTime? CDM_MiscDate1 { get; set; }

        [DataMember]
        public DateTime? CDM_MiscDate2 { get; set; }

        [DataMember]
        public DateTime? CDM_MiscDate3 { get; set; }

        [DataMember]
        public DateTime? CDM_MiscDate4 { get; set; }

        [DataMember]
        public DateTime? CDM_MiscDate5 { get; set; }

        [DataMember]
        public string CDM_MiscShort1 { get; set; }

        [DataMember]
        public string CDM_MiscShort2 { get; set; }

        [DataMember]
        public string CDM_MiscShort3 { get; set; }

        [DataMember]
        public string CDM_MiscShort4 { get; set; }

        [DataMember]
        public string CDM_MiscShort5 { get; set; }

        [DataMember]
        public string CDM_MiscLong1 { get; set; }

        [DataMember]
        public string CDM_MiscLong2 { get; set; }

        [DataMember]
        public string CDM_MiscLong3 { get; set; }

        [DataMember]
        public string CDM_MiscLong4 { get; set; }

        [DataMember]
        public string CDM_MiscLong5 { get; set; }

        [DataMember]
        public string CDM_AIO_Account_No { get; set; }

        [DataMember]
        public string CDM_Swift_Msg_YN { get; set; }

        [DataMember]
        public string CDM_Internal_External_Type { get; set; }

        [DataMember]
        public string CDM_Parent_Bank_Name { get; set; }

        [DataMember]
        public string CDM_Parent_Bank_AC { get; set; }

        [DataMember]
        public long? CDM_Parent_Bank_Id { get; set; }

        [DataMember]
        public string CDM_Bank_Group_Name { get; set; }

        [DataMember]
        public string CDM_Bank_Group_AC { get; set; }

        [DataMember]
        public long? CDM_Bank_Group_Id { get; set; }

        [DataMember]
        public string CDM_Counterparty_Code { get; set; }

        [DataMember]
        public string CDM_HKMA_Cust_Type_Code { get; set; }

        [DataMember]
        public string Customer_Party_GL_Code { get; set; }

        [DataMember]
        public string Limit_Status_Indicator { get; set; }

        /// <summary>
        /// Loan_Purpose, Loan_scheme and New_Loan_drawdown_Remark sit alongside CDM_-prefixed
        /// members with similar names further down. Each is serialized on its own, and setting one
        /// does not set the other.
        /// </summary>
        [DataMember]
        public string Loan_Purpose { get; set; }

        /// <summary>
        /// Nullable double, whereas CDM_Base_Rate_Interest_Spread is a string. The two are never
        /// converted into each other by this class.
        /// </summary>
        [DataMember]
        public double? Base_rate_interest_spread { get; set; }

        [DataMember]
        public string Loan_scheme { get; set; }

        [DataMember]
        public string New_Loan_drawdown_Remark { get; set; }

        [DataMember]
        public string CDM_Professional_Investor_YN { get; set; }

        [DataMember]
        public string CDM_Without_Personal_Guarantor_YN { get; set; }

        [DataMember]
        public string CDM_Loan_Purpose { get; set; }

        [DataMember]
        public string CDM_Base_Rate_Interest_Spread { get; set; }

        [DataMember]
        public string CDM_Loan_scheme { get; set; }

        [DataMember]
        public string CDM_New_Loan_drawdown_Remark { get; set; }

        [DataMember]
        public string CDM_Verified_For_FirstTime { get; set; }

        [DataMember]
        public string CDM_Account_Approver { get; set; }

        [DataMember]
        public string CDM_Salutation { get; set; }

        [DataMember]
        public string CDM_NameThai_Salutation { get; set; }

        [DataMember]
        public string CDM_External_Id_6 { get; set; }

        [DataMember]
        public string CDM_External_Id_7 { get; set; }

        [DataMember]
        public string CDM_External_Id_8 { get; set; }

        [DataMember]
        public string CDM_GoodGuy_Flag { get; set; }

        /// <summary>
        /// Unlike most _YN members, which are strings, this one is bool?, so it serializes as a
        /// boolean or nil.
        /// </summary>
        [DataMember]
        public bool? CDM_Target_Customer_YN { get; set; }

        /// <summary>
        /// CAH ids are non-nullable longs and arrive as 0 when omitted. CAH_Sequence_Id is int? and
        /// arrives as null.
        /// </summary>
        [DataMember]
        public long CAH_Customer_Id { get; set; }

        [DataMember]
        public long CAH_Account_Holder_Id { get; set; }

        [DataMember]
        public string CAH_Misc1 { get; set; }

        [DataMember]
        public string CAH_Misc2 { get; set; }

        [DataMember]
        public int? CAH_Sequence_Id { get; set; }

        [DataMember]
        public string Verification_Status { get; set; }

        /// <summary>
        /// External_Id_1 to External_Id_8 are distinct from CDM_External_Id_1 to CDM_External_Id_8.
        /// That makes sixteen independent string members.
        /// </summary>
        [DataMember]
        public string External_Id_1 { get; set; }

        [DataMember]
        public string External_Id_2 { get; set; }

        [DataMember]
        public string External_Id_3 { get; set; }

        [DataMember]
        public string External_Id_4 { get; set; }

        [DataMember]
        public string External_Id_5 { get; set; }

        [DataMember]
        public string External_Id_6 { get; set; }

        [DataMember]
        public string External_Id_7 { get; set; }

        [DataMember]
        public string External_Id_8 { get; set; }

        [DataMember]
        public string DocumentType { get; set; }

        [DataMember]
        public string DocumentId { get; set; }

        [DataMember]
        public string CDM_Doc_Delivery { get; set; }

        [DataMember]
        public string Doc_Delivery_YN { get; set; }

        [DataMember]
        public string CDM_PIPRPT_Flag { get; set; }

        [DataMember]
        public string CDM_IPIRPT_Flag { get; set; }

        [DataMember]
        public string CDM_TLT_Id { get; set; }

        [DataMember]
        public string CDM_Service_Code { get; set; }

        /// <summary>
        /// Free-form string with no enumeration behind it in this class. Its accepted values are
        /// whatever the consuming code checks for.
        /// </summary>
        [DataMember]
        public string InsertMode { get; set; }

        /// <summary>
        /// Array member: null (sent as a nil element) and an empty array are different values on
        /// the wire, so readers must handle both. The element type must itself be serializable by
        /// the data contract serializer.
        /// </summary>
        [DataMember]
        public Customer_Issuer_Map[] oIssuer { get; set; }

        [DataMember]
        public string CDM_CDS_Account_No { get; set; }

        [DataMember]
        public string CDM_GIA_Account_No { get; set; }

        [DataMember]
        public string CDM_Client_Code { get; set; }

        [DataMember]
        public string CDM_SG_Code { get; set; }

        [DataMember]
        public string CDM_Suspension_Remark { get; set; }

        [DataMember]
        public string CDM_CDT_YN { get; set; }

        [DataMember]
        public string CDM_PEP_YN { get; set; }

        [DataMember]
        public string CDM_FATCA { get; set; }

        [DataMember]
        public string CDM_Vulnerable { get; set; }

        [DataMember]
        public string CDM_CIES_No { get; set; }

        [DataMember]
        public string CDM_Agreement_Tenure { get; set; }

        [DataMember]
        public DateTime? CDM_Agreement_End_Date { get; set; }

        /// <summary>
        /// Same null-versus-empty rule as oIssuer applies to this array and to oCustHoldMailAddr.
        /// </summary>
        [DataMember]
        public Customer_Different_Address[] oCustDiffAddr { get; set; }

        [DataMember]
        public Customer_HoldMail_Address[] oCustHoldMailAddr { get; set; }

        /// <summary>
        /// Plain bool, so an omitted value reads as false. Nothing in the class sets it by
        /// comparing name members.
        /// </summary>
        [DataMember]
        public bool CustomerNameChanged { get; set; }

        [DataMember]
        public string CDM_PortFolioAccMap { get; set; }

        /// <summary>
        /// byte[] members are written by the DataContractSerializer as base64 text. Each slot is
        /// null when no data is attached, and large arrays grow message size by roughly four
        /// thirds.
        /// </summary>
        [DataMember]
        public byte[] Signatory_Signatur1 { get; set; }

        [DataMember]
        public byte[] Signatory_Signatur2 { get; set; }

        [DataMember]
        public byte[] Signatory_Signatur3 { get; set; }

        [DataMember]
        public byte[] Signatory_Signatur4 { get; set; }

        [DataMember]
        public byte[] Signatory_Signatur5 { get; set; }

        [DataMember]
        public string CDM_IA { get; set; }

        [DataMember]
        public string CDM_AM { get; set; }

        [DataMember]
        public string CDM_DAC { get; set; }

        [DataMember]
        public string CDM_Lombard_YN { get; set; }

        [DataMember]
        public string CDM_Email_Indemnity_YN { get; set; }

        [DataMember]
        public string CDM_Call_Indemnity_YN { get; set; }

        /// <summary>
        /// Nullable, so null means no expiry date was supplied. The class does not compare it with
        /// any other date.
        /// </summary>
        [DataMember]
        public DateTime? CDM_KYC_Expiry_Date { get; set; }

        [DataMember]
        public string CDM_Limit_Check_Basis { get; set; }

        /// <summary>
        /// Last member of the contract. With no Order set, its place on the wire is decided by
        /// alphabetical name ordering, not by where it is declared.
        /// </summary>
        [DataMember]
        public string CDM_Source_Branch { get; set; }
    }
}
