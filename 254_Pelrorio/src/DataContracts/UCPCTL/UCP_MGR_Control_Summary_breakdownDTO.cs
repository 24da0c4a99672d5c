/*
 * Breaks a control summary down per field type: total, processed, failed, successful and
 * ineligible values as decimals, an active flag, creation time and user, and five spare strings.
 * Each member has an explicit wire name and a unique Order from 1 to 16.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCP_MGR_Control_Summary_breakdownDTO
    {
        #region UCP_MGR_Control_Summary_breakdownDTO
        [DataMember(Order = 1, Name = "UMCSB_ID")]
        public long UMCSB_ID { get; set; }

        [DataMember(Order = 2, Name = "UMCSB_Header_ID")]
        public long UMCSB_Header_ID { get; set; }

        [DataMember(Order = 3, Name = "UMCSB_Field_Type")]
        public string UMCSB_Field_Type { get; set; }

        /// <summary>
        /// Nothing here checks that the five decimal values agree with each other.
        /// </summary>
        [DataMember(Order = 4, Name = "UMCSB_Total_Value")]
        public decimal UMCSB_Total_Value { get; set; }

        [DataMember(Order = 5, Name = "UMCSB_Processed_Value")]
        public decimal UMCSB_Processed_Value { get; set; }

        [DataMember(Order = 6, Name = "UMCSB_Failed_Value")]
        public decimal UMCSB_Failed_Value { get; set; }

        [DataMember(Order = 7, Name = "UMCSB_Successful_Value")]
        public decimal UMCSB_Successful_Value { get; set; }

        [DataMember(Order = 8, Name = "UMCSB_Ineligible_Value")]
        public decimal UMCSB_Ineligible_Value { get; set; }

        /// <summary>
        /// DataContractSerializer writes a char as its numeric UTF-16 code, so 'Y' is sent as 89
        /// and an unset value as 0.
        /// </summary>
        [DataMember(Order = 9, Name = "UMCSB_Active_YN")]
        public char UMCSB_Active_YN { get; set; }

        /// <summary>
        /// If never set, this stays DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 10, Name = "UMCSB_Created_At")]
        public DateTime UMCSB_Created_At { get; set; }

        [DataMember(Order = 11, Name = "UMCSB_Created_by")]
        public string UMCSB_Created_by { get; set; }

        [DataMember(Order = 12, Name = "UMCSB_Misc1")]
        public string UMCSB_Misc1 { get; set; }

        [DataMember(Order = 13, Name = "UMCSB_Misc2")]
        public string UMCSB_Misc2 { get; set; }

        [DataMember(Order = 14, Name = "UMCSB_Misc3")]
        public string UMCSB_Misc3 { get; set; }

        [DataMember(Order = 15, Name = "UMCSB_Misc4")]
        public string UMCSB_Misc4 { get; set; }

        [DataMember(Order = 16, Name = "UMCSB_Misc5")]
        public string UMCSB_Misc5 { get; set; }
        #endregion
    }
}
