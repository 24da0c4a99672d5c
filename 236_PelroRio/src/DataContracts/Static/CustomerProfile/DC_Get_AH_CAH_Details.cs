/*
 * Flat WCF data contract holding one account holder row together with a few joined CAH columns,
 * country fields and a misc value. Every public property is marked [DataMember], so
 * DataContractSerializer writes each one under its property name. None sets Order or IsRequired,
 * so members are written in alphabetical order of name rather than the order shown, and a sender
 * may omit any of them. Value-typed members such as AH_ID, the int flags and AH_Suggested_Spread
 * read zero when absent, while strings and nullable dates come through as null.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System;
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DC_Get_AH_CAH_Details
    {
        /// <summary>
        /// A long, not nullable, so a missing or unset id reads as 0 rather than null; an absent id
        /// cannot be told apart from a real 0 by this field alone.
        /// </summary>
        [DataMember]
        public long AH_ID { get; set; }
        /// <summary>
        /// Primary document type and number; AH_Alternate_Doc_Type and AH_Alternate_Doc_ID further
        /// down form a second pair carried the same way.
        /// </summary>
        [DataMember]
        public string AH_Doc_Type { get; set; }
        [DataMember]
        public string AH_Doc_ID { get; set; }
        [DataMember]
        public string AH_Name { get; set; }
        [DataMember]
        public string AH_Prefix { get; set; }
        [DataMember]
        public string AH_Type_1 { get; set; }
        [DataMember]
        public string AH_Type_2 { get; set; }

        /// <summary>
        /// Four free-text address lines numbered 1 to 4; city, state and country are separate
        /// members near AH_Entity_Id.
        /// </summary>
        [DataMember]
        public string AH_Address_1 { get; set; }

        [DataMember]
        public string AH_Address_2 { get; set; }

        [DataMember]
        public string AH_Address_3 { get; set; }

        [DataMember]
        public string AH_Address_4 { get; set; }

        /// <summary>
        /// Six contact slots numbered 1 to 6 share one string type with no format checks in the
        /// contract; AH_Email is kept apart from them.
        /// </summary>
        [DataMember]
        public string AH_Contact_1 { get; set; }

        [DataMember]
        public string AH_Contact_2 { get; set; }

        [DataMember]
        public string AH_Contact_3 { get; set; }

        [DataMember]
        public string AH_Contact_4 { get; set; }

        [DataMember]
        public string AH_Contact_5 { get; set; }

        [DataMember]
        public string AH_Contact_6 { get; set; }

        [DataMember]
        public string AH_Email { get; set; }

        /// <summary>
        /// Three numbered tax strings; AH_Tax_ID and AH_Alt_Tax_ID further down are separate
        /// auto-properties, so setting one never fills the others.
        /// </summary>
        [DataMember]
        public string AH_Tax_1 { get; set; }

        [DataMember]
        public string AH_Tax_2 { get; set; }

        [DataMember]
        public string AH_Tax_3 { get; set; }

        /// <summary>
        /// DateTime? lets a missing birth date serialize as nil instead of DateTime.MinValue; the
        /// same holds for the registration, created, verified, edited and deactivated timestamps.
        /// </summary>
        [DataMember]
        public DateTime? AH_Birth_Date { get; set; }
        [DataMember]
        public string AH_Country_Nationality { get; set; }

        [DataMember]
        public string AH_Country_Residence { get; set; }
        [DataMember]
        public string AH_Company_Type { get; set; }
        [DataMember]
        public string AH_Country_Registration { get; set; }
        [DataMember]
        public DateTime? AH_Registration_Date { get; set; }
        [DataMember]
        public string AH_Signature_Link { get; set; }
        [DataMember]
        public string AH_Created_By { get; set; }
        [DataMember]
        public DateTime? AH_Created_At { get; set; }
        [DataMember]
        public string AH_Verified_By { get; set; }
        [DataMember]
        public DateTime? AH_Verified_At { get; set; }
        /// <summary>
        /// The verification and activation flags are ints, not bools or strings, so any integer
        /// passes through; unlike the string *_YN members below, an unset flag reads 0.
        /// </summary>
        [DataMember]
        public int AH_Verified_YN_Flag { get; set; }
        [DataMember]
        public int AH_Activation_Flag { get; set; }
        [DataMember]
        public string AH_Misc_1 { get; set; }
        [DataMember]
        public string AH_Misc_2 { get; set; }
        [DataMember]
        public string AH_Misc_3 { get; set; }
        [DataMember]
        public string AH_Misc_4 { get; set; }
        [DataMember]
        public string AH_Misc_5 { get; set; }
        [DataMember]
        public string AH_Misc_6 { get; set; }
        [DataMember]
        public string AH_Misc_7 { get; set; }
        [DataMember]
        public string AH_Misc_8 { get; set; }
        [DataMember]
        public string AH_Misc_9 { get; set; }
        [DataMember]
        public string AH_Edited_By { get; set; }
        [DataMember]
        public DateTime? AH_Edited_At { get; set; }
        /// <summary>
        /// Like AH_ID, AH_CounterParty_ID and AH_PCM_ID below, this is a long that reads 0 when not
        /// set.
        /// </summary>
        [DataMember]
        public long AH_Entity_Id { get; set; }

        [DataMember]
        public string AH_City { get; set; }
        [DataMember]
        public string AH_State { get; set; }
        [DataMember]
        public string AH_Country { get; set; }
        [DataMember]
        public DateTime? AH_Deactivated_At { get; set; }
        [DataMember]
        public string AH_Deactivated_By { get; set; }
        [DataMember]
        public string AH_Sub_Status { get; set; }
        [DataMember]
        public string AH_Salutation { get; set; }
        [DataMember]
        public string AH_Occupation_Business_Code { get; set; }
        [DataMember]
        public string AH_State_Code { get; set; }
        [DataMember]
        public string AH_Foreign_Address_YN { get; set; }
        [DataMember]
        public string AH_Alternate_Doc_Type { get; set; }
        [DataMember]
        public string AH_Alternate_Doc_ID { get; set; }
        [DataMember]
        public string AH_VIP_Code { get; set; }
        [DataMember]
        public string AH_Class_Type { get; set; }
        [DataMember]
        public string AH_CIF_No { get; set; }
        [DataMember]
        public long AH_CounterParty_ID { get; set; }
        [DataMember]
        public string AH_SBU_Code { get; set; }
        /// <summary>
        /// Numeric here, whereas DC_Get_Category carries PCM_id as a string, so a value moved
        /// between the two needs a conversion such as long.Parse or ToString.
        /// </summary>
        [DataMember]
        public long AH_PCM_ID { get; set; }
        [DataMember]
        public string AH_Industry_Code { get; set; }

        [DataMember]
        public string AH_Issue_Country { get; set; }
        [DataMember]
        public string AH_Country_Exposure { get; set; }
        [DataMember]
        public string AH_Rel_Manager { get; set; }
        /// <summary>
        /// The *_YN members are strings, so the contract itself puts no limit on their values;
        /// compare them as text rather than as booleans.
        /// </summary>
        [DataMember]
        public string AH_Resident_YN { get; set; }
        [DataMember]
        public string AH_SSI_Sync_YN { get; set; }
        /// <summary>
        /// Several timestamps from here on, such as this one and the IPQ dates, are strings rather
        /// than DateTime?, so the serializer passes their text through without parsing or time-zone
        /// handling.
        /// </summary>
        [DataMember]
        public string AH_SSI_Sync_YN_Edited_At { get; set; }
        [DataMember]
        public string AH_SSI_Sync_YN_Edited_By { get; set; }
        [DataMember]
        public string AH_Old_New_Flag { get; set; }
        [DataMember]
        public string AH_IPQ_Last_Update_Date { get; set; }
        [DataMember]
        public string AH_IPQ_Last_Update_Within_OneYear { get; set; }
        [DataMember]
        public string AH_Risk_Profile_Rating { get; set; }
        [DataMember]
        public string AH_Customer_Expected_Time_Horizon { get; set; }
        [DataMember]
        public string AH_Net_Worth_Declaration { get; set; }
        /// <summary>
        /// Age is text rather than a number, so any threshold check needs parsing first; as
        /// strings, "9" compares greater than "10".
        /// </summary>
        [DataMember]
        public string AH_Age { get; set; }
        [DataMember]
        public string AH_Education_Level { get; set; }

        [DataMember]
        public string AH_Visually_Impaired_YN { get; set; }
        [DataMember]
        public string AH_Professional_Investor_YN { get; set; }
        [DataMember]
        public string AH_Last_Txn_In_Past_Three_Years { get; set; }
        [DataMember]
        public string AH_IPQ_Edited_At { get; set; }
        [DataMember]
        public string AH_IPQ_Edited_By { get; set; }
        [DataMember]
        public string AH_PI_YN { get; set; }

        [DataMember]
        public string AH_IPQ_Last_Review_Date { get; set; }
        [DataMember]
        public string AH_IPQ_Last_Txn_Date { get; set; }

        [DataMember]
        public string AH_Customer_Business_Unit { get; set; }
        [DataMember]
        public string AH_Risk_Suitability_Level { get; set; }
        [DataMember]
        public string AH_Academic_Qualification { get; set; }

        /// <summary>
        /// Three of the four IPQ scores are ints, but AH_IPQ_TimeHorizon_Score is a string, so code
        /// summing the scores must convert it; an unset int score reads 0.
        /// </summary>
        [DataMember]
        public int AH_IPQ_VisuallyImpaired_Score { get; set; }
        [DataMember]
        public int AH_IPQ_EducationLevel_Score { get; set; }
        [DataMember]
        public string AH_IPQ_TimeHorizon_Score { get; set; }
        [DataMember]
        public int AH_IPQ_NetWorth_Score { get; set; }
        [DataMember]
        public string AH_IPQ_LastUpdate_NextReview { get; set; }
        [DataMember]
        public string AH_IPQ_ProfessionalInvestor_NextReview { get; set; }
        [DataMember]
        public string AH_IPQ_SecurityTransactions_NextReview { get; set; }

        [DataMember]
        public string AH_IPQ_ProfessionalInvestor_Date { get; set; }
        [DataMember]
        public string AH_Insert_Source { get; set; }
        [DataMember]
        public string AH_Update_Source { get; set; }
        [DataMember]
        public string AH_Input_Source { get; set; }
        [DataMember]
        public string AH_Update_Mode { get; set; }
        /// <summary>
        /// The *_Pending members repeat the professional-investor and last-transaction members
        /// above by name, giving a second value beside each current one; the contract itself keeps
        /// no link between a pair.
        /// </summary>
        [DataMember]
        public string AH_Professional_Investor_YN_Pending { get; set; }
        [DataMember]
        public string AH_IPQ_ProfessionalInvestor_Date_Pending { get; set; }
        [DataMember]
        public string AH_IPQ_ProfessionalInvestor_NextReview_Pending { get; set; }
        [DataMember]
        public string AH_IPQ_SecurityTransactions_NextReview_Pending { get; set; }
        [DataMember]
        public string AH_Last_Txn_In_Past_Three_Years_Pending { get; set; }
        [DataMember]
        public string AH_IPQ_Last_Txn_Date_Pending { get; set; }

        /// <summary>
        /// Amounts and limits are strings here, so any numeric handling must parse them;
        /// AH_Suggested_Spread is the one decimal member.
        /// </summary>
        [DataMember]
        public string AH_Collateral_Amt { get; set; }
        [DataMember]
        public string AH_Facility_Limit { get; set; }
        [DataMember]
        public string AH_Staff_Indicator { get; set; }
        [DataMember]
        public string AH_Resident_Status { get; set; }
        [DataMember]
        public string AH_Race_Code { get; set; }
        [DataMember]
        public string AH_Sector_Code { get; set; }
        [DataMember]
        public string AH_Premier_Indicator_YN { get; set; }
        [DataMember]
        public string AH_Customer_Segment { get; set; }
        [DataMember]
        public string AH_Schedule_Code { get; set; }
        [DataMember]
        public string AH_Gender { get; set; }
        [DataMember]
        public string AH_Risk_Profile_UpdateAt { get; set; }
        [DataMember]
        public string AH_Risk_Profile_UpdateBy { get; set; }
        [DataMember]
        public string AH_Risk_Profile_Level { get; set; }
        [DataMember]
        public string AH_VersionNO { get; set; }
        [DataMember]
        public string AH_IPQ_Version { get; set; }
        [DataMember]
        public string AH_CIP_Status { get; set; }
        /// <summary>
        /// AH_Education_Level1 sits below Level2 and Level3 in source, but serialization orders
        /// members by name, so its position here has no effect on the wire.
        /// </summary>
        [DataMember]
        public string AH_Education_Level2 { get; set; }
        [DataMember]
        public string AH_Education_Level3 { get; set; }
        [DataMember]
        public string AH_Updated_From_Service_At { get; set; }
        [DataMember]
        public string AH_Updated_From_Service_By { get; set; }
        [DataMember]
        public string AH_Education_Level1 { get; set; }
        [DataMember]
        public string AH_ExperienceYN { get; set; }
        [DataMember]
        public string AH_CIF_Updated_At { get; set; }
        [DataMember]
        public string AH_CIF_Updated_By { get; set; }
        [DataMember]
        public string AH_CHS_Name { get; set; }
        [DataMember]
        public string AH_ENG_Name { get; set; }
        [DataMember]
        public string AH_Risk_Score_Next_review_date { get; set; }
        [DataMember]
        public string AH_Size_Class { get; set; }
        [DataMember]
        public string AH_Sales_Type { get; set; }
        [DataMember]
        public string AH_OptInOptOut { get; set; }
        [DataMember]
        public string AH_OptInOptOut_At { get; set; }
        [DataMember]
        public string AH_Relationship_No { get; set; }
        [DataMember]
        public string AH_Customer_Type { get; set; }
        [DataMember]
        public string AH_Involved_Party_Type { get; set; }
        [DataMember]
        public string AH_Business_Type { get; set; }
        [DataMember]
        public string AH_Customer_Source_Channel { get; set; }

        [DataMember]
        public string AH_Tax_ID { get; set; }
        [DataMember]
        public string AH_Parent_Company { get; set; }
        [DataMember]
        public string AH_Allocation_Code { get; set; }
        [DataMember]
        public string AH_Risk_Reason { get; set; }
        /// <summary>
        /// Decimal keeps the spread exact on the wire and defaults to 0 when not sent; no other
        /// member in this class is decimal.
        /// </summary>
        [DataMember]
        public decimal AH_Suggested_Spread { get; set; }
        /// <summary>
        /// Four officer name slots: an unnumbered one plus 1 to 3.
        /// </summary>
        [DataMember]
        public string AH_Officer_Name { get; set; }
        [DataMember]
        public string AH_Officer_Name1 { get; set; }
        [DataMember]
        public string AH_Officer_Name2 { get; set; }
        [DataMember]
        public string AH_Officer_Name3 { get; set; }
        [DataMember]
        public string AH_Customer_Tier { get; set; }
        [DataMember]
        public string AH_Cust_RevalueMethod { get; set; }
        [DataMember]
        public string AH_Target_Volume { get; set; }
        /// <summary>
        /// Members from here down lack the AH_ prefix; property names are the wire keys, so
        /// renaming any member breaks callers that still send or read the old name.
        /// </summary>
        [DataMember]
        public string Intra_Group_Code { get; set; }
        [DataMember]
        public string AH_Alt_Tax_ID { get; set; }
        [DataMember]
        public string AH_GoodGuy_Flag { get; set; }
        /// <summary>
        /// Distinct from AH_Country and the other AH_ country members; each is set on its own.
        /// </summary>
        [DataMember]
        public string Country_Name { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        /// <summary>
        /// The attribute above the comment still applies to CAH_Customer_Id, as comments do not
        /// affect attribute placement. The CAH_ ids are strings although AH_ID is a long, so
        /// matching them needs a conversion, and by name order they serialize before Country and
        /// Misc1.
        /// </summary>
        [DataMember]
        //Join CAH
        public string CAH_Customer_Id { get; set; }
        [DataMember]
        public string CAH_Account_Holder_Id { get; set; }
        [DataMember]
        public string CAH_Misc2 { get; set; }
        /// <summary>
        /// A string, so sequence values sort as text: "10" orders before "2" unless parsed first.
        /// </summary>
        [DataMember]
        public string CAH_Sequence_Id { get; set; }

    }
}
