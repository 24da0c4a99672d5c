/*
 * Collects one Cusomer_Fields_BitMap per account-holder field, with properties mostly named like
 * members of AHInfo, so a caller can read that field's ScreenLabel, Visibility, Mandatory, Length
 * and Misc values through the matching property. The class has no constructor or logic. Every
 * property starts null and stays null after deserialization when the input leaves it out, so
 * readers need a null check before reading a setting.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// As with AHInfo, the contract name and namespace default to the class name and the CLR
    /// namespace.
    /// </summary>
    [DataContract]
    public class Account_Holder_Mandatory_Fields
    {
        /// <summary>
        /// Nothing here forces separate instances. If a caller assigns one Cusomer_Fields_BitMap to
        /// two properties, a change made through one shows through both.
        /// </summary>
        [DataMember]
        public Cusomer_Fields_BitMap AH_Staff_Indicator { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Race_Code { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Scheduke_Code { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Sector_Code { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Premier_Indicator_YN { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Customer_Segment { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_Last_Update_Within_OneYea { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_Last_Update_Date { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_LastUpdate_NextReview { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Risk_Profile_Rating { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Customer_Expected_Time_Horizon { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Net_Worth_Declaration { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Age { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Education_Level { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Visually_Impaired_YN { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Professional_Investor_YN { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_ProfessionalInvestor_Date { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_ProfessionalInvestor_NextReview { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Last_Txn_In_Past_Three_Years { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_Last_Txn_Date { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_SecurityTransactions_NextReview { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Collateral_Amt { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Facility_Limit{ get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_CIF_No { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Resident_YN { get; set; }
        /// <summary>
        /// The property type is the same settings class whatever the field's data type. AHInfo
        /// keeps the counterparty ID as a long, yet its settings here still give Length as a
        /// string.
        /// </summary>
        [DataMember]
        public Cusomer_Fields_BitMap AH_Counterparty_ID { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Gender { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Relationship_No { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Customer_Type { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Involved_Party_Type { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Business_Type { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Customer_Source_Channel { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Tax_ID { get; set; }

        /// <summary>
        /// These last members follow the same pattern. Under DataContractSerializer they are
        /// serialized in alphabetical order by name, not in the order they are declared.
        /// </summary>
        [DataMember]
        public Cusomer_Fields_BitMap AH_Parent_Company { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Allocation_Code { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_Sub_Status { get; set; }
        [DataMember]
        public Cusomer_Fields_BitMap AH_IPQ_Last_Update_Within_OneYear { get; set; }


    }
}
