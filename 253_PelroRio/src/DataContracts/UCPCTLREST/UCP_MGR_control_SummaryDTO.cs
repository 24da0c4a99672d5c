/*
 * Holds one control summary row with a report type, reporting date and frequency, long record
 * counts for total, processed, failed, successful and ineligible records, and an active flag,
 * creation stamp and misc strings, all optional. Order rises from 1 to 10 and then stays at 10 for
 * the last eight members; members that share an Order are written alphabetically among themselves,
 * which here matches the declared order Active_YN, Created_At, Created_by, Misc1 to Misc5.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]

    public class UCP_MGR_control_SummaryDTO
    {
        [DataMember(Order = 1, Name = "UMCS_ID")]
        public long UMCS_ID
        {
            get;
            set;
        }

        [DataMember(Order = 2, Name = "UMCS_Report_Type")]
        public String UMCS_Report_Type
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime cannot be null, so an absent reporting date deserializes as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 3, Name = "UMCS_Reporting_Date")]
        public DateTime UMCS_Reporting_Date
        {
            get;
            set;
        }

        /// <summary>
        /// The frequency is a free string, and no set of values is enforced here.
        /// </summary>
        [DataMember(Order = 4, Name = "UMCS_Reporting_Frequency")]
        public String UMCS_Reporting_Frequency
        {
            get;
            set;
        }

        /// <summary>
        /// The counts are longs, so each deserializes as 0 when absent; nothing here checks that
        /// the processed, failed, successful and ineligible counts relate to the total.
        /// </summary>
        [DataMember(Order = 5, Name = "UMCS_Total_Records")]
        public long UMCS_Total_Records
        {
            get;
            set;
        }


        [DataMember(Order = 6, Name = "UMCS_Processed_Records")]
        public long UMCS_Processed_Records
        {
            get;
            set;
        }


        [DataMember(Order = 7, Name = "UMCS_Failed_Records")]
        public long UMCS_Failed_Records
        {
            get;
            set;
        }

        [DataMember(Order = 8, Name = "UMCS_Successful_Records")]
        public long UMCS_Successful_Records
        {
            get;
            set;
        }


        [DataMember(Order = 9, Name = "UMCS_Ineligible_Records")]
        public long UMCS_Ineligible_Records
        {
            get;
            set;
        }

        /// <summary>
        /// From here on every member uses Order 10, so a new Order 10 member whose name sorts
        /// before another would be written ahead of it rather than where it is declared.
        /// </summary>
        [DataMember(Order = 10, Name = "UMCS_Active_YN")]
        public char UMCS_Active_YN
        {
            get;
            set;
        }


        [DataMember(Order = 10, Name = "UMCS_Created_At")]
        public DateTime UMCS_Created_At
        {
            get;
            set;
        }


        [DataMember(Order = 10, Name = "UMCS_Created_by")]
        public String UMCS_Created_by
        {
            get;
            set;
        }

        [DataMember(Order = 10, Name = "UMCS_Misc1")]
        public String UMCS_Misc1
        {
            get;
            set;
        }

        [DataMember(Order = 10, Name = "UMCS_Misc2")]
        public String UMCS_Misc2
        {
            get;
            set;
        }


        [DataMember(Order = 10, Name = "UMCS_Misc3")]
        public String UMCS_Misc3
        {
            get;
            set;
        }

        [DataMember(Order = 10, Name = "UMCS_Misc4")]
        public String UMCS_Misc4
        {
            get;
            set;
        }

        [DataMember(Order = 10, Name = "UMCS_Misc5")]
        public String UMCS_Misc5
        {
            get;
            set;
        }
    }
}
