/*
 * Summarizes one report run: type, reporting date and frequency, record counts as longs (total,
 * processed, failed, successful, ineligible), an active flag, creation time and user, and five
 * spare strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL 
{
    [DataContract]
    public class UCP_MGR_control_SummaryDTO
    {

        #region UCP_MGR_control_Summary_DTO
        [DataMember(Order = 1, Name = "UMCS_ID")]
        public long UMCS_ID { get; set; }

        [DataMember(Order = 2, Name = "UMCS_Report_Type")]
        public string UMCS_Report_Type { get; set; }

        /// <summary>
        /// DateTime values default to DateTime.MinValue when not set.
        /// </summary>
        [DataMember(Order = 3, Name = "UMCS_Reporting_Date")]
        public DateTime UMCS_Reporting_Date { get; set; }

        [DataMember(Order = 4, Name = "UMCS_Reporting_Frequency")]
        public string UMCS_Reporting_Frequency { get; set; }

        /// <summary>
        /// The counts are independent properties; no code here keeps Total equal to any sum of the
        /// others.
        /// </summary>
        [DataMember(Order = 5, Name = "UMCS_Total_Records")]
        public long UMCS_Total_Records { get; set; }

        [DataMember(Order = 6, Name = "UMCS_Processed_Records")]
        public long UMCS_Processed_Records { get; set; }

        [DataMember(Order = 7, Name = "UMCS_Failed_Records")]
        public long UMCS_Failed_Records { get; set; }

        [DataMember(Order = 8, Name = "UMCS_Successful_Records")]
        public long UMCS_Successful_Records { get; set; }

        [DataMember(Order = 9, Name = "UMCS_Ineligible_Records")]
        public long UMCS_Ineligible_Records { get; set; }

        /// <summary>
        /// Eight members share Order 10, and ties sort by ordinal name: Active_YN, Created_At,
        /// Created_by, then Misc1 to Misc5, which matches the declaration order here.
        /// </summary>
        [DataMember(Order = 10, Name = "UMCS_Active_YN")]
        public char UMCS_Active_YN { get; set; }

        /// <summary>
        /// Created_At precedes Created_by because uppercase A (65) sorts before lowercase b (98).
        /// </summary>
        [DataMember(Order = 10, Name = "UMCS_Created_At")]
        public DateTime UMCS_Created_At { get; set; }

        [DataMember(Order = 10, Name = "UMCS_Created_by")]
        public string UMCS_Created_by { get; set; }

        [DataMember(Order = 10, Name = "UMCS_Misc1")]
        public string UMCS_Misc1 { get; set; }

        [DataMember(Order = 10, Name = "UMCS_Misc2")]
        public string UMCS_Misc2 { get; set; }

        [DataMember(Order = 10, Name = "UMCS_Misc3")]
        public string UMCS_Misc3 { get; set; }

        [DataMember(Order = 10, Name = "UMCS_Misc4")]
        public string UMCS_Misc4 { get; set; }

        [DataMember(Order = 10, Name = "UMCS_Misc5")]
        public string UMCS_Misc5 { get; set; }

        #endregion 
    }


}
