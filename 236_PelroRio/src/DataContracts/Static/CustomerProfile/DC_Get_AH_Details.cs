/*
 * Holds one flat record of 185 properties for a single profile and is passed through the data
 * contract serializer with no logic of its own. Every property is a DataMember with no Name or
 * Order, so each wire name is exactly the property name, and members are written in alphabetical
 * order rather than declaration order. String and nullable members come back null when absent from
 * a message. Int64, int, decimal and float members fall back to zero instead. Renaming, retyping
 * or removing any property changes the contract and breaks peers that still use the old shape.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// With no Name or Namespace given, the contract takes its name from the class and its
    /// namespace from the CLR namespace, so moving or renaming the class changes what peers must
    /// match.
    /// </summary>
    [DataContract()]
    public class DC_Get_AH_Details
    {
        /// <summary>
        /// Int64 is a value type, so an absent id deserializes as 0, and a reader cannot tell that
        /// apart from an explicit 0.
        /// </summary>
        [DataMember()]
        public Int64 AH_ID { get; set; }
        [DataMember()]
        public string AH_Doc_Type { get; set; }
        [DataMember()]
        public string AH_Doc_ID { get; set; }
        [DataMember()]
        public string AH_Name { get; set; }
        [DataMember()]
        public string AH_Prefix { get; set; }
        [DataMember()]
        public string AH_Type_1 { get; set; }
        [DataMember()]
        public string AH_Type_2 { get; set; }
        [DataMember()]
        public string AH_Address_1 { get; set; }
        [DataMember()]
        public string AH_Address_2 { get; set; }
        [DataMember()]
        public string AH_Address_3 { get; set; }
        [DataMember()]
        public string AH_Address_4 { get; set; }
        [DataMember()]
        public string AH_Contact_1 { get; set; }
        [DataMember()]
        public string AH_Contact_2 { get; set; }
        [DataMember()]
        public string AH_Contact_3 { get; set; }
        [DataMember()]
        public string AH_Contact_4 { get; set; }
        [DataMember()]
        public string AH_Contact_5 { get; set; }
        [DataMember()]
        public string AH_Contact_6 { get; set; }
        [DataMember()]
        public string AH_Email { get; set; }
        [DataMember()]
        public string AH_Tax_1 { get; set; }
        [DataMember()]
        public string AH_Tax_2 { get; set; }
        [DataMember()]
        public string AH_Tax_3 { get; set; }
        /// <summary>
        /// Nullable, so an unknown date travels as nil instead of DateTime.MinValue; readers must
        /// check HasValue before using it.
        /// </summary>
        [DataMember()]
        public DateTime? AH_Birth_Date { get; set; }
        [DataMember()]
        public string AH_Country_Nationality { get; set; }
        [DataMember()]
        public string AH_Country_Residence { get; set; }
        [DataMember()]
        public string AH_Company_Type { get; set; }
        [DataMember()]
        public string AH_Country_Registration { get; set; }
        [DataMember()]
        public DateTime? AH_Registration_Date { get; set; }
        [DataMember()]
        public string AH_Signature_Link { get; set; }
        [DataMember()]
        public string AH_Created_By { get; set; }
        /// <summary>
        /// Created and verified timestamps are DateTime?, so either can be null on its own; nothing
        /// here requires them to be set together or in order.
        /// </summary>
        [DataMember()]
        public DateTime? AH_Created_At { get; set; }
        [DataMember()]
        public string AH_Verified_By { get; set; }
        [DataMember()]
        public DateTime? AH_Verified_At { get; set; }
        /// <summary>
        /// This flag and the activation flag below are int rather than bool, so any integer passes
        /// through unchecked, while the later YN-named members are strings with no fixed values.
        /// </summary>
        [DataMember()]
        public int AH_Verified_YN_Flag { get; set; }
        [DataMember()]
        public int AH_Activation_Flag { get; set; }
        [DataMember()]
        public string AH_Misc_1 { get; set; }
        [DataMember()]
        public string AH_Misc_2 { get; set; }
        [DataMember()]
        public string AH_Misc_3 { get; set; }
        [DataMember()]
        public string AH_Misc_4 { get; set; }
        [DataMember()]
        public string AH_Misc_5 { get; set; }
        [DataMember()]
        public string AH_Misc_6 { get; set; }
        [DataMember()]
        public string AH_Misc_7 { get; set; }
        [DataMember()]
        public string AH_Misc_8 { get; set; }
        [DataMember()]
        public string AH_Misc_9 { get; set; }
        [DataMember()]
        public string AH_Edited_By { get; set; }
        [DataMember()]
        public DateTime? AH_Edited_At { get; set; }
        /// <summary>
        /// Like the other Int64 identifiers in this type, an absent entity id reads as 0 after
        /// deserialization.
        /// </summary>
        [DataMember()]
        public Int64 AH_Entity_Id { get; set; }
        [DataMember()]
        public string AH_City { get; set; }
        [DataMember()]
        public string AH_State { get; set; }
        [DataMember()]
        public string AH_Country { get; set; }
        [DataMember()]
        public DateTime? AH_Deactivated_At { get; set; }
        [DataMember()]
        public string AH_Deactivated_By { get; set; }
        [DataMember()]
        public string AH_Sub_Status { get; set; }
        [DataMember()]
        public string AH_Salutation { get; set; }
        [DataMember()]
        public string AH_Occupation_Business_Code { get; set; }
        [DataMember()]
        public string AH_State_Code { get; set; }
        [DataMember()]
        public string AH_Foreign_Address_YN { get; set; }
        [DataMember()]
        public string AH_Alternate_Doc_Type { get; set; }
        [DataMember()]
        public string AH_Alternate_Doc_ID { get; set; }
        [DataMember()]
        public string AH_VIP_Code { get; set; }
        [DataMember()]
        public string AH_Class_Type { get; set; }
        [DataMember()]
        public string AH_CIF_No { get; set; }
        /// <summary>
        /// AH_CounterParty_ID and AH_PCM_ID are Int64 and default to 0, unlike identifiers held as
        /// strings elsewhere in this type.
        /// </summary>
        [DataMember()]
        public Int64 AH_CounterParty_ID { get; set; }
        [DataMember()]
        public string AH_SBU_Code { get; set; }
        [DataMember()]
        public Int64 AH_PCM_ID { get; set; }
        [DataMember()]
        public string AH_Industry_Code { get; set; }
        [DataMember()]
        public string AH_Issue_Country { get; set; }
        [DataMember()]
        public string AH_Country_Exposure { get; set; }
        [DataMember()]
        public string AH_Rel_Manager { get; set; }
        [DataMember()]
        public string AH_Resident_YN { get; set; }
        [DataMember()]
        public string AH_SSI_Sync_YN { get; set; }
        /// <summary>
        /// Unlike the DateTime? audit members, this timestamp and many IPQ dates below are plain
        /// strings, so their format is whatever the sender writes; nothing here parses or checks
        /// them.
        /// </summary>
        [DataMember()]
        public string AH_SSI_Sync_YN_Edited_At { get; set; }
        [DataMember()]
        public string AH_SSI_Sync_YN_Edited_By { get; set; }
        [DataMember()]
        public string AH_Old_New_Flag { get; set; }
        [DataMember()]
        public string AH_IPQ_Last_Update_Date { get; set; }
        [DataMember()]
        public string AH_IPQ_Last_Update_Within_OneYear { get; set; }
        [DataMember()]
        public string AH_Risk_Profile_Rating { get; set; }
        [DataMember()]
        public string AH_Customer_Expected_Time_Horizon { get; set; }
        [DataMember()]
        public string AH_Net_Worth_Declaration { get; set; }
        /// <summary>
        /// AH_Age is a string and is not derived from AH_Birth_Date, so the two values can
        /// disagree.
        /// </summary>
        [DataMember()]
        public string AH_Age { get; set; }
        [DataMember()]
        public string AH_Education_Level { get; set; }
        [DataMember()]
        public string AH_Visually_Impaired_YN { get; set; }
        [DataMember()]
        public string AH_Professional_Investor_YN { get; set; }
        [DataMember()]
        public string AH_Last_Txn_In_Past_Three_Years { get; set; }
        [DataMember()]
        public string AH_IPQ_Edited_At { get; set; }
        [DataMember()]
        public string AH_IPQ_Edited_By { get; set; }
        [DataMember()]
        public string AH_PI_YN { get; set; }
        [DataMember()]
        public string AH_IPQ_Last_Review_Date { get; set; }
        [DataMember()]
        public string AH_IPQ_Last_Txn_Date { get; set; }
        [DataMember()]
        public string AH_Customer_Business_Unit { get; set; }
        [DataMember()]
        public string AH_Risk_Suitability_Level { get; set; }
        [DataMember()]
        public string AH_Academic_Qualification { get; set; }
        /// <summary>
        /// Three of the four IPQ scores are int and default to 0 when absent.
        /// AH_IPQ_TimeHorizon_Score is a string, so code that adds up the scores must parse that
        /// one value first.
        /// </summary>
        [DataMember()]
        public int AH_IPQ_VisuallyImpaired_Score { get; set; }
        [DataMember()]
        public int AH_IPQ_EducationLevel_Score { get; set; }
        [DataMember()]
        public string AH_IPQ_TimeHorizon_Score { get; set; }
        [DataMember()]
        public int AH_IPQ_NetWorth_Score { get; set; }
        [DataMember()]
        public string AH_IPQ_LastUpdate_NextReview { get; set; }
        [DataMember()]
        public string AH_IPQ_ProfessionalInvestor_NextReview { get; set; }
        [DataMember()]
        public string AH_IPQ_SecurityTransactions_NextReview { get; set; }
        [DataMember()]
        public string AH_IPQ_ProfessionalInvestor_Date { get; set; }
        [DataMember()]
        public string AH_Insert_Source { get; set; }
        [DataMember()]
        public string AH_Update_Source { get; set; }
        [DataMember()]
        public string AH_Input_Source { get; set; }
        [DataMember()]
        public string AH_Update_Mode { get; set; }
        /// <summary>
        /// Each _Pending member repeats the name of an earlier string member, such as
        /// AH_Professional_Investor_YN or AH_IPQ_Last_Txn_Date. Nothing in this type copies or
        /// compares them, so any link between a value and its pending copy lives in the code that
        /// fills them.
        /// </summary>
        [DataMember()]
        public string AH_Professional_Investor_YN_Pending { get; set; }
        [DataMember()]
        public string AH_IPQ_ProfessionalInvestor_Date_Pending { get; set; }
        [DataMember()]
        public string AH_IPQ_ProfessionalInvestor_NextReview_Pending { get; set; }
        [DataMember()]
        public string AH_IPQ_SecurityTransactions_NextReview_Pending { get; set; }
        [DataMember()]
        public string AH_Last_Txn_In_Past_Three_Years_Pending { get; set; }
        [DataMember()]
        public string AH_IPQ_Last_Txn_Date_Pending { get; set; }
        /// <summary>
        /// The collateral amount and facility limit are strings, so they carry no numeric type or
        /// precision and must be parsed before any arithmetic.
        /// </summary>
        [DataMember()]
        public string AH_Collateral_Amt { get; set; }
        [DataMember()]
        public string AH_Facility_Limit { get; set; }
        [DataMember()]
        public string AH_Staff_Indicator { get; set; }
        [DataMember()]
        public string AH_Resident_Status { get; set; }
        [DataMember()]
        public string AH_Race_Code { get; set; }
        [DataMember()]
        public string AH_Sector_Code { get; set; }
        [DataMember()]
        public string AH_Premier_Indicator_YN { get; set; }
        [DataMember()]
        public string AH_Customer_Segment { get; set; }
        [DataMember()]
        public string AH_Schedule_Code { get; set; }
        [DataMember()]
        public string AH_Gender { get; set; }
        /// <summary>
        /// Nullable like the other DateTime? members, so an unset risk-profile update time is null
        /// rather than a default date.
        /// </summary>
        [DataMember()]
        public DateTime? AH_Risk_Profile_UpdateAt { get; set; }
        [DataMember()]
        public string AH_Risk_Profile_UpdateBy { get; set; }
        [DataMember()]
        public string AH_Risk_Profile_Level { get; set; }
        /// <summary>
        /// The version numbers are free text, so comparing two versions is a string comparison
        /// unless a reader parses them.
        /// </summary>
        [DataMember()]
        public string AH_VersionNO { get; set; }
        [DataMember()]
        public string AH_IPQ_Version { get; set; }
        [DataMember()]
        public string AH_CIP_Status { get; set; }
        [DataMember()]
        public string AH_Education_Level2 { get; set; }
        [DataMember()]
        public string AH_Education_Level3 { get; set; }
        [DataMember()]
        public string AH_Updated_From_Service_At { get; set; }
        [DataMember()]
        public string AH_Updated_From_Service_By { get; set; }
        [DataMember()]
        public string AH_Education_Level1 { get; set; }
        [DataMember()]
        public string AH_ExperienceYN { get; set; }
        [DataMember()]
        public string AH_CIF_Updated_At { get; set; }
        [DataMember()]
        public string AH_CIF_Updated_By { get; set; }
        [DataMember()]
        public string AH_CHS_Name { get; set; }
        [DataMember()]
        public string AH_ENG_Name { get; set; }
        /// <summary>
        /// A nullable date; unlike the string IPQ review dates above, it round-trips as a typed
        /// DateTime.
        /// </summary>
        [DataMember()]
        public DateTime? AH_Risk_Score_Next_review_date { get; set; }
        [DataMember()]
        public string AH_Size_Class { get; set; }
        [DataMember()]
        public string AH_Sales_Type { get; set; }
        [DataMember()]
        public string AH_OptInOptOut { get; set; }
        [DataMember()]
        public string AH_OptInOptOut_At { get; set; }
        [DataMember()]
        public string AH_Relationship_No { get; set; }
        [DataMember()]
        public string AH_Customer_Type { get; set; }
        [DataMember()]
        public string AH_Involved_Party_Type { get; set; }
        [DataMember()]
        public string AH_Business_Type { get; set; }
        [DataMember()]
        public string AH_Customer_Source_Channel { get; set; }
        [DataMember()]
        public string AH_Tax_ID { get; set; }
        [DataMember()]
        public string AH_Parent_Company { get; set; }
        [DataMember()]
        public string AH_Allocation_Code { get; set; }
        [DataMember()]
        public string AH_Risk_Reason { get; set; }
        /// <summary>
        /// decimal keeps base-ten fractions exact, so a spread of 0.15 round-trips as 0.15; if
        /// absent it reads 0.
        /// </summary>
        [DataMember()]
        public decimal AH_Suggested_Spread { get; set; }
        /// <summary>
        /// The four officer name members are independent strings with no count or order enforced,
        /// so any of them can be null.
        /// </summary>
        [DataMember()]
        public string AH_Officer_Name { get; set; }
        [DataMember()]
        public string AH_Officer_Name1 { get; set; }
        [DataMember()]
        public string AH_Officer_Name2 { get; set; }
        [DataMember()]
        public string AH_Officer_Name3 { get; set; }
        [DataMember()]
        public string AH_Customer_Tier { get; set; }
        [DataMember()]
        public string AH_Cust_RevalueMethod { get; set; }
        [DataMember()]
        public string AH_Target_Volume { get; set; }
        /// <summary>
        /// This member and several below lack the AH_ prefix. Their wire names are still exactly
        /// the property names, so Country and Country_Name stay separate elements.
        /// </summary>
        [DataMember()]
        public string Intra_Group_Code { get; set; }
        [DataMember()]
        public string AH_Alt_Tax_ID { get; set; }
        [DataMember()]
        public string AH_GoodGuy_Flag { get; set; }
        [DataMember()]
        public string AH_Suspension_Remark { get; set; }
        [DataMember()]
        public string Country_Name { get; set; }
        [DataMember()]
        public string Country { get; set; }
        [DataMember()]
        public string Misc1 { get; set; }
        /// <summary>
        /// CAH_Customer_Id, CAH_Account_Holder_Id and CAH_Sequence_Id are strings here but Int64 in
        /// DC_Get_Account_Names. Moving values between the two types needs parsing or formatting,
        /// and a non-numeric string will not convert.
        /// </summary>
        [DataMember()]
        public string CAH_Customer_Id { get; set; }
        [DataMember()]
        public string CAH_Account_Holder_Id { get; set; }
        [DataMember()]
        public string CAH_Misc2 { get; set; }
        [DataMember()]
        public string CAH_Sequence_Id { get; set; }
        [DataMember()]
        public string AH_LI_Sighted { get; set; }
        [DataMember()]
        public string AH_IMA { get; set; }
        [DataMember()]
        public string AH_UDA { get; set; }
        [DataMember()]
        public string AH_KYC_Status { get; set; }
        [DataMember()]
        public string AH_KYC_Risk_Level { get; set; }
        /// <summary>
        /// A nullable date, so an unset last-update time is null rather than a default value.
        /// </summary>
        [DataMember()]
        public DateTime? AH_Last_CPRA_Update { get; set; }
        [DataMember()]
        public string AH_Age_Doc_Available { get; set; }
        [DataMember()]
        public string AH_Limit_Currency { get; set; }
        /// <summary>
        /// float holds about seven significant digits, so 123456789 stored here comes back as
        /// 123456792. Unlike the decimal spread above, large limits are not exact. The currency is
        /// kept separately in AH_Limit_Currency.
        /// </summary>
        [DataMember()]
        public float AH_Limit_Amount { get; set; }
        [DataMember()]
        public string AH_Business_Group { get; set; }
        [DataMember()]
        public string AH_Geography { get; set; }
        [DataMember()]
        public string AH_KYCReferenceNumber { get; set; }
        [DataMember()]
        public string AH_Call_Indemnity { get; set; }
        [DataMember()]
        public string AH_Mail_Indemnity { get; set; }
        [DataMember()]
        public string AH_Limit_Check_Basis { get; set; }
        [DataMember()]
        public string AH_Segment_MIS_Code { get; set; }
        /// <summary>
        /// Being declared last does not make this member last on the wire: with alphabetical
        /// ordering, AH_Lombard_YN is written before AH_Mail_Indemnity, and all AH_ members come
        /// before CAH_, Country and Misc1.
        /// </summary>
        [DataMember()]
        public string AH_Lombard_YN { get; set; }
    }
}
