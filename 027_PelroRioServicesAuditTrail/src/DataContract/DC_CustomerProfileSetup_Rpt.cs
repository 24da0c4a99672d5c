/*
 * Holds a before-and-after image of a customer profile for audit reporting as a WCF data contract.
 * The New_ members fill Orders 0 to 58, and the 59 Old_ members follow from Order 59 up to 117, in
 * the same field sequence, so each New_ member pairs with the Old_ member at the same position.
 * Every member is a required string, so DataContractSerializer rejects a message that omits any
 * element, while a null value still travels as a nil element. Dates, ages and flags stay text, and
 * no conversion or validation happens here.
 */
namespace PelroRio.Services.AuditTrail.DataContract
{
    using System.Data.SqlClient;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Without a Name or Namespace on the attribute, the class name becomes the contract name and
    /// the CLR namespace sets the XML namespace. Renaming or moving the class therefore changes the
    /// wire contract, while renaming a property does not, because each member states its Name.
    /// </summary>
    [DataContractAttribute]
    public class DC_CustomerProfileSetup_Rpt
    {
        /// <summary>
        /// First element, at Order 0. Its counterpart Old_Cust_ID sits at Order 59, and that offset
        /// of 59 holds for each pair up to New_Customer_Expected_Time_Horizon (28 and 87).
        /// </summary>
        [DataMemberAttribute(Order = 0, IsRequired = true, Name = "New_Cust_ID")]
        public string New_Cust_ID { get; set; }

        [DataMemberAttribute(Order = 1, IsRequired = true, Name = "New_Customer_Name")]
        public string New_Customer_Name { get; set; }

        [DataMemberAttribute(Order = 2, IsRequired = true, Name = "New_CIF")]
        public string New_CIF { get; set; }

        [DataMemberAttribute(Order = 3, IsRequired = true, Name = "New_Account_Id")]
        public string New_Account_Id { get; set; }

        [DataMemberAttribute(Order = 4, IsRequired = true, Name = "New_Customer_Type")]
        public string New_Customer_Type { get; set; }

        /// <summary>
        /// The address parts from block number to city (Orders 5 to 11) are separate elements. The
        /// contract never combines them, so a consumer that shows one address line joins them
        /// itself.
        /// </summary>
        [DataMemberAttribute(Order = 5, IsRequired = true, Name = "New_BlockNo")]
        public string New_BlockNo { get; set; }

        [DataMemberAttribute(Order = 6, IsRequired = true, Name = "New_StreetName1")]
        public string New_StreetName1 { get; set; }

        [DataMemberAttribute(Order = 7, IsRequired = true, Name = "New_StreetName2")]
        public string New_StreetName2 { get; set; }

        [DataMemberAttribute(Order = 8, IsRequired = true, Name = "New_Postal_Code")]
        public string New_Postal_Code { get; set; }

        [DataMemberAttribute(Order = 9, IsRequired = true, Name = "New_Country")]
        public string New_Country { get; set; }

        [DataMemberAttribute(Order = 10, IsRequired = true, Name = "New_State")]
        public string New_State { get; set; }

        [DataMemberAttribute(Order = 11, IsRequired = true, Name = "New_City")]
        public string New_City { get; set; }

        /// <summary>
        /// Phone, pager and fax numbers are strings, so leading zeros or a plus sign survive
        /// serialization unchanged.
        /// </summary>
        [DataMemberAttribute(Order = 12, IsRequired = true, Name = "New_Home_Tel")]
        public string New_Home_Tel { get; set; }

        [DataMemberAttribute(Order = 13, IsRequired = true, Name = "New_Office_Tel")]
        public string New_Office_Tel { get; set; }

        [DataMemberAttribute(Order = 14, IsRequired = true, Name = "New_Pager_No")]
        public string New_Pager_No { get; set; }

        [DataMemberAttribute(Order = 15, IsRequired = true, Name = "New_Fax")]
        public string New_Fax { get; set; }

        [DataMemberAttribute(Order = 16, IsRequired = true, Name = "New_Phone_Banking_No")]
        public string New_Phone_Banking_No { get; set; }

        [DataMemberAttribute(Order = 17, IsRequired = true, Name = "New_Email")]
        public string New_Email { get; set; }

        /// <summary>
        /// New_Resident_yn and New_ah_resident_yn at Order 56 are distinct elements, because XML
        /// names are case-sensitive and the prefixes differ. Both must be present, since every
        /// member is required.
        /// </summary>
        [DataMemberAttribute(Order = 18, IsRequired = true, Name = "New_Resident_yn")]
        public string New_Resident_yn { get; set; }

        [DataMemberAttribute(Order = 19, IsRequired = true, Name = "New_AH_Country_Nationality")]
        public string New_AH_Country_Nationality { get; set; }

        /// <summary>
        /// The birth date is text, so the serializer does no date parsing, and an empty or
        /// malformed value passes through as written.
        /// </summary>
        [DataMemberAttribute(Order = 20, IsRequired = true, Name = "New_BirthDate")]
        public string New_BirthDate { get; set; }

        [DataMemberAttribute(Order = 21, IsRequired = true, Name = "New_Sub_Status")]
        public string New_Sub_Status { get; set; }

        [DataMemberAttribute(Order = 22, IsRequired = true, Name = "New_Company_Type")]
        public string New_Company_Type { get; set; }

        [DataMemberAttribute(Order = 23, IsRequired = true, Name = "New_Country_Registration")]
        public string New_Country_Registration { get; set; }

        [DataMemberAttribute(Order = 24, IsRequired = true, Name = "New_Tax_3")]
        public string New_Tax_3 { get; set; }

        [DataMemberAttribute(Order = 25, IsRequired = true, Name = "New_AH_Registration_Date")]
        public string New_AH_Registration_Date { get; set; }

        /// <summary>
        /// Held as text, so the contract carries whatever value the sender computed. No comparison
        /// with New_AH_IPQ_Last_Update_Date at Order 42 happens here.
        /// </summary>
        [DataMemberAttribute(Order = 26, IsRequired = true, Name = "New_IPQ_Last_Update_Within_OneYear")]
        public string New_IPQ_Last_Update_Within_OneYear { get; set; }

        [DataMemberAttribute(Order = 27, IsRequired = true, Name = "New_Risk_Profile_Rating")]
        public string New_Risk_Profile_Rating { get; set; }

        [DataMemberAttribute(Order = 28, IsRequired = true, Name = "New_Customer_Expected_Time_Horizon")]
        public string New_Customer_Expected_Time_Horizon { get; set; }

        [DataMemberAttribute(Order = 29, IsRequired = true, Name = "New_Net_Worth_Declaration")]
        public string New_Net_Worth_Declaration { get; set; }

        /// <summary>
        /// Age is a string rather than an integer, so an absent value arrives as nil instead of
        /// zero, and no range check applies.
        /// </summary>
        [DataMemberAttribute(Order = 30, IsRequired = true, Name = "New_Age")]
        public string New_Age { get; set; }

        [DataMemberAttribute(Order = 31, IsRequired = true, Name = "New_Education_Level")]
        public string New_Education_Level { get; set; }

        /// <summary>
        /// Members ending in YN are strings, not booleans, so the serializer accepts any text in
        /// them.
        /// </summary>
        [DataMemberAttribute(Order = 32, IsRequired = true, Name = "New_Visually_Impaired_YN")]
        public string New_Visually_Impaired_YN { get; set; }

        [DataMemberAttribute(Order = 33, IsRequired = true, Name = "New_Professional_Investor_YN")]
        public string New_Professional_Investor_YN { get; set; }

        [DataMemberAttribute(Order = 34, IsRequired = true, Name = "New_Last_Txn_In_Past_Three_Years")]
        public string New_Last_Txn_In_Past_Three_Years { get; set; }

        [DataMemberAttribute(Order = 35, IsRequired = true, Name = "New_Edited_By")]
        public string New_Edited_By { get; set; }

        [DataMemberAttribute(Order = 36, IsRequired = true, Name = "New_Created_By")]
        public string New_Created_By { get; set; }

        [DataMemberAttribute(Order = 37, IsRequired = true, Name = "New_Verified_YN_Flag")]
        public string New_Verified_YN_Flag { get; set; }

        [DataMemberAttribute(Order = 38, IsRequired = true, Name = "New_Verified_By")]
        public string New_Verified_By { get; set; }

        /// <summary>
        /// The verified, edited, created and deactivated timestamps are all strings, so their
        /// ordering and format are not checked by the contract.
        /// </summary>
        [DataMemberAttribute(Order = 39, IsRequired = true, Name = "New_AH_Verified_At")]
        public string New_AH_Verified_At { get; set; }

        [DataMemberAttribute(Order = 40, IsRequired = true, Name = "New_AH_Edited_At")]
        public string New_AH_Edited_At { get; set; }

        [DataMemberAttribute(Order = 41, IsRequired = true, Name = "New_AH_Created_At")]
        public string New_AH_Created_At { get; set; }

        [DataMemberAttribute(Order = 42, IsRequired = true, Name = "New_AH_IPQ_Last_Update_Date")]
        public string New_AH_IPQ_Last_Update_Date { get; set; }

        [DataMemberAttribute(Order = 43, IsRequired = true, Name = "New_AH_Activation_Flag")]
        public string New_AH_Activation_Flag { get; set; }

        [DataMemberAttribute(Order = 44, IsRequired = true, Name = "New_AH_Deactivated_By")]
        public string New_AH_Deactivated_By { get; set; }

        [DataMemberAttribute(Order = 45, IsRequired = true, Name = "New_AH_Deactivated_At")]
        public string New_AH_Deactivated_At { get; set; }

        /// <summary>
        /// The audit metadata of the new image (Orders 46 to 51) mirrors Old_AuditID through
        /// OldSequenceId at Orders 105 to 110.
        /// </summary>
        [DataMemberAttribute(Order = 46, IsRequired = true, Name = "New_AuditID")]
        public string New_AuditID { get; set; }

        [DataMemberAttribute(Order = 47, IsRequired = true, Name = "New_IUDType")]
        public string New_IUDType { get; set; }

        /// <summary>
        /// Its counterpart is named Old_OldOldFlag. Element names come from the Name strings
        /// exactly as written, so a client must match each spelling.
        /// </summary>
        [DataMemberAttribute(Order = 48, IsRequired = true, Name = "New_OldNewFlag")]
        public string New_OldNewFlag { get; set; }

        /// <summary>
        /// This member and the next two omit the underscore after New, as do their Old
        /// counterparts. Because Name is explicit, the elements follow these spellings.
        /// </summary>
        [DataMemberAttribute(Order = 49, IsRequired = true, Name = "NewAuditActionAt")]
        public string NewAuditActionAt { get; set; }

        [DataMemberAttribute(Order = 50, IsRequired = true, Name = "NewAuditActionBy")]
        public string NewAuditActionBy { get; set; }

        [DataMemberAttribute(Order = 51, IsRequired = true, Name = "NewSequenceId")]
        public string NewSequenceId { get; set; }

        /// <summary>
        /// Orders 52 to 56 use a lowercase ah in their names, and the element names keep that case.
        /// </summary>
        [DataMemberAttribute(Order = 52, IsRequired = true, Name = "New_ah_staff_indicator")]
        public string New_ah_staff_indicator { get; set; }

        [DataMemberAttribute(Order = 53, IsRequired = true, Name = "New_ah_race_code")]
        public string New_ah_race_code { get; set; }

        [DataMemberAttribute(Order = 54, IsRequired = true, Name = "New_ah_sector_code")]
        public string New_ah_sector_code { get; set; }

        [DataMemberAttribute(Order = 55, IsRequired = true, Name = "New_ah_customer_segment")]
        public string New_ah_customer_segment { get; set; }

        [DataMemberAttribute(Order = 56, IsRequired = true, Name = "New_ah_resident_yn")]
        public string New_ah_resident_yn { get; set; }

        [DataMemberAttribute(Order = 57, IsRequired = true, Name = "NewOptInOptOut")]
        public string NewOptInOptOut { get; set; }

        /// <summary>
        /// Last New_ element, at Order 58; the Old_ block begins directly after it. An added New_
        /// member needs an Order value that keeps the two halves apart.
        /// </summary>
        [DataMemberAttribute(Order = 58, IsRequired = true, Name = "NewOptInOptOutDate")]
        public string NewOptInOptOutDate { get; set; }

        /// <summary>
        /// Start of the before-change image at Order 59. It pairs member by member with the New_
        /// block in the same declaration sequence.
        /// </summary>
        [DataMemberAttribute(Order = 59, IsRequired = true, Name = "Old_Cust_ID")]
        public string Old_Cust_ID { get; set; }

        [DataMemberAttribute(Order = 60, IsRequired = true, Name = "Old_Customer_Name")]
        public string Old_Customer_Name { get; set; }

        [DataMemberAttribute(Order = 61, IsRequired = true, Name = "Old_CIF")]
        public string Old_CIF { get; set; }

        [DataMemberAttribute(Order = 62, IsRequired = true, Name = "Old_Account_Id")]
        public string Old_Account_Id { get; set; }

        [DataMemberAttribute(Order = 63, IsRequired = true, Name = "Old_Customer_Type")]
        public string Old_Customer_Type { get; set; }

        [DataMemberAttribute(Order = 64, IsRequired = true, Name = "Old_BlockNo")]
        public string Old_BlockNo { get; set; }

        [DataMemberAttribute(Order = 65, IsRequired = true, Name = "Old_StreetName1")]
        public string Old_StreetName1 { get; set; }

        [DataMemberAttribute(Order = 66, IsRequired = true, Name = "Old_StreetName2")]
        public string Old_StreetName2 { get; set; }

        [DataMemberAttribute(Order = 67, IsRequired = true, Name = "Old_Postal_Code")]
        public string Old_Postal_Code { get; set; }

        [DataMemberAttribute(Order = 68, IsRequired = true, Name = "Old_Country")]
        public string Old_Country { get; set; }

        [DataMemberAttribute(Order = 69, IsRequired = true, Name = "Old_State")]
        public string Old_State { get; set; }

        [DataMemberAttribute(Order = 70, IsRequired = true, Name = "Old_City")]
        public string Old_City { get; set; }

        [DataMemberAttribute(Order = 71, IsRequired = true, Name = "Old_Home_Tel")]
        public string Old_Home_Tel { get; set; }

        [DataMemberAttribute(Order = 72, IsRequired = true, Name = "Old_Office_Tel")]
        public string Old_Office_Tel { get; set; }

        [DataMemberAttribute(Order = 73, IsRequired = true, Name = "Old_Pager_No")]
        public string Old_Pager_No { get; set; }

        [DataMemberAttribute(Order = 74, IsRequired = true, Name = "Old_Fax")]
        public string Old_Fax { get; set; }

        [DataMemberAttribute(Order = 75, IsRequired = true, Name = "Old_Phone_Banking_No")]
        public string Old_Phone_Banking_No { get; set; }

        [DataMemberAttribute(Order = 76, IsRequired = true, Name = "Old_Email")]
        public string Old_Email { get; set; }

        [DataMemberAttribute(Order = 77, IsRequired = true, Name = "Old_Resident_yn")]
        public string Old_Resident_yn { get; set; }

        [DataMemberAttribute(Order = 78, IsRequired = true, Name = "Old_AH_Country_Nationality")]
        public string Old_AH_Country_Nationality { get; set; }

        [DataMemberAttribute(Order = 79, IsRequired = true, Name = "Old_BirthDate")]
        public string Old_BirthDate { get; set; }

        [DataMemberAttribute(Order = 80, IsRequired = true, Name = "Old_Sub_Status")]
        public string Old_Sub_Status { get; set; }

        [DataMemberAttribute(Order = 81, IsRequired = true, Name = "Old_Company_Type")]
        public string Old_Company_Type { get; set; }

        /// <summary>
        /// Pairs with New_Country_Registration, although the two Name strings differ by the AH
        /// part, so the two elements do not share a suffix.
        /// </summary>
        [DataMemberAttribute(Order = 82, IsRequired = true, Name = "Old_AH_Country_Registration")]
        public string Old_AH_Country_Registration { get; set; }

        [DataMemberAttribute(Order = 83, IsRequired = true, Name = "Old_Tax_3")]
        public string Old_Tax_3 { get; set; }

        [DataMemberAttribute(Order = 84, IsRequired = true, Name = "Old_AH_Registration_Date")]
        public string Old_AH_Registration_Date { get; set; }

        [DataMemberAttribute(Order = 85, IsRequired = true, Name = "Old_IPQ_Last_Update_Within_OneYear")]
        public string Old_IPQ_Last_Update_Within_OneYear { get; set; }

        [DataMemberAttribute(Order = 86, IsRequired = true, Name = "Old_Risk_Profile_Rating")]
        public string Old_Risk_Profile_Rating { get; set; }

        /// <summary>
        /// Shares Order 87 with Old_Net_Worth_Declaration below. When Orders tie,
        /// DataContractSerializer sorts the tied members alphabetically by name, so this element is
        /// written first, which also matches declaration order.
        /// </summary>
        [DataMemberAttribute(Order = 87, IsRequired = true, Name = "Old_Customer_Expected_Time_Horizon")]
        public string Old_Customer_Expected_Time_Horizon { get; set; }

        /// <summary>
        /// From here the offset to the New_ counterpart is 58 rather than 59
        /// (New_Net_Worth_Declaration is 29, this member is 87). The offset stays 58 through
        /// Old_Visually_Impaired_YN at 90.
        /// </summary>
        [DataMemberAttribute(Order = 87, IsRequired = true, Name = "Old_Net_Worth_Declaration")]
        public string Old_Net_Worth_Declaration { get; set; }

        [DataMemberAttribute(Order = 88, IsRequired = true, Name = "Old_Age")]
        public string Old_Age { get; set; }

        [DataMemberAttribute(Order = 89, IsRequired = true, Name = "Old_Education_Level")]
        public string Old_Education_Level { get; set; }

        [DataMemberAttribute(Order = 90, IsRequired = true, Name = "Old_Visually_Impaired_YN")]
        public string Old_Visually_Impaired_YN { get; set; }

        /// <summary>
        /// The Order goes from 90 to 92. Only relative Order matters, so this element still
        /// directly follows Old_Visually_Impaired_YN, and the offset to
        /// New_Professional_Investor_YN (33) is again 59.
        /// </summary>
        [DataMemberAttribute(Order = 92, IsRequired = true, Name = "Old_Professional_Investor_YN")]
        public string Old_Professional_Investor_YN { get; set; }

        [DataMemberAttribute(Order = 93, IsRequired = true, Name = "Old_Last_Txn_In_Past_Three_Years")]
        public string Old_Last_Txn_In_Past_Three_Years { get; set; }

        [DataMemberAttribute(Order = 94, IsRequired = true, Name = "Old_Edited_By")]
        public string Old_Edited_By { get; set; }

        [DataMemberAttribute(Order = 95, IsRequired = true, Name = "Old_Created_By")]
        public string Old_Created_By { get; set; }

        [DataMemberAttribute(Order = 96, IsRequired = true, Name = "Old_Verified_YN_Flag")]
        public string Old_Verified_YN_Flag { get; set; }

        [DataMemberAttribute(Order = 97, IsRequired = true, Name = "Old_Verified_By")]
        public string Old_Verified_By { get; set; }

        [DataMemberAttribute(Order = 98, IsRequired = true, Name = "Old_AH_Verified_At")]
        public string Old_AH_Verified_At { get; set; }

        [DataMemberAttribute(Order = 99, IsRequired = true, Name = "Old_AH_Edited_At")]
        public string Old_AH_Edited_At { get; set; }

        [DataMemberAttribute(Order = 100, IsRequired = true, Name = "Old_AH_Created_At")]
        public string Old_AH_Created_At { get; set; }

        [DataMemberAttribute(Order = 101, IsRequired = true, Name = "Old_AH_IPQ_Last_Update_Date")]
        public string Old_AH_IPQ_Last_Update_Date { get; set; }

        [DataMemberAttribute(Order = 102, IsRequired = true, Name = "Old_AH_Activation_Flag")]
        public string Old_AH_Activation_Flag { get; set; }

        [DataMemberAttribute(Order = 103, IsRequired = true, Name = "Old_AH_Deactivated_By")]
        public string Old_AH_Deactivated_By { get; set; }

        [DataMemberAttribute(Order = 104, IsRequired = true, Name = "Old_AH_Deactivated_At")]
        public string Old_AH_Deactivated_At { get; set; }

        [DataMemberAttribute(Order = 105, IsRequired = true, Name = "Old_AuditID")]
        public string Old_AuditID { get; set; }

        [DataMemberAttribute(Order = 106, IsRequired = true, Name = "Old_IUDType")]
        public string Old_IUDType { get; set; }

        [DataMemberAttribute(Order = 107, IsRequired = true, Name = "Old_OldOldFlag")]
        public string Old_OldOldFlag { get; set; }

        [DataMemberAttribute(Order = 108, IsRequired = true, Name = "OldAuditActionAt")]
        public string OldAuditActionAt { get; set; }

        [DataMemberAttribute(Order = 109, IsRequired = true, Name = "OldAuditActionBy")]
        public string OldAuditActionBy { get; set; }

        [DataMemberAttribute(Order = 110, IsRequired = true, Name = "OldSequenceId")]
        public string OldSequenceId { get; set; }

        [DataMemberAttribute(Order = 111, IsRequired = true, Name = "Old_ah_staff_indicator")]
        public string Old_ah_staff_indicator { get; set; }

        [DataMemberAttribute(Order = 112, IsRequired = true, Name = "Old_ah_race_code")]
        public string Old_ah_race_code { get; set; }

        [DataMemberAttribute(Order = 113, IsRequired = true, Name = "Old_ah_sector_code")]
        public string Old_ah_sector_code { get; set; }

        [DataMemberAttribute(Order = 114, IsRequired = true, Name = "Old_ah_customer_segment")]
        public string Old_ah_customer_segment { get; set; }

        [DataMemberAttribute(Order = 115, IsRequired = true, Name = "Old_ah_resident_yn")]
        public string Old_ah_resident_yn { get; set; }

        [DataMemberAttribute(Order = 116, IsRequired = true, Name = "OldOptInOptOut")]
        public string OldOptInOptOut { get; set; }

        /// <summary>
        /// Last element, at Order 117. A member added later needs a higher Order to be written
        /// after it. If that member is also required, a message from a sender that omits it fails
        /// deserialization.
        /// </summary>
        [DataMemberAttribute(Order = 117, IsRequired = true, Name = "OldOptInOptOutDate")]
        public string OldOptInOptOutDate { get; set; }

    }
}
