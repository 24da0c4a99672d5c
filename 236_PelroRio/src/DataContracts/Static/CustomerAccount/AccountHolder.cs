/*
 * Defines a serializable record of one account holder, held entirely in the nested Account_Holder
 * class as 159 auto-properties of text, nullable dates, integers and one nullable double. Every
 * property is a DataMember with an explicit Order from 1 to 159, so DataContractSerializer writes
 * and reads elements in that fixed numeric sequence whatever their declaration position or name.
 * No property has logic. Values are stored and serialized exactly as set, with no validation,
 * parsing or defaulting beyond what each type implies.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    /// <summary>
    /// Has no attribute and no members of its own. It only encloses Account_Holder, so calling code
    /// names the contract as AccountHolder.Account_Holder.
    /// </summary>
    public class AccountHolder
    {
        /// <summary>
        /// No member sets IsRequired, so a missing element leaves its default: null for every
        /// string and nullable property, and 0 for AH_ID. EmitDefaultValue is left at its default,
        /// so null values are still written as nil elements rather than left out.
        /// </summary>
        [DataContract]
        public class Account_Holder
        {
            /// <summary>
            /// This is the only non-nullable value in the contract, so it is always written. A
            /// payload lacking it reads back as 0, which cannot be told apart from a real 0.
            /// </summary>
            [DataMember(Order = 1)]
            public Int64 AH_ID { get; set; }
            /// <summary>
            /// AH_Doc_Type and AH_Doc_ID are independent strings. Nothing in the contract ties an
            /// id to its type or checks that both are present.
            /// </summary>
            [DataMember(Order = 2)]
            public String AH_Doc_Type { get; set; }
            [DataMember(Order = 3)]
            public String AH_Doc_ID { get; set; }
            [DataMember(Order = 4)]
            public String AH_Name { get; set; }
            [DataMember(Order = 5)]
            public String AH_Prefix { get; set; }
            [DataMember(Order = 6)]
            public String AH_Type_1 { get; set; }
            [DataMember(Order = 7)]
            public String AH_Type_2 { get; set; }
            [DataMember(Order = 8)]
            public String AH_Address_1 { get; set; }
            [DataMember(Order = 9)]
            public String AH_Address_2 { get; set; }
            [DataMember(Order = 10)]
            public String AH_Address_3 { get; set; }
            [DataMember(Order = 11)]
            public String AH_Address_4 { get; set; }
            [DataMember(Order = 12)]
            public String AH_Contact_1 { get; set; }
            [DataMember(Order = 13)]
            public String AH_Contact_2 { get; set; }
            [DataMember(Order = 14)]
            public String AH_Contact_3 { get; set; }
            [DataMember(Order = 15)]
            public String AH_Contact_4 { get; set; }
            [DataMember(Order = 16)]
            public String AH_Contact_5 { get; set; }
            [DataMember(Order = 17)]
            public String AH_Contact_6 { get; set; }
            [DataMember(Order = 18)]
            public String AH_Email { get; set; }
            [DataMember(Order = 19)]
            public String AH_Tax_1 { get; set; }
            [DataMember(Order = 20)]
            public String AH_Tax_2 { get; set; }
            [DataMember(Order = 21)]
            public String AH_Tax_3 { get; set; }
            /// <summary>
            /// DateTime? values serialize with their Kind: a UTC value carries a Z suffix, a Local
            /// value an offset, and an Unspecified value neither. The same instant can therefore
            /// read back differently depending on how it was created.
            /// </summary>
            [DataMember(Order = 22)]
            public DateTime? AH_Birth_Date { get; set; }
            [DataMember(Order = 23)]
            public String AH_Country_Nationality { get; set; }
            [DataMember(Order = 24)]
            public String AH_Country_Residence { get; set; }
            [DataMember(Order = 25)]
            public String AH_Company_Type { get; set; }
            [DataMember(Order = 26)]
            public String AH_Country_Registration { get; set; }
            [DataMember(Order = 27)]
            public DateTime? AH_Registration_Date { get; set; }
            [DataMember(Order = 28)]
            public String AH_Signature_Link { get; set; }
            [DataMember(Order = 29)]
            public String AH_Created_By { get; set; }
            [DataMember(Order = 30)]
            public DateTime? AH_Created_At { get; set; }
            [DataMember(Order = 31)]
            public String AH_Verified_By { get; set; }
            [DataMember(Order = 32)]
            public DateTime? AH_Verified_At { get; set; }
            /// <summary>
            /// These two flags are int?, whereas most yes/no values further down are strings. The
            /// contract checks neither form, so any integer or text passes through.
            /// </summary>
            [DataMember(Order = 33)]
            public int? AH_Verified_YN_Flag { get; set; }
            [DataMember(Order = 34)]
            public int? AH_Activation_Flag { get; set; }
            /// <summary>
            /// The nine Misc properties (Orders 35 to 43) are plain strings. Their content is given
            /// no meaning or format by this contract.
            /// </summary>
            [DataMember(Order = 35)]
            public String AH_Misc_1 { get; set; }
            [DataMember(Order = 36)]
            public String AH_Misc_2 { get; set; }
            [DataMember(Order = 37)]
            public String AH_Misc_3 { get; set; }
            [DataMember(Order = 38)]
            public String AH_Misc_4 { get; set; }
            [DataMember(Order = 39)]
            public String AH_Misc_5 { get; set; }
            [DataMember(Order = 40)]
            public String AH_Misc_6 { get; set; }
            [DataMember(Order = 41)]
            public String AH_Misc_7 { get; set; }
            [DataMember(Order = 42)]
            public String AH_Misc_8 { get; set; }
            [DataMember(Order = 43)]
            public String AH_Misc_9 { get; set; }
            [DataMember(Order = 44)]
            public String AH_Edited_By { get; set; }
            [DataMember(Order = 45)]
            public DateTime? AH_Edited_At { get; set; }
            /// <summary>
            /// Unlike AH_ID, this is Int64?, so an absent entity id stays null rather than becoming
            /// 0.
            /// </summary>
            [DataMember(Order = 46)]
            public Int64? AH_Entity_Id { get; set; }
            [DataMember(Order = 47)]
            public String AH_City { get; set; }
            [DataMember(Order = 48)]
            public String AH_State { get; set; }
            [DataMember(Order = 49)]
            public String AH_Country { get; set; }
            [DataMember(Order = 50)]
            public DateTime? AH_Deactivated_At { get; set; }
            [DataMember(Order = 51)]
            public String AH_Deactivated_By { get; set; }
            [DataMember(Order = 52)]
            public String AH_Sub_Status { get; set; }
            [DataMember(Order = 53)]
            public String AH_Salutation { get; set; }
            [DataMember(Order = 54)]
            public String AH_Occupation_Business_Code { get; set; }
            [DataMember(Order = 55)]
            public String AH_State_Code { get; set; }
            /// <summary>
            /// Y/N-style values such as this one are String. Any text is accepted, so a value other
            /// than Y or N is not rejected at this level.
            /// </summary>
            [DataMember(Order = 56)]
            public String AH_Foreign_Address_YN { get; set; }
            [DataMember(Order = 57)]
            public String AH_Alternate_Doc_Type { get; set; }
            [DataMember(Order = 58)]
            public String AH_Alternate_Doc_ID { get; set; }
            [DataMember(Order = 59)]
            public String AH_VIP_Code { get; set; }
            [DataMember(Order = 60)]
            public String AH_Class_Type { get; set; }
            [DataMember(Order = 61)]
            public String AH_CIF_No { get; set; }
            /// <summary>
            /// AH_CounterParty_ID and AH_PCM_ID (Order 64) are Int64?, so an absent value stays
            /// null instead of 0.
            /// </summary>
            [DataMember(Order = 62)]
            public Int64? AH_CounterParty_ID { get; set; }
            [DataMember(Order = 63)]
            public String AH_SBU_Code { get; set; }
            [DataMember(Order = 64)]
            public Int64? AH_PCM_ID { get; set; }
            [DataMember(Order = 65)]
            public String AH_Industry_Code { get; set; }
            [DataMember(Order = 66)]
            public String AH_Issue_Country { get; set; }
            [DataMember(Order = 67)]
            public String AH_Country_Exposure { get; set; }
            [DataMember(Order = 68)]
            public String AH_Rel_Manager { get; set; }
            [DataMember(Order = 69)]
            public String AH_Resident_YN { get; set; }
            [DataMember(Order = 70)]
            public String AH_SSI_Sync_YN { get; set; }
            [DataMember(Order = 71)]
            public DateTime? AH_SSI_Sync_YN_Edited_At { get; set; }
            [DataMember(Order = 72)]
            public String AH_SSI_Sync_YN_Edited_By { get; set; }
            [DataMember(Order = 73)]
            public String AH_Old_New_Flag { get; set; }
            [DataMember(Order = 74)]
            public DateTime? AH_IPQ_Last_Update_Date { get; set; }
            [DataMember(Order = 75)]
            public String AH_IPQ_Last_Update_Within_OneYear { get; set; }
            [DataMember(Order = 76)]
            public String AH_Risk_Profile_Rating { get; set; }
            [DataMember(Order = 77)]
            public String AH_Customer_Expected_Time_Horizon { get; set; }
            [DataMember(Order = 78)]
            public String AH_Net_Worth_Declaration { get; set; }
            [DataMember(Order = 79)]
            public String AH_Age { get; set; }
            [DataMember(Order = 80)]
            public String AH_Education_Level { get; set; }
            [DataMember(Order = 81)]
            public String AH_Visually_Impaired_YN { get; set; }
            [DataMember(Order = 82)]
            public String AH_Professional_Investor_YN { get; set; }
            [DataMember(Order = 83)]
            public String AH_Last_Txn_In_Past_Three_Years { get; set; }
            [DataMember(Order = 84)]
            public DateTime? AH_IPQ_Edited_At { get; set; }
            [DataMember(Order = 85)]
            public String AH_IPQ_Edited_By { get; set; }
            [DataMember(Order = 86)]
            public String AH_PI_YN { get; set; }
            /// <summary>
            /// Some date-like values, such as this one, AH_IPQ_Last_Txn_Date and the IPQ
            /// next-review fields, are declared as String. The serializer keeps whatever text is
            /// set, with no parsing or format check, unlike the DateTime? members.
            /// </summary>
            [DataMember(Order = 87)]
            public String AH_IPQ_Last_Review_Date { get; set; }
            [DataMember(Order = 88)]
            public String AH_IPQ_Last_Txn_Date { get; set; }
            [DataMember(Order = 89)]
            public String AH_Customer_Business_Unit { get; set; }
            [DataMember(Order = 90)]
            public String AH_Risk_Suitability_Level { get; set; }
            [DataMember(Order = 91)]
            public String AH_Academic_Qualification { get; set; }
            /// <summary>
            /// The IPQ scores are int?, except the time-horizon score at Order 94, which is a
            /// String. Consumers cannot assume one numeric type across all score fields.
            /// </summary>
            [DataMember(Order = 92)]
            public int? AH_IPQ_VisuallyImpaired_Score { get; set; }
            [DataMember(Order = 93)]
            public int? AH_IPQ_EducationLevel_Score { get; set; }
            [DataMember(Order = 94)]
            public String AH_IPQ_TimeHorizon_Score { get; set; }
            [DataMember(Order = 95)]
            public int? AH_IPQ_NetWorth_Score { get; set; }
            [DataMember(Order = 96)]
            public String AH_IPQ_LastUpdate_NextReview { get; set; }
            [DataMember(Order = 97)]
            public String AH_IPQ_ProfessionalInvestor_NextReview { get; set; }
            [DataMember(Order = 98)]
            public String AH_IPQ_SecurityTransactions_NextReview { get; set; }
            [DataMember(Order = 99)]
            public String AH_IPQ_ProfessionalInvestor_Date { get; set; }
            [DataMember(Order = 100)]
            public String AH_Insert_Source { get; set; }
            [DataMember(Order = 101)]
            public String AH_Update_Source { get; set; }
            [DataMember(Order = 102)]
            public String AH_Input_Source { get; set; }
            [DataMember(Order = 103)]
            public String AH_Update_Mode { get; set; }
            /// <summary>
            /// Each _Pending property (Orders 104 to 109) shares a name stem with an earlier
            /// property; for example, AH_Professional_Investor_YN is at Order 82. The contract
            /// holds both values independently and nothing here copies one to the other.
            /// </summary>
            [DataMember(Order = 104)]
            public String AH_Professional_Investor_YN_Pending { get; set; }
            [DataMember(Order = 105)]
            public String AH_IPQ_ProfessionalInvestor_Date_Pending { get; set; }
            [DataMember(Order = 106)]
            public String AH_IPQ_ProfessionalInvestor_NextReview_Pending { get; set; }
            [DataMember(Order = 107)]
            public String AH_IPQ_SecurityTransactions_NextReview_Pending { get; set; }
            [DataMember(Order = 108)]
            public String AH_Last_Txn_In_Past_Three_Years_Pending { get; set; }
            [DataMember(Order = 109)]
            public String AH_IPQ_Last_Txn_Date_Pending { get; set; }
            /// <summary>
            /// The amount and the limit are carried as String, not a numeric type. Their number
            /// format is whatever the sender writes.
            /// </summary>
            [DataMember(Order = 110)]
            public String AH_Collateral_Amt { get; set; }
            [DataMember(Order = 111)]
            public String AH_Facility_Limit { get; set; }
            [DataMember(Order = 112)]
            public String AH_Staff_Indicator { get; set; }
            [DataMember(Order = 113)]
            public String AH_Resident_Status { get; set; }
            [DataMember(Order = 114)]
            public String AH_Race_Code { get; set; }
            [DataMember(Order = 115)]
            public String AH_Sector_Code { get; set; }
            [DataMember(Order = 116)]
            public String AH_Premier_Indicator_YN { get; set; }
            [DataMember(Order = 117)]
            public String AH_Customer_Segment { get; set; }
            [DataMember(Order = 118)]
            public String AH_Schedule_Code { get; set; }
            [DataMember(Order = 119)]
            public String AH_Gender { get; set; }
            [DataMember(Order = 120)]
            public DateTime? AH_Risk_Profile_UpdateAt { get; set; }
            [DataMember(Order = 121)]
            public String AH_Risk_Profile_UpdateBy { get; set; }
            [DataMember(Order = 122)]
            public String AH_Risk_Profile_Level { get; set; }
            /// <summary>
            /// Both version values are text, so the type implies no numeric ordering or comparison
            /// between versions.
            /// </summary>
            [DataMember(Order = 123)]
            public String AH_VersionNO { get; set; }
            [DataMember(Order = 124)]
            public String AH_IPQ_Version { get; set; }
            [DataMember(Order = 125)]
            public String AH_CIP_Status { get; set; }
            /// <summary>
            /// Wire order follows Order, not name. AH_Education_Level (80) comes first, then
            /// AH_Education_Level2 (126) and AH_Education_Level3 (127), and only then
            /// AH_Education_Level1 (130).
            /// </summary>
            [DataMember(Order = 126)]
            public String AH_Education_Level2 { get; set; }
            [DataMember(Order = 127)]
            public String AH_Education_Level3 { get; set; }
            [DataMember(Order = 128)]
            public DateTime? AH_Updated_From_Service_At { get; set; }
            [DataMember(Order = 129)]
            public String AH_Updated_From_Service_By { get; set; }
            [DataMember(Order = 130)]
            public String AH_Education_Level1 { get; set; }
            [DataMember(Order = 131)]
            public String AH_ExperienceYN { get; set; }
            [DataMember(Order = 132)]
            public DateTime? AH_CIF_Updated_At { get; set; }
            [DataMember(Order = 133)]
            public String AH_CIF_Updated_By { get; set; }
            [DataMember(Order = 134)]
            public String AH_CHS_Name { get; set; }
            [DataMember(Order = 135)]
            public String AH_ENG_Name { get; set; }
            [DataMember(Order = 136)]
            public String AH_Risk_Score_Next_review_date { get; set; }
            [DataMember(Order = 137)]
            public String AH_Size_Class { get; set; }
            [DataMember(Order = 138)]
            public String AH_Sales_Type { get; set; }
            [DataMember(Order = 139)]
            public String AH_OptInOptOut { get; set; }
            /// <summary>
            /// Only the timestamp of the opt choice is a DateTime?. The choice itself, at Order
            /// 139, is free text.
            /// </summary>
            [DataMember(Order = 140)]
            public DateTime? AH_OptInOptOut_At { get; set; }
            [DataMember(Order = 141)]
            public String AH_Relationship_No { get; set; }
            [DataMember(Order = 142)]
            public String AH_Customer_Type { get; set; }
            [DataMember(Order = 143)]
            public String AH_Involved_Party_Type { get; set; }
            [DataMember(Order = 144)]
            public String AH_Business_Type { get; set; }
            [DataMember(Order = 145)]
            public String AH_Customer_Source_Channel { get; set; }
            [DataMember(Order = 146)]
            public String AH_Tax_ID { get; set; }
            [DataMember(Order = 147)]
            public String AH_Parent_Company { get; set; }
            [DataMember(Order = 148)]
            public String AH_Allocation_Code { get; set; }
            [DataMember(Order = 149)]
            public String AH_Risk_Reason { get; set; }
            /// <summary>
            /// This is the only double in the contract. Because it is nullable, an absent spread
            /// stays null instead of 0.0.
            /// </summary>
            [DataMember(Order = 150)]
            public double? AH_Suggested_Spread { get; set; }
            [DataMember(Order = 151)]
            public String AH_Officer_Name { get; set; }
            [DataMember(Order = 152)]
            public String AH_Officer_Name1 { get; set; }
            [DataMember(Order = 153)]
            public String AH_Officer_Name2 { get; set; }
            [DataMember(Order = 154)]
            public String AH_Officer_Name3 { get; set; }
            [DataMember(Order = 155)]
            public String AH_Customer_Tier { get; set; }
            [DataMember(Order = 156)]
            public String AH_Cust_RevalueMethod { get; set; }
            [DataMember(Order = 157)]
            public String AH_Target_Volume { get; set; }
            /// <summary>
            /// This property lacks the AH_ prefix. Because no Name is set on the DataMember, the
            /// element is named exactly Intra_Group_Code, and renaming the property changes the
            /// serialized name.
            /// </summary>
            [DataMember(Order = 158)]
            public String Intra_Group_Code { get; set; }
            /// <summary>
            /// This is the highest Order in use. A new member should take a higher value, because
            /// changing or reusing an existing Order shifts the element sequence, and a reader
            /// expecting the old sequence can miss elements that arrive out of place.
            /// </summary>
            [DataMember(Order = 159)]
            public String AH_Alt_Tax_ID { get; set; }

        }
    }
}    
