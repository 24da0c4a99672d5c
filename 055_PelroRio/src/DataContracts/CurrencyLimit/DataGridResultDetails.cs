/*
 * Carries one row of the archived currency limit grid returned by
 * ICurrencyLimit.DisplayGridData_Archive, adding an archive stamp to the usual limit fields. No
 * Order is set, so the members are serialized alphabetically by name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CurrencyLimit
{
    [DataContract]
    public class DataGridResultDetails
    {
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public String Currency { get; set; }
        [DataMember]
        public String Limit { get; set; }
        [DataMember]
        public String LimitUtilized { get; set; }
        [DataMember]
        public String LimitRemaining { get; set; }
        [DataMember]
        public DateTime? LimitLastUtilizedAt { get; set; }
        [DataMember]
        public String ActiveYN { get; set; }
        [DataMember]
        public String BankCcyEqvt { get; set; }
        [DataMember]
        public String CreatedBy { get; set; }
        [DataMember]
        public DateTime? CreatedAt { get; set; }
        [DataMember]
        public string Highest_Utilized_Limit { get; set; }

        [DataMember]
        public DateTime? Highest_Utilized_Limit_at { get; set; }

        [DataMember]
        public String Highest_Utilized_Limit_by { get; set; }

        /// <summary>
        /// Archived_at is a string, unlike the DateTime? timestamps above, so it travels as
        /// whatever text was set, with no date type behind it.
        /// </summary>
        [DataMember]
        public  String Archived_at { get; set; }
        [DataMember]
        public  String Archived_by { get; set; }
    }
}
