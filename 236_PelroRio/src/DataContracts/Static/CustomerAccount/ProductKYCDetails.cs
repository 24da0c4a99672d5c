/*
 * Holds one product KYC rule row as a flat data contract. It carries codes, description, category,
 * criteria and flag strings, an audit stamp and three integer ids, with no logic.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class ProductKYCDetails
    {
        /// <summary>
        /// With no Order values, members serialize in ordinal alphabetical order. Active_YN,
        /// Created_At, Created_By and Exclude_Sign_Auth come first, then the PKL_ members and
        /// Product_Id, and Sign_Auth_Code, though declared first, is written last.
        /// </summary>
        [DataMember]
        public string Sign_Auth_Code { get; set; }
        [DataMember]
        public Int64 Product_Id { get; set; }
        [DataMember]
        public string PKL_Type { get; set; }
        [DataMember]
        public string PKL_Level { get; set; }
        [DataMember]
        public string PKL_Code { get; set; }
        [DataMember]
        public string PKL_Description { get; set; }
        [DataMember]
        public string PKL_Category { get; set; }
        [DataMember]
        public String Active_YN { get; set; }
        /// <summary>
        /// Created_At is a non-nullable DateTime, and Product_Id, PKL_Entity_Id and PKL_ID are
        /// non-nullable integers. Absent elements therefore become DateTime.MinValue and 0, never
        /// null.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public String Created_By { get; set; }
        [DataMember]
        public string PKL_Worse_Criteria { get; set; }
        [DataMember]
        public string PKL_Product_Category { get; set; }
        [DataMember]
        public string PKL_Override_Allowed_YN { get; set; }
        [DataMember]
        public Int64 PKL_Entity_Id { get; set; }
        [DataMember]
        public string PKL_Scheme_Code { get; set; }
        [DataMember]
        public string PKL_FailedReason { get; set; }
        [DataMember]
        public string PKL_Applicable_To { get; set; }
        [DataMember]
        public string PKL_Override_Either_To_Sign { get; set; }
        [DataMember]
        public string Exclude_Sign_Auth { get; set; }
        [DataMember]
        public long PKL_ID { get; set; }
    }
}
