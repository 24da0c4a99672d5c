/*
 * Carries one flat row of string values as a WCF data contract, with one member for each column of
 * a customer-profile audit report. The members come in two mirrored sets: New_ values hold the row
 * after a change, and Old_ values hold the matching values before it. The class holds no logic,
 * shared state or required call order: a producer sets any properties it has, and
 * DataContractSerializer writes them as XML elements sorted by their Order values. On the
 * receiving side the same Order values are used to match elements back to properties.
 */
namespace PelroRio.Services.AuditTrail.DataContract
{
using System.Runtime.Serialization;

    /// <summary>
    /// The attribute is opt-in, so only members marked DataMember are serialized. No Name or
    /// Namespace is given, so the contract name is the class name and its XML namespace is built
    /// from the CLR namespace above. Renaming the class or moving it to another namespace therefore
    /// changes the contract that existing clients are built against.
    /// </summary>
    [DataContract]
    public class DC_CustomerProfile_Rpt
    {
        /// <summary>
        /// Each Name argument spells out the wire element name, so a property can be renamed in
        /// code without changing the XML, but editing a Name breaks existing clients. Every member
        /// is marked IsRequired = true, so reading a payload that lacks any one element throws
        /// SerializationException. EmitDefaultValue keeps its default, so a null string is still
        /// written, as a nil element, and reads back as null rather than failing.
        /// </summary>
        [DataMember(Name = "New_AH_ID", IsRequired = true, Order = 0)]
        public string New_AH_ID { get; set; }
        /// <summary>
        /// DataContractSerializer expects elements in ascending Order. An element found out of
        /// sequence is not bound to its member, and because every member is required, the read then
        /// fails. For example, a payload that puts New_AH_Name ahead of New_AH_ID gets no value for
        /// one of them, and the read throws.
        /// </summary>
        [DataMember(Name = "New_AH_Name", IsRequired = true, Order = 1)]
        public string New_AH_Name { get; set; }
        [DataMember(Name = "New_AH_CIF_No", IsRequired = true, Order = 2)]
        public string New_AH_CIF_No { get; set; }
        /// <summary>
        /// The document type and document ID are separate members with no link enforced between
        /// them, so a row can carry one without the other.
        /// </summary>
        [DataMember(Name = "New_AH_Doc_Type", IsRequired = true, Order = 3)]
        public string New_AH_Doc_Type { get; set; }
        [DataMember(Name = "New_AH_Doc_ID", IsRequired = true, Order = 4)]
        public string New_AH_Doc_ID { get; set; }
        [DataMember(Name = "New_AH_Type_1", IsRequired = true, Order = 5)]
        public string New_AH_Type_1 { get; set; }
        /// <summary>
        /// The address is split over four members, Address_1 to Address_4, that are never joined
        /// here. Each line travels as its own element, and an empty line still needs its element on
        /// the wire.
        /// </summary>
        [DataMember(Name = "New_AH_Address_1", IsRequired = true, Order = 6)]
        public string New_AH_Address_1 { get; set; }
        [DataMember(Name = "New_AH_Address_2", IsRequired = true, Order = 7)]
        public string New_AH_Address_2 { get; set; }
        [DataMember(Name = "New_AH_Address_3", IsRequired = true, Order = 8)]
        public string New_AH_Address_3 { get; set; }
        [DataMember(Name = "New_AH_Address_4", IsRequired = true, Order = 9)]
        public string New_AH_Address_4 { get; set; }
        /// <summary>
        /// Country, state and city are free strings. No lookup or code check happens in this class,
        /// so whatever text the producer sets is what the report receives.
        /// </summary>
        [DataMember(Name = "New_AH_Country", IsRequired = true, Order = 10)]
        public string New_AH_Country { get; set; }
        [DataMember(Name = "New_AH_State", IsRequired = true, Order = 11)]
        public string New_AH_State { get; set; }
        [DataMember(Name = "New_AH_City", IsRequired = true, Order = 12)]
        public string New_AH_City { get; set; }
        /// <summary>
        /// There are five contact slots, 1 to 5. They are independent, and the class sets no rule
        /// about which slots are filled first.
        /// </summary>
        [DataMember(Name = "New_AH_Contact_1", IsRequired = true, Order = 13)]
        public string New_AH_Contact_1 { get; set; }
        [DataMember(Name = "New_AH_Contact_2", IsRequired = true, Order = 14)]
        public string New_AH_Contact_2 { get; set; }
        [DataMember(Name = "New_AH_Contact_3", IsRequired = true, Order = 15)]
        public string New_AH_Contact_3 { get; set; }
        [DataMember(Name = "New_AH_Contact_4", IsRequired = true, Order = 16)]
        public string New_AH_Contact_4 { get; set; }
        [DataMember(Name = "New_AH_Contact_5", IsRequired = true, Order = 17)]
        public string New_AH_Contact_5 { get; set; }
        [DataMember(Name = "New_AH_Email", IsRequired = true, Order = 18)]
        public string New_AH_Email { get; set; }
        /// <summary>
        /// Members ending in _YN are strings, not booleans. Any text, including empty or null,
        /// passes through unchanged, so a reader comparing values must deal with the exact text the
        /// producer wrote.
        /// </summary>
        [DataMember(Name = "New_AH_Resident_YN", IsRequired = true, Order = 19)]
        public string New_AH_Resident_YN { get; set; }
        [DataMember(Name = "New_AH_Country_Nationality", IsRequired = true, Order = 20)]
        public string New_AH_Country_Nationality { get; set; }
        /// <summary>
        /// All dates here are strings, so their format is whatever the producer supplies. Nothing
        /// parses them into DateTime, so sorting or comparing two of these values compares text,
        /// not time.
        /// </summary>
        [DataMember(Name = "New_AH_Birth_Date", IsRequired = true, Order = 21)]
        public string New_AH_Birth_Date { get; set; }
        [DataMember(Name = "New_AH_Sub_Status", IsRequired = true, Order = 22)]
        public string New_AH_Sub_Status { get; set; }
        [DataMember(Name = "New_AH_Company_Type", IsRequired = true, Order = 23)]
        public string New_AH_Company_Type { get; set; }
        [DataMember(Name = "New_AH_Country_Registration", IsRequired = true, Order = 24)]
        public string New_AH_Country_Registration { get; set; }
        /// <summary>
        /// The tax field is named Tax_3 and no other tax members exist in this class. It is used as
        /// it stands.
        /// </summary>
        [DataMember(Name = "New_AH_Tax_3", IsRequired = true, Order = 25)]
        public string New_AH_Tax_3 { get; set; }
        [DataMember(Name = "New_AH_Registration_Date", IsRequired = true, Order = 26)]
        public string New_AH_Registration_Date { get; set; }
        /// <summary>
        /// This value and New_AH_IPQ_Last_Update_Date at Order 43 are separate members. The class
        /// does not derive one from the other, so they can disagree within a row.
        /// </summary>
        [DataMember(Name = "New_AH_IPQ_Last_Update_Within_OneYear", IsRequired = true, Order = 27)]
        public string New_AH_IPQ_Last_Update_Within_OneYear { get; set; }
        [DataMember(Name = "New_AH_Risk_Profile_Rating", IsRequired = true, Order = 28)]
        public string New_AH_Risk_Profile_Rating { get; set; }
        [DataMember(Name = "New_AH_Customer_Expected_Time_Horizon", IsRequired = true, Order = 29)]
        public string New_AH_Customer_Expected_Time_Horizon { get; set; }
        [DataMember(Name = "New_AH_Net_Worth_Declaration", IsRequired = true, Order = 30)]
        public string New_AH_Net_Worth_Declaration { get; set; }
        /// <summary>
        /// Age is a string with no numeric range enforced. It is also not computed from
        /// New_AH_Birth_Date or New_DOB, so the producer must keep them consistent if that matters.
        /// </summary>
        [DataMember(Name = "New_AH_Age", IsRequired = true, Order = 31)]
        public string New_AH_Age { get; set; }
        [DataMember(Name = "New_AH_Education_Level", IsRequired = true, Order = 32)]
        public string New_AH_Education_Level { get; set; }
        [DataMember(Name = "New_AH_Visually_Impaired_YN", IsRequired = true, Order = 33)]
        public string New_AH_Visually_Impaired_YN { get; set; }
        /// <summary>
        /// There are three verified flags on the New_ side: the plain one, Flag1 and Flag2. The
        /// Old_ side has only the plain flag at Order 104, so a before-and-after comparison within
        /// one row is possible only for that one.
        /// </summary>
        [DataMember(Name = "New_AH_Verified_YN_Flag", IsRequired = true, Order = 34)]
        public string New_AH_Verified_YN_Flag { get; set; }
        [DataMember(Name = "New_AH_Verified_YN_Flag1", IsRequired = true, Order = 35)]
        public string New_AH_Verified_YN_Flag1 { get; set; }
        [DataMember(Name = "New_AH_Verified_YN_Flag2", IsRequired = true, Order = 36)]
        public string New_AH_Verified_YN_Flag2 { get; set; }
        /// <summary>
        /// The edited, created and verified "by" and "at" pairs are plain strings. Nothing here
        /// ties a "by" value to its matching "at" value.
        /// </summary>
        [DataMember(Name = "New_AH_Edited_By", IsRequired = true, Order = 37)]
        public string New_AH_Edited_By { get; set; }
        [DataMember(Name = "New_AH_Created_By", IsRequired = true, Order = 38)]
        public string New_AH_Created_By { get; set; }
        [DataMember(Name = "New_AH_Verified_By", IsRequired = true, Order = 39)]
        public string New_AH_Verified_By { get; set; }
        [DataMember(Name = "New_AH_Verified_At", IsRequired = true, Order = 40)]
        public string New_AH_Verified_At { get; set; }
        [DataMember(Name = "New_AH_Edited_At", IsRequired = true, Order = 41)]
        public string New_AH_Edited_At { get; set; }
        [DataMember(Name = "New_AH_Created_At", IsRequired = true, Order = 42)]
        public string New_AH_Created_At { get; set; }
        [DataMember(Name = "New_AH_IPQ_Last_Update_Date", IsRequired = true, Order = 43)]
        public string New_AH_IPQ_Last_Update_Date { get; set; }
        /// <summary>
        /// This member's property name and wire Name both start with a lowercase "new". XML element
        /// names are case-sensitive, so a payload element spelled New_AH_Activation_Flag would not
        /// bind here, and the required-member rule would make the read fail.
        /// </summary>
        [DataMember(Name = "new_AH_Activation_Flag", IsRequired = true, Order = 44)]
        public string new_AH_Activation_Flag { get; set; }
        [DataMember(Name = "New_AH_Deactivated_By", IsRequired = true, Order = 45)]
        public string New_AH_Deactivated_By { get; set; }
        /// <summary>
        /// New_SequenceId sits between the two deactivation members in Order, so wire order follows
        /// the Order numbers and not the name groups. A new member added with the next unused
        /// Order, 161, leaves every existing element where clients expect it. Reusing or shifting
        /// numbers moves elements for those clients.
        /// </summary>
        [DataMember(Name = "New_SequenceId", IsRequired = true, Order = 46)]
        public string New_SequenceId { get; set; }
        [DataMember(Name = "New_AH_Deactivated_At", IsRequired = true, Order = 47)]
        public string New_AH_Deactivated_At { get; set; }
        /// <summary>
        /// The audit ID, IUD type, old/new flag and audit action time and user appear on both
        /// sides, Orders 48 to 52 here and 116 to 120 for Old_. Each side therefore carries its own
        /// audit metadata, and this class does not check that the two sides match.
        /// </summary>
        [DataMember(Name = "New_AuditID", IsRequired = true, Order = 48)]
        public string New_AuditID { get; set; }
        [DataMember(Name = "New_IUDType", IsRequired = true, Order = 49)]
        public string New_IUDType { get; set; }
        [DataMember(Name = "New_Old_New_Flag", IsRequired = true, Order = 50)]
        public string New_Old_New_Flag { get; set; }
        [DataMember(Name = "New_AuditActionAt", IsRequired = true, Order = 51)]
        public string New_AuditActionAt { get; set; }
        [DataMember(Name = "New_AuditActionBy", IsRequired = true, Order = 52)]
        public string New_AuditActionBy { get; set; }
        /// <summary>
        /// The professional-investor "pending" value is a string like the other _YN members. Its
        /// Old_ counterpart is at Order 121.
        /// </summary>
        [DataMember(Name = "New_AH_Professional_Investor_YN_Pending", IsRequired = true, Order = 53)]
        public string New_AH_Professional_Investor_YN_Pending { get; set; }
        /// <summary>
        /// The officer name slots go from the unnumbered one through Name3. They are four
        /// independent members with no order of filling enforced.
        /// </summary>
        [DataMember(Name = "New_AH_Officer_Name", IsRequired = true, Order = 54)]
        public string New_AH_Officer_Name { get; set; }
        [DataMember(Name = "New_AH_Officer_Name1", IsRequired = true, Order = 55)]
        public string New_AH_Officer_Name1 { get; set; }
        [DataMember(Name = "New_AH_Officer_Name2", IsRequired = true, Order = 56)]
        public string New_AH_Officer_Name2 { get; set; }
        [DataMember(Name = "New_AH_Officer_Name3", IsRequired = true, Order = 57)]
        public string New_AH_Officer_Name3 { get; set; }
        [DataMember(Name = "New_AH_Customer_Source_Channel", IsRequired = true, Order = 58)]
        public string New_AH_Customer_Source_Channel { get; set; }
        [DataMember(Name = "New_AH_Customer_Type", IsRequired = true, Order = 59)]
        public string New_AH_Customer_Type { get; set; }
        [DataMember(Name = "New_AH_Involved_Party_Type", IsRequired = true, Order = 60)]
        public string New_AH_Involved_Party_Type { get; set; }
        [DataMember(Name = "New_AH_Business_Type", IsRequired = true, Order = 61)]
        public string New_AH_Business_Type { get; set; }
        [DataMember(Name = "New_AH_Allocation_Code", IsRequired = true, Order = 62)]
        public string New_AH_Allocation_Code { get; set; }
        [DataMember(Name = "New_AH_Industry_Code", IsRequired = true, Order = 63)]
        public string New_AH_Industry_Code { get; set; }
        [DataMember(Name = "New_AH_Customer_Segment", IsRequired = true, Order = 64)]
        public string New_AH_Customer_Segment { get; set; }
        [DataMember(Name = "New_AH_Risk_Profile_Level", IsRequired = true, Order = 65)]
        public string New_AH_Risk_Profile_Level { get; set; }
        [DataMember(Name = "New_AH_Risk_Reason", IsRequired = true, Order = 66)]
        public string New_AH_Risk_Reason { get; set; }
        /// <summary>
        /// This name has no AH_ segment and is written exactly as shown. Its Old_ counterpart,
        /// Old_Intra_Group_Code, is at Order 135.
        /// </summary>
        [DataMember(Name = "New_Intra_Group_Code", IsRequired = true, Order = 67)]
        public string New_Intra_Group_Code { get; set; }
        /// <summary>
        /// Order 68 closes the first New_ group, and the Old_ group starts right after at 69.
        /// </summary>
        [DataMember(Name = "New_AH_GoodGuy_Flag", IsRequired = true, Order = 68)]
        public string New_AH_GoodGuy_Flag { get; set; }
        /// <summary>
        /// The Old_ group largely repeats the New_ group member for member, in the same sequence.
        /// The differences are these: Old_SequenceId comes at 80, between country and state; two
        /// last-transaction members appear only here; and the extra verified flags 1 and 2 have no
        /// Old_ version.
        /// </summary>
        [DataMember(Name = "Old_AH_ID", IsRequired = true, Order = 69)]
        public string Old_AH_ID { get; set; }
        [DataMember(Name = "Old_AH_Name", IsRequired = true, Order = 70)]
        public string Old_AH_Name { get; set; }
        [DataMember(Name = "Old_AH_CIF_No", IsRequired = true, Order = 71)]
        public string Old_AH_CIF_No { get; set; }
        [DataMember(Name = "Old_AH_Doc_Type", IsRequired = true, Order = 72)]
        public string Old_AH_Doc_Type { get; set; }
        [DataMember(Name = "Old_AH_Doc_ID", IsRequired = true, Order = 73)]
        public string Old_AH_Doc_ID { get; set; }
        [DataMember(Name = "Old_AH_Type_1", IsRequired = true, Order = 74)]
        public string Old_AH_Type_1 { get; set; }
        [DataMember(Name = "Old_AH_Address_1", IsRequired = true, Order = 75)]
        public string Old_AH_Address_1 { get; set; }
        [DataMember(Name = "Old_AH_Address_2", IsRequired = true, Order = 76)]
        public string Old_AH_Address_2 { get; set; }
        [DataMember(Name = "Old_AH_Address_3", IsRequired = true, Order = 77)]
        public string Old_AH_Address_3 { get; set; }
        [DataMember(Name = "Old_AH_Address_4", IsRequired = true, Order = 78)]
        public string Old_AH_Address_4 { get; set; }
        [DataMember(Name = "Old_AH_Country", IsRequired = true, Order = 79)]
        public string Old_AH_Country { get; set; }
        /// <summary>
        /// In the New_ group, New_SequenceId sits near the end at Order 46. Here it falls between
        /// Old_AH_Country and Old_AH_State, so the two groups do not line up position for position.
        /// </summary>
        [DataMember(Name = "Old_SequenceId", IsRequired = true, Order = 80)]
        public string Old_SequenceId { get; set; }
        [DataMember(Name = "Old_AH_State", IsRequired = true, Order = 81)]
        public string Old_AH_State { get; set; }
        [DataMember(Name = "Old_AH_City", IsRequired = true, Order = 82)]
        public string Old_AH_City { get; set; }
        [DataMember(Name = "Old_AH_Contact_1", IsRequired = true, Order = 83)]
        public string Old_AH_Contact_1 { get; set; }
        [DataMember(Name = "Old_AH_Contact_2", IsRequired = true, Order = 84)]
        public string Old_AH_Contact_2 { get; set; }
        [DataMember(Name = "Old_AH_Contact_3", IsRequired = true, Order = 85)]
        public string Old_AH_Contact_3 { get; set; }
        [DataMember(Name = "Old_AH_Contact_4", IsRequired = true, Order = 86)]
        public string Old_AH_Contact_4 { get; set; }
        [DataMember(Name = "Old_AH_Contact_5", IsRequired = true, Order = 87)]
        public string Old_AH_Contact_5 { get; set; }
        [DataMember(Name = "Old_AH_Email", IsRequired = true, Order = 88)]
        public string Old_AH_Email { get; set; }
        /// <summary>
        /// As on the New_ side, the _YN, date and age values are carried as unparsed strings.
        /// </summary>
        [DataMember(Name = "Old_AH_Resident_YN", IsRequired = true, Order = 89)]
        public string Old_AH_Resident_YN { get; set; }
        [DataMember(Name = "Old_AH_Country_Nationality", IsRequired = true, Order = 90)]
        public string Old_AH_Country_Nationality { get; set; }
        [DataMember(Name = "Old_AH_Birth_Date", IsRequired = true, Order = 91)]
        public string Old_AH_Birth_Date { get; set; }
        [DataMember(Name = "Old_AH_Sub_Status", IsRequired = true, Order = 92)]
        public string Old_AH_Sub_Status { get; set; }
        [DataMember(Name = "Old_AH_Company_Type", IsRequired = true, Order = 93)]
        public string Old_AH_Company_Type { get; set; }
        [DataMember(Name = "Old_AH_Country_Registration", IsRequired = true, Order = 94)]
        public string Old_AH_Country_Registration { get; set; }
        [DataMember(Name = "Old_AH_Tax_3", IsRequired = true, Order = 95)]
        public string Old_AH_Tax_3 { get; set; }
        [DataMember(Name = "Old_AH_Registration_Date", IsRequired = true, Order = 96)]
        public string Old_AH_Registration_Date { get; set; }
        [DataMember(Name = "Old_AH_IPQ_Last_Update_Within_OneYear", IsRequired = true, Order = 97)]
        public string Old_AH_IPQ_Last_Update_Within_OneYear { get; set; }
        [DataMember(Name = "Old_AH_Risk_Profile_Rating", IsRequired = true, Order = 98)]
        public string Old_AH_Risk_Profile_Rating { get; set; }
        [DataMember(Name = "Old_AH_Customer_Expected_Time_Horizon", IsRequired = true, Order = 99)]
        public string Old_AH_Customer_Expected_Time_Horizon { get; set; }
        [DataMember(Name = "Old_AH_Net_Worth_Declaration", IsRequired = true, Order = 100)]
        public string Old_AH_Net_Worth_Declaration { get; set; }
        [DataMember(Name = "Old_AH_Age", IsRequired = true, Order = 101)]
        public string Old_AH_Age { get; set; }
        [DataMember(Name = "Old_AH_Education_Level", IsRequired = true, Order = 102)]
        public string Old_AH_Education_Level { get; set; }
        [DataMember(Name = "Old_AH_Visually_Impaired_YN", IsRequired = true, Order = 103)]
        public string Old_AH_Visually_Impaired_YN { get; set; }
        [DataMember(Name = "Old_AH_Verified_YN_Flag", IsRequired = true, Order = 104)]
        public string Old_AH_Verified_YN_Flag { get; set; }
        /// <summary>
        /// The pending and settled last-transaction values exist only on the Old_ side. A New_ row
        /// has no member to receive them.
        /// </summary>
        [DataMember(Name = "Old_AH_Last_Txn_In_Past_Three_Years_Pending", IsRequired = true, Order = 105)]
        public string Old_AH_Last_Txn_In_Past_Three_Years_Pending { get; set; }
        [DataMember(Name = "Old_AH_Last_Txn_In_Past_Three_Years", IsRequired = true, Order = 106)]
        public string Old_AH_Last_Txn_In_Past_Three_Years { get; set; }
        [DataMember(Name = "Old_AH_Edited_By", IsRequired = true, Order = 107)]
        public string Old_AH_Edited_By { get; set; }
        [DataMember(Name = "Old_AH_Created_By", IsRequired = true, Order = 108)]
        public string Old_AH_Created_By { get; set; }
        [DataMember(Name = "Old_AH_Verified_By", IsRequired = true, Order = 109)]
        public string Old_AH_Verified_By { get; set; }
        [DataMember(Name = "Old_AH_Verified_At", IsRequired = true, Order = 110)]
        public string Old_AH_Verified_At { get; set; }
        [DataMember(Name = "Old_AH_Edited_At", IsRequired = true, Order = 111)]
        public string Old_AH_Edited_At { get; set; }
        [DataMember(Name = "Old_AH_Created_At", IsRequired = true, Order = 112)]
        public string Old_AH_Created_At { get; set; }
        [DataMember(Name = "Old_AH_IPQ_Last_Update_Date", IsRequired = true, Order = 113)]
        public string Old_AH_IPQ_Last_Update_Date { get; set; }
        [DataMember(Name = "Old_AH_Activation_Flag", IsRequired = true, Order = 114)]
        public string Old_AH_Activation_Flag { get; set; }
        [DataMember(Name = "Old_AH_Deactivated_By", IsRequired = true, Order = 115)]
        public string Old_AH_Deactivated_By { get; set; }
        [DataMember(Name = "Old_AH_Deactivated_At", IsRequired = true, Order = 0)]
        public string Old_AH_Deactivated_At { get; set; }
        /// <summary>
        /// The Old_ audit metadata runs from Order 116 to 120, matching New_ Orders 48 to 52 field
        /// for field.
        /// </summary>
        [DataMember(Name = "Old_AuditID", IsRequired = true, Order = 116)]
        public string Old_AuditID { get; set; }
        [DataMember(Name = "Old_IUDType", IsRequired = true, Order = 117)]
        public string Old_IUDType { get; set; }
        [DataMember(Name = "Old_Old_New_Flag", IsRequired = true, Order = 118)]
        public string Old_Old_New_Flag { get; set; }
        [DataMember(Name = "Old_AuditActionAt", IsRequired = true, Order = 119)]
        public string Old_AuditActionAt { get; set; }
        [DataMember(Name = "Old_AuditActionBy", IsRequired = true, Order = 120)]
        public string Old_AuditActionBy { get; set; }
        /// <summary>
        /// Old_ investor, officer and classification members from Order 121 to 136 mirror New_
        /// Orders 53 to 68 in the same sequence.
        /// </summary>
        [DataMember(Name = "Old_AH_Professional_Investor_YN_Pending", IsRequired = true, Order = 121)]
        public string Old_AH_Professional_Investor_YN_Pending { get; set; }
        [DataMember(Name = "Old_AH_Officer_Name", IsRequired = true, Order = 122)]
        public string Old_AH_Officer_Name { get; set; }
        [DataMember(Name = "Old_AH_Officer_Name1", IsRequired = true, Order = 123)]
        public string Old_AH_Officer_Name1 { get; set; }
        [DataMember(Name = "Old_AH_Officer_Name2", IsRequired = true, Order = 124)]
        public string Old_AH_Officer_Name2 { get; set; }
        [DataMember(Name = "Old_AH_Officer_Name3", IsRequired = true, Order = 125)]
        public string Old_AH_Officer_Name3 { get; set; }
        [DataMember(Name = "Old_AH_Customer_Source_Channel", IsRequired = true, Order = 126)]
        public string Old_AH_Customer_Source_Channel { get; set; }
        [DataMember(Name = "Old_AH_Customer_Type", IsRequired = true, Order = 127)]
        public string Old_AH_Customer_Type { get; set; }
        [DataMember(Name = "Old_AH_Involved_Party_Type", IsRequired = true, Order = 128)]
        public string Old_AH_Involved_Party_Type { get; set; }
        [DataMember(Name = "Old_AH_Business_Type", IsRequired = true, Order = 129)]
        public string Old_AH_Business_Type { get; set; }
        [DataMember(Name = "Old_AH_Allocation_Code", IsRequired = true, Order = 130)]
        public string Old_AH_Allocation_Code { get; set; }
        [DataMember(Name = "Old_AH_Industry_Code", IsRequired = true, Order = 131)]
        public string Old_AH_Industry_Code { get; set; }
        [DataMember(Name = "Old_AH_Customer_Segment", IsRequired = true, Order = 132)]
        public string Old_AH_Customer_Segment { get; set; }
        [DataMember(Name = "Old_AH_Risk_Profile_Level", IsRequired = true, Order = 133)]
        public string Old_AH_Risk_Profile_Level { get; set; }
        [DataMember(Name = "Old_AH_Risk_Reason", IsRequired = true, Order = 134)]
        public string Old_AH_Risk_Reason { get; set; }
        [DataMember(Name = "Old_Intra_Group_Code", IsRequired = true, Order = 135)]
        public string Old_Intra_Group_Code { get; set; }
        /// <summary>
        /// Order 136 ends the Old_ group that mirrors the first New_ group. The members that follow
        /// form a second set without the AH_ segment.
        /// </summary>
        [DataMember(Name = "Old_AH_GoodGuy_Flag", IsRequired = true, Order = 136)]
        public string Old_AH_GoodGuy_Flag { get; set; }
        /// <summary>
        /// A second New_ group runs from Order 137 to 146, and its Old_ counterparts follow from
        /// 147 to 156. These are separate members from the AH_ ones.
        /// </summary>
        [DataMember(Name = "New_Race_Code", IsRequired = true, Order = 137)]
        public string New_Race_Code { get; set; }
        [DataMember(Name = "New_SBU_Code", IsRequired = true, Order = 138)]
        public string New_SBU_Code { get; set; }
        [DataMember(Name = "New_Class_Type", IsRequired = true, Order = 139)]
        public string New_Class_Type { get; set; }
        [DataMember(Name = "New_VIP_Code", IsRequired = true, Order = 140)]
        public string New_VIP_Code { get; set; }
        [DataMember(Name = "New_Occupational_Code", IsRequired = true, Order = 141)]
        public string New_Occupational_Code { get; set; }
        /// <summary>
        /// New_Customer_Segment is a different member from New_AH_Customer_Segment at Order 64.
        /// Both are serialized, and nothing here copies one into the other.
        /// </summary>
        [DataMember(Name = "New_Customer_Segment", IsRequired = true, Order = 142)]
        public string New_Customer_Segment { get; set; }
        [DataMember(Name = "New_Constitutional_Code", IsRequired = true, Order = 143)]
        public string New_Constitutional_Code { get; set; }
        /// <summary>
        /// New_DOB is separate from New_AH_Birth_Date at Order 21. Both travel as text, so the
        /// producer decides whether they agree.
        /// </summary>
        [DataMember(Name = "New_DOB", IsRequired = true, Order = 144)]
        public string New_DOB { get; set; }
        [DataMember(Name = "New_Phone_Banking_ID", IsRequired = true, Order = 145)]
        public string New_Phone_Banking_ID { get; set; }
        [DataMember(Name = "New_Profile_Creation_Date", IsRequired = true, Order = 146)]
        public string New_Profile_Creation_Date { get; set; }
        /// <summary>
        /// Old_ counterparts of the second group keep the same sequence as Orders 137 to 146: race,
        /// SBU, class type, VIP, occupational, segment, constitutional, date of birth, phone
        /// banking ID and profile creation date.
        /// </summary>
        [DataMember(Name = "Old_Race_Code", IsRequired = true, Order = 147)]
        public string Old_Race_Code { get; set; }
        [DataMember(Name = "Old_SBU_Code", IsRequired = true, Order = 148)]
        public string Old_SBU_Code { get; set; }
        [DataMember(Name = "Old_Class_Type", IsRequired = true, Order = 149)]
        public string Old_Class_Type { get; set; }
        [DataMember(Name = "Old_VIP_Code", IsRequired = true, Order = 150)]
        public string Old_VIP_Code { get; set; }
        [DataMember(Name = "Old_Occupational_Code", IsRequired = true, Order = 151)]
        public string Old_Occupational_Code { get; set; }
        [DataMember(Name = "Old_Customer_Segment", IsRequired = true, Order = 152)]
        public string Old_Customer_Segment { get; set; }
        [DataMember(Name = "Old_Constitutional_Code", IsRequired = true, Order = 153)]
        public string Old_Constitutional_Code { get; set; }
        [DataMember(Name = "Old_DOB", IsRequired = true, Order = 154)]
        public string Old_DOB { get; set; }
        [DataMember(Name = "Old_Phone_Banking_ID", IsRequired = true, Order = 155)]
        public string Old_Phone_Banking_ID { get; set; }
        [DataMember(Name = "Old_Profile_Creation_Date", IsRequired = true, Order = 156)]
        public string Old_Profile_Creation_Date { get; set; }
        /// <summary>
        /// From here the pairs switch layout: each Old_ member comes directly before its New_
        /// member, Old at 157 and New at 158, instead of grouping all New_ members first.
        /// </summary>
        [DataMember(Name = "Old_Alternate_Doc_ID_DOC_Type", IsRequired = true, Order = 157)]
        public string Old_Alternate_Doc_ID_DOC_Type { get; set; }
        [DataMember(Name = "New_Alternate_Doc_ID_DOC_Type", IsRequired = true, Order = 158)]
        public string New_Alternate_Doc_ID_DOC_Type { get; set; }
        /// <summary>
        /// The citizen code pair follows the same Old-then-New layout as the alternate document
        /// pair.
        /// </summary>
        [DataMember(Name = "Old_Citizen_Code", IsRequired = true, Order = 159)]
        public string Old_Citizen_Code { get; set; }
        /// <summary>
        /// Order 160 is the highest in use. Appending a new member at 161 or above keeps every
        /// existing element in its current place.
        /// </summary>
        [DataMember(Name = "New_Citizen_Code", IsRequired = true, Order = 160)]
        public string New_Citizen_Code { get; set; }
    }
}
