/*
 * Holds one account holder's record as a flat set of public fields that a data-contract serializer
 * reads and writes, with no methods or checks beyond the constructor. The constructor puts empty
 * strings in most string fields and leaves dates null, so code using a freshly built instance can
 * read most string members without a null check. Those defaults apply only when the object is
 * created with new. DataContractSerializer builds instances without running constructors, so a
 * deserialized copy holds null or zero for any member missing from the input.
 * Account_Holder_Mandatory_Fields carries settings under many of these same field names.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// With no Name or Namespace given, the contract name is the class name AHInfo and its
    /// namespace comes from the CLR namespace, so renaming or moving the class changes the contract
    /// that the other side must match.
    /// </summary>
    [DataContract]
    public class AHInfo
    {
        /// <summary>
        /// No DataMember here sets Name or Order, so each wire name is the field name exactly as
        /// spelled and cased, and DataContractSerializer writes the members in alphabetical order
        /// rather than declaration order. AH_ID is a long, so a record that never had it assigned
        /// carries 0.
        /// </summary>
        [DataMember]
        public long AH_ID;
        [DataMember]
        public string AH_Doc_Id;
        [DataMember]
        public string AH_Doc_Type;
        [DataMember]
        public string AH_Name;
        [DataMember]
        public string AH_Type_1;
        [DataMember]
        public string AH_Type_2;
        [DataMember]
        public string AH_Address_1;
        [DataMember]
        public string AH_Address_2;
        [DataMember]
        public string AH_Address_3;
        [DataMember]
        public string AH_Address_4;
        /// <summary>
        /// These _WO_gFix lines are strings kept apart from the four address lines above. Nothing
        /// in this class copies one set into the other, so each set has to be filled on its own.
        /// </summary>
        [DataMember]
        public string AH_Address_1_WO_gFix;
        [DataMember]
        public string AH_Address_2_WO_gFix;
        [DataMember]
        public string AH_Address_3_WO_gFix;
        [DataMember]
        public string AH_Address_4_WO_gFix;
        [DataMember]
        public string AH_Contact_1;
        [DataMember]
        public string AH_Contact_2;
        [DataMember]
        public string AH_Contact_3;
        [DataMember]
        public string AH_Contact_4;
        [DataMember]
        public string AH_Contact_5;
        [DataMember]
        public string AH_Contact_6;
        [DataMember]
        public string AH_Email;
        [DataMember]
        public string AH_Tax_1;
        [DataMember]
        public string AH_Tax_2;
        [DataMember]
        public string AH_Tax_3;
        /// <summary>
        /// The birth date is a nullable DateTime that starts null. Unlike the IPQ date fields
        /// further down, which are strings, it can be compared as a date without parsing.
        /// </summary>
        [DataMember]
        public DateTime? AH_Birth_Date;
        [DataMember]
        public string AH_Country_Nationality;
        [DataMember]
        public string AH_Country_Residence;
        [DataMember]
        public string AH_Company_Type;
        [DataMember]
        public string AH_Country_Registration;
        [DataMember]
        public DateTime? AH_Registration_Date;
        [DataMember]
        public string AH_Signature_Link;
        [DataMember]
        public string AH_Created_By;
        [DataMember]
        public DateTime? AH_Created_At;
        [DataMember]
        public string AH_Verified_By;
        [DataMember]
        public DateTime? AH_Verified_At;
        /// <summary>
        /// The verified flag is a string, while AH_Activation_Flag below is an int starting at 0,
        /// so the two flags are read and compared in different ways.
        /// </summary>
        [DataMember]
        public string AH_Verified_YN_FLag;
        [DataMember]
        public int AH_Activation_Flag;
        [DataMember]
        public string AH_Misc_1;
        [DataMember]
        public string AH_Misc_2;
        [DataMember]
        public string AH_Misc_3;
        [DataMember]
        public string AH_Misc_4;
        [DataMember]
        public string AH_Misc_5;
        [DataMember]
        public string AH_Misc_6;
        [DataMember]
        public string AH_Misc_7;
        [DataMember]
        public string AH_Misc_8;
        [DataMember]
        public string AH_Misc_9;
        [DataMember]
        public string AH_ReDisable;
        [DataMember]
        public string AH_Edited_By;
        [DataMember]
        public DateTime? AH_Edited_At;
        [DataMember]
        public string AH_Old_AH_Name;
        [DataMember]
        public string AH_Old_Doc_Type;
        [DataMember]
        public string AH_Old_Doc_Id;
        /// <summary>
        /// AH_Entity_Id, like AH_ID and AH_CounterParty_ID, is a non-nullable long, so an unset
        /// value can only show as 0.
        /// </summary>
        [DataMember]
        public long AH_Entity_Id;
        [DataMember]
        public DateTime? AH_Deactivated_At;
        [DataMember]
        public string AH_Deactivated_By;

        /// <summary>
        /// City and state come in plain and _WO_gFix pairs, matching the address lines, and all
        /// four start as empty strings.
        /// </summary>
        [DataMember]
        public string AH_City;
        [DataMember]
        public string AH_State;
        [DataMember]
        public string AH_City_WO_gFix;
        [DataMember]
        public string AH_State_WO_gFix;
        [DataMember]
        public string AH_Sub_Status;
        [DataMember]
        public string AH_Country;
        /// <summary>
        /// AH_Address_Changed and AH_Salutation_Changed are the only bool members. They start
        /// false, and nothing in this class sets them when the address or salutation fields are
        /// assigned.
        /// </summary>
        [DataMember]
        public bool AH_Address_Changed;
        [DataMember]
        public string AH_Occupation_Business_Code;
        [DataMember]
        public string AH_Salutation;
        [DataMember]
        public bool AH_Salutation_Changed;
        [DataMember]
        public string AH_Alternate_Doc_ID;
        [DataMember]
        public string AH_Alternate_Doc_Type;
        [DataMember]
        public string AH_VIP_Code;
        [DataMember]
        public string AH_Class_Type;
        [DataMember]
        public string AH_CIF_No;
        [DataMember]
        public string AH_State_Code;
        [DataMember]
        public string AH_Old_CIF_No;
        [DataMember]
        public string AH_SBU_Code;
        [DataMember]
        public long AH_CounterParty_ID;
        /// <summary>
        /// AH_Catergory_ID is the only nullable numeric member and starts null, so readers have to
        /// handle a missing value here, unlike the long IDs, which default to 0.
        /// </summary>
        [DataMember]
        public long? AH_Catergory_ID;
        [DataMember]
        public string AH_Foreign_Address_YN;
        [DataMember]
        public string AH_Old_New_Flag;
        [DataMember]
        public string AH_Input_Source;
        [DataMember]
        public string AH_Update_Source;
        [DataMember]
        public string AH_IPQ_Last_Update_Within_OneYear;
        /// <summary>
        /// The IPQ dates, next-review dates and scores in this block are plain strings, so no
        /// format is enforced. Any code that parses them has to cope with the empty string the
        /// constructor leaves in them.
        /// </summary>
        [DataMember]
        public string AH_IPQ_Last_Update_Date;
        [DataMember]
        public string AH_IPQ_LastUpdate_NextReview;
        [DataMember]
        public string AH_Risk_Profile_Rating;
        [DataMember]
        public string AH_Customer_Expected_Time_Horizon;
        [DataMember]
        public string AH_Net_Worth_Declaration;
        [DataMember]
        public string AH_Age;
        [DataMember]
        public string AH_Education_Level;
        [DataMember]
        public string AH_Visually_Impaired_YN;
        [DataMember]
        public string AH_Professional_Investor_YN;
        [DataMember]
        public string AH_IPQ_ProfessionalInvestor_Date;
        [DataMember]
        public string AH_IPQ_ProfessionalInvestor_NextReview;
        [DataMember]
        public string AH_Last_Txn_In_Past_Three_Years;
        [DataMember]
        public string AH_IPQ_Last_Txn_Date;
        [DataMember]
        public string AH_IPQ_SecurityTransactions_NextReview;
        [DataMember]
        public string AH_IPQ_EducationLevel_Score;
        [DataMember]
        public string AH_IPQ_TimeHorizon_Score;
        /// <summary>
        /// Collateral and facility limit amounts are strings too, while AH_Limit_Amount further
        /// down is a float, so any arithmetic on these needs a parse first.
        /// </summary>
        [DataMember]
        public string AH_Collateral_Amt;
        [DataMember]
        public string AH_Facility_Limit;
        [DataMember]
        public string AH_Staff_Indicator;
        [DataMember]
        public string AH_Race_Code;
        [DataMember]
        public string AH_Sector_Code;
        [DataMember]
        public string AH_Schedule_Code;
        [DataMember]
        public string AH_Premier_Indicator_YN;
        [DataMember]
        public string AH_Customer_Segment;
        /// <summary>
        /// This member's name is lower case. Since DataMember takes the field name as the wire
        /// name, the serialized key is ah_resident_yn, not AH_Resident_YN, and renaming the field
        /// changes which input binds to it.
        /// </summary>
        [DataMember]
        public string ah_resident_yn;
        [DataMember]
        public string AH_Gender;
        [DataMember]
        public string AH_Relationship_No;
        [DataMember]
        public string AH_Old_Relationship_No;
        [DataMember]
        public string AHI_Processed_YN;
        [DataMember]
        public string AH_Customer_Type;
        [DataMember]
        public string AH_Involved_Party_Type;
        [DataMember]
        public string AH_Business_Type;
        [DataMember]
        public string AH_Customer_Source_Channel;
        [DataMember]
        public string AH_Tax_ID;
        [DataMember]
        public string AH_Alt_Tax_ID;
        [DataMember]
        public string AH_Parent_Company;
        [DataMember]
        public string AH_Allocation_Code;
        [DataMember]
        public string AH_Risk_Profile_Level;
        [DataMember]
        public string AH_Risk_Reason;
        /// <summary>
        /// AH_Suggested_Spread is the only string the constructor sets to a non-empty value, "0",
        /// so parsing it on a new instance gives zero rather than failing on an empty string.
        /// </summary>
        [DataMember]
        public string AH_Suggested_Spread;
        [DataMember]
        public string AH_Industry_Code;

        [DataMember]
        public string AH_Officer_Name;
        [DataMember]
        public string AH_Officer_Name1;
        [DataMember]
        public string AH_Officer_Name2;
        [DataMember]
        public string AH_Officer_Name3;
        [DataMember]
        public string AH_Customer_tier;
        [DataMember]
        public string AH_Cust_RevalueMethod;
        [DataMember]
        public string AH_Target_Volume;
        [DataMember]
        public string Intra_Group_Code;
        /// <summary>
        /// The constructor does not assign AH_Issue_Country, AH_Country_Exposure, AH_Update_Mode or
        /// AH_Insert_Source. On a new instance they are null, not empty like the strings around
        /// them, while AH_PCM_ID still starts at 0 as a long.
        /// </summary>
        [DataMember]
        public string AH_Issue_Country;
        [DataMember]
        public string AH_Country_Exposure;
        [DataMember]
        public long AH_PCM_ID;
        [DataMember]
        public string AH_Update_Mode;
        [DataMember]
        public string AH_Insert_Source;
        [DataMember]
        public string AH_GoodGuy_Flag;
        [DataMember]
        public string AH_Suspension_Remark;
        [DataMember]
        public DateTime? AH_Risk_Profile_UpdateAt;
        /// <summary>
        /// The constructor also skips AH_Risk_Score_Next_review_date and AH_Rel_Manager. The date
        /// is null either way, but AH_Rel_Manager starts null rather than "".
        /// </summary>
        [DataMember]
        public DateTime? AH_Risk_Score_Next_review_date;
        [DataMember]
        public string AH_Risk_Profile_UpdateBy;
        [DataMember]
        public string AH_Rel_Manager;
        [DataMember]
        public string AH_OptInOptOut;
        [DataMember]
        public DateTime? AH_OptInOptOut_At;
        [DataMember]
        public string AH_IMA;
        [DataMember]
        public string AH_UDA;
        [DataMember]
        public string AH_KYC_Status;
        [DataMember]
        public string AH_KYC_Risk_Level;
        [DataMember]
        public DateTime? AH_Last_CPRA_Update;
        [DataMember]
        public string AH_Age_Doc_Available;
        /// <summary>
        /// AH_Limit_Currency is not assigned by the constructor and starts null. AH_Limit_Amount is
        /// a float starting at 0 and keeps only about seven significant digits, so 12345678.9 is
        /// stored as 12345679.
        /// </summary>
        [DataMember]
        public string AH_Limit_Currency;
        [DataMember]
        public float AH_Limit_Amount;
        [DataMember]
        public string AH_Business_Group;
        [DataMember]
        public string AH_Geography;
        [DataMember]
        public string AH_KYCReferenceNumber;
        [DataMember]
        public string AH_Call_Indemnity;
        [DataMember]
        public string AH_Mail_Indemnity;
        [DataMember]
        public string AH_Limit_Check_Basis;
        [DataMember]
        public string AH_Segment_MIS_Code;
        [DataMember]
        public string AH_Lombard_YN;

        /// <summary>
        /// The constructor sets every string field to "" except the ones noted above as skipped and
        /// AH_Suggested_Spread, which gets "0". It also sets the nullable dates and AH_Catergory_ID
        /// to null and the numbers and bools to zero or false, which are the values they would hold
        /// anyway.
        /// </summary>
        public AHInfo()
        {
            AH_ID = 0;
            AH_Doc_Id = "";
            AH_Doc_Type = "";
            AH_Name = "";
            AH_Type_1 = "";
            AH_Type_2 = "";
            AH_Address_1 = "";
            AH_Address_2 = "";
            AH_Address_3 = "";
            AH_Address_4 = "";
            AH_Address_1_WO_gFix = "";
            AH_Address_2_WO_gFix = "";
            AH_Address_3_WO_gFix = "";
            AH_Address_4_WO_gFix = "";
            AH_Contact_1 = "";
            AH_Contact_2 = "";
            AH_Contact_3 = "";
            AH_Contact_4 = "";
            AH_Contact_5 = "";
            AH_Contact_6 = "";
            AH_Email = "";
            AH_Tax_1 = "";
            AH_Tax_2 = "";
            AH_Tax_3 = "";
            AH_Birth_Date = null;
            AH_Country_Nationality = "";
            AH_Country_Residence = "";
            AH_Company_Type = "";
            AH_Country_Registration = "";
            AH_Registration_Date = null;
            AH_Signature_Link = "";
            AH_Created_By = "";
            AH_Created_At = null;
            AH_Verified_By = "";
            AH_Verified_At = null;
            AH_Verified_YN_FLag = "";
            AH_Activation_Flag = 0;
            AH_Misc_1 = "";
            AH_Misc_2 = "";
            AH_Misc_3 = "";
            AH_Misc_4 = "";
            AH_Misc_5 = "";
            AH_Misc_6 = "";
            AH_Misc_7 = "";
            AH_Misc_8 = "";
            AH_Misc_9 = "";
            AH_ReDisable = "";
            AH_Edited_By = "";
            AH_Edited_At = null;
            AH_Old_AH_Name = "";
            AH_Old_Doc_Type = "";
            AH_Old_Doc_Id = "";
            AH_Entity_Id = 0;
            AH_Deactivated_At = null;
            AH_Deactivated_By = "";
            AH_City = "";
            AH_State = "";
            AH_City_WO_gFix = "";
            AH_State_WO_gFix = "";
            AH_Sub_Status = "";
            AH_Country = "";
            AH_Address_Changed = false;
            AH_Occupation_Business_Code = "";
            AH_Salutation = "";
            AH_Salutation_Changed = false;
            AH_Alternate_Doc_ID = "";
            AH_Alternate_Doc_Type = "";
            AH_VIP_Code = "";
            AH_Class_Type = "";
            AH_CIF_No = "";
            AH_Old_CIF_No = "";
            AH_State_Code = "";
            AH_SBU_Code = "";
            AH_CounterParty_ID = 0;
            AH_Catergory_ID = null;
            AH_Foreign_Address_YN = "";
            AH_Old_New_Flag = "";
            AH_Input_Source = "";
            AH_Update_Source = "";
            AH_IPQ_Last_Update_Within_OneYear = "";
            AH_IPQ_Last_Update_Date = "";
            AH_IPQ_LastUpdate_NextReview = "";
            AH_Risk_Profile_Rating = "";
            AH_Customer_Expected_Time_Horizon = "";
            AH_Net_Worth_Declaration = "";
            AH_Age = "";
            AH_Education_Level = "";
            AH_Visually_Impaired_YN = "";
            AH_Professional_Investor_YN = "";
            AH_IPQ_ProfessionalInvestor_Date = "";
            AH_IPQ_ProfessionalInvestor_NextReview = "";
            AH_Last_Txn_In_Past_Three_Years = "";
            AH_IPQ_Last_Txn_Date = "";
            AH_IPQ_SecurityTransactions_NextReview = "";
            AH_IPQ_EducationLevel_Score = "";
            AH_IPQ_TimeHorizon_Score = "";
            AH_Collateral_Amt = "";
            AH_Facility_Limit = "";
            AH_Staff_Indicator = "";
            AH_Race_Code = "";
            AH_Sector_Code = "";
            AH_Schedule_Code = "";
            AH_Premier_Indicator_YN = "";
            AH_Customer_Segment = "";
            ah_resident_yn = "";
            AH_Gender = "";
            AH_Relationship_No = "";
            AH_Old_Relationship_No = "";
            AHI_Processed_YN = "";
            AH_Customer_Type = "";
            AH_Involved_Party_Type = "";
            AH_Business_Type = "";
            AH_Customer_Source_Channel = "";
            AH_Tax_ID = "";
            AH_Alt_Tax_ID = "";
            AH_Parent_Company = "";
            AH_Allocation_Code = "";
            AH_Risk_Profile_Level = "";
            AH_Risk_Reason = "";
            AH_Suggested_Spread = "0";
            AH_Industry_Code = "";
            AH_Officer_Name = "";
            AH_Officer_Name1 = "";
            AH_Officer_Name2 = "";
            AH_Officer_Name3 = "";
            AH_Customer_tier = "";
            AH_Cust_RevalueMethod = "";
            AH_Target_Volume = "";
            Intra_Group_Code = "";
            AH_GoodGuy_Flag = "";
            AH_Suspension_Remark = "";
            AH_Risk_Profile_UpdateAt = null;
            AH_Risk_Profile_UpdateBy = "";
            AH_OptInOptOut = "";
            AH_OptInOptOut_At = null;
            AH_IMA = "";
            AH_UDA = "";
            AH_KYC_Status = "";
            AH_KYC_Risk_Level = "";
            AH_Last_CPRA_Update = null;
            AH_Age_Doc_Available = "";
            AH_Business_Group = "";
            AH_Geography = "";
            AH_KYCReferenceNumber = "";
            AH_Call_Indemnity = "";
            AH_Mail_Indemnity = "";
            AH_Limit_Check_Basis = "";
            AH_Segment_MIS_Code = "";
            AH_Lombard_YN = "";
        }
    }
}
