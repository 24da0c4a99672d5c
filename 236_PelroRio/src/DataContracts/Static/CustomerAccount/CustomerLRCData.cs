/*
 * Holds one record of customer and account fields as a flat data contract, with every property
 * marked for serialization and no logic of its own. Repeated roles such as joint holders,
 * signatories, power-of-attorney entries and misc values are numbered properties, not collections,
 * so adding a slot means adding a member. Every value-type member except DisabledFlag is nullable,
 * so an absent value stays null. Some dates travel as strings and others as DateTime?, and only
 * the DateTime? ones are parsed on deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    /// <summary>
    /// No Name or Namespace is given, so the contract name is the class name and its XML namespace
    /// comes from the CLR namespace; renaming or moving the class changes the wire contract.
    /// </summary>
    [DataContract]
    public class CustomerLRCData
    {
        /// <summary>
        /// Property names double as serialized element names because no DataMember Name is set, and
        /// without Order the serializer writes members alphabetically rather than in declaration
        /// order.
        /// </summary>
        [DataMember]
        public string PAN { get; set; }
        [DataMember]
        public string NAME { get; set; }
        [DataMember]
        public string DocType { get; set; }
        [DataMember]
        public string DocId { get; set; }
        [DataMember]
        public string CDM_External_Id_1 { get; set; }
        /// <summary>
        /// A string, not a bool, so whatever value the producer writes passes through unchecked.
        /// </summary>
        [DataMember]
        public string CDM_Either_To_Sign_YN { get; set; }
        [DataMember]
        public string CounterpartyCode { get; set; }
        [DataMember]
        public string AIOAccountno { get; set; }
        [DataMember]
        public string Limit_Status_Indicator { get; set; }
        [DataMember]
        public string SubStatus { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string ShortName { get; set; }
        /// <summary>
        /// These dates are plain strings, so no format is enforced, unlike Edited_At and the other
        /// DateTime? members, which must parse on deserialization.
        /// </summary>
        [DataMember]
        public string RegisterDate { get; set; }
        [DataMember]
        public string LongName { get; set; }
        /// <summary>
        /// Joint holders 1 and 2 pair a JointAccountNameN with a JointNDocType_ID; holders 3 and 4
        /// use JAH_NameN with JointNDocType_ID and also have JAH_ID_TypeN and JAH_ID_NoN further
        /// down. Only the numeric suffix links the parts of one holder.
        /// </summary>
        [DataMember]
        public string JointAccountName1 { get; set; }
        [DataMember]
        public string Joint1DocType_ID { get; set; }
        [DataMember]
        public string JointAccountName2 { get; set; }
        [DataMember]
        public string Joint2DocType_ID { get; set; }
        [DataMember]
        public string JAH_Name3 { get; set; }
        [DataMember]
        public string Joint3DocType_ID { get; set; }
        [DataMember]
        public string JAH_Name4 { get; set; }
        [DataMember]
        public string Joint4DocType_ID { get; set; }
        [DataMember]
        public string ARMCode { get; set; }
        /// <summary>
        /// Nullable, so a record without a customer ID keeps null instead of the default 0.
        /// </summary>
        [DataMember]
        public long? CustomerID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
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
        /// The only non-nullable value-type member: if the serialized data omits it, it
        /// deserializes as false, so an unset flag can't be told apart from false.
        /// </summary>
        [DataMember]
        public bool DisabledFlag { get; set; }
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
        /// BalanceAmount and BalanceLater are double?, so amounts are binary floating point, where
        /// 0.1 + 0.2 gives 0.30000000000000004; null means no amount was supplied.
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
        [DataMember]
        public string CustomerRegisterDate { get; set; }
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
        /// <summary>
        /// Five free-form string slots, with no typing or length limit in this class.
        /// </summary>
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
        /// Holders 5 to 7 use the JAH_NameN, JAH_ID_TypeN and JAH_ID_NoN triple; holders 6 and 7
        /// are declared at the end but serialize alphabetically among the rest.
        /// </summary>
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
        /// <summary>
        /// Signatory CINs and names pair only by suffix, Signatory_CIN1 with Signatory_Name1 and so
        /// on; setting one does not set or check the other.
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
        /// ResidentYN and Customer_Residency_YN are bool?, so each carries three states: true,
        /// false, or null when not supplied.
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
        /// Nullable timestamps: null means the edit, verification or deactivation time was not
        /// supplied.
        /// </summary>
        [DataMember]
        public DateTime? Edited_At { get; set; }
        [DataMember]
        public string Notes_AC_No { get; set; }
        [DataMember]
        public DateTime? Verified_At { get; set; }
        [DataMember]
        public DateTime? Deactivated_At { get; set; }
        [DataMember]
        public string Deactivated_By { get; set; }
        [DataMember]
        public bool? Use_Default_Tax_Rates { get; set; }
        [DataMember]
        public long? AH_Counterparty_ID { get; set; }
        /// <summary>
        /// Element names are case-sensitive, so this member serializes as confidential_client_name
        /// exactly; changing its casing changes the contract.
        /// </summary>
        [DataMember]
        public string confidential_client_name { get; set; }
        [DataMember]
        public string Confidential_Client_Id { get; set; }
        [DataMember]
        public int? Rate { get; set; }
        [DataMember]
        public string Review { get; set; }
        [DataMember]
        public bool? Customer_Residency_YN { get; set; }
        /// <summary>
        /// Five numbered string slots; nothing here requires them to be filled in order or to be
        /// distinct.
        /// </summary>
        [DataMember]
        public string PowerOfAttorney_CIF1 { get; set; }
        [DataMember]
        public string PowerOfAttorney_CIF2 { get; set; }
        [DataMember]
        public string PowerOfAttorney_CIF3 { get; set; }
        [DataMember]
        public string PowerOfAttorney_CIF4 { get; set; }
        [DataMember]
        public string PowerOfAttorney_CIF5 { get; set; }
        [DataMember]
        public string Verification_Status { get; set; }
        [DataMember]
        public string Home_Ccy { get; set; }
        [DataMember]
        public string Report_Date_Type { get; set; }
        /// <summary>
        /// InsertMode and UpdateMode are free strings; the class neither restricts their values nor
        /// ties them together.
        /// </summary>
        [DataMember]
        public string InsertMode { get; set; }
        [DataMember]
        public string UpdateMode { get; set; }
        [DataMember]
        public string Customer_Tax_Status { get; set; }
        [DataMember]
        public string Customer_Tier { get; set; }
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

    }
}
