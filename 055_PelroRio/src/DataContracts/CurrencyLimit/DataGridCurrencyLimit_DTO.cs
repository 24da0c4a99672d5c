/*
 * Carries one row of the currency limit grid returned by ICurrencyLimit.DisplayGridData, with the
 * limit, its usage, the highest utilisation and the verify and reject stamps. Amounts come as
 * strings, while timestamps stay DateTime? and may be null. Each member's Order fixes its element
 * position on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CurrencyLimit
{
    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/DataGridCurrencyLimit")]
    public class DataGridCurrencyLimit_DTO
    {
        [DataMember(Order = 1)]
        public Int64 ID { get; set; }
        [DataMember(Order = 2)]
        public String Currency { get; set; }
        /// <summary>
        /// Limit and the other amount fields are String here, while CurrencyLimitLog_DTO holds the
        /// same values as float.
        /// </summary>
        [DataMember(Order = 3)]
        public String Limit { get; set; }
        [DataMember(Order = 4)]
        public String LimitUtilized { get; set; }
        [DataMember(Order = 5)]
        public String LimitRemaining { get; set; }
        [DataMember(Order = 6)]
        public DateTime? LimitLastUtilizedAt { get; set; }
        [DataMember(Order = 7)]
        public String ActiveYN { get; set; }
        [DataMember(Order = 8)]
        public String BankCcyEqvt { get; set; }
        [DataMember(Order = 9)]
        public String CreatedBy { get; set; }
        [DataMember(Order = 10)]
        public DateTime? CreatedAt { get; set; }
        [DataMember(Order = 11)]
        public string Highest_Utilized_Limit { get; set; }

        [DataMember(Order = 12)]
        public DateTime? Highest_Utilized_Limit_at { get; set; }

        [DataMember(Order = 13)]
        public String Highest_Utilized_Limit_by { get; set; }
        /// <summary>
        /// Among the currency limit contracts, only this grid row carries RefreshAt.
        /// </summary>
        [DataMember(Order = 14)]
        public DateTime? RefreshAt { get; set; }
        [DataMember(Order = 15)]
        public string Buy_LimitRemaining { get; set; }
        [DataMember(Order = 16)]
        public string Sell_LimitRemaining { get; set; }
        [DataMember(Order = 17)]
        public String Actual_Utilised { get; set; }
        [DataMember(Order = 18)]
        public String Verify_YN { get; set; }
        [DataMember(Order = 19)]
        public DateTime? Verified_At { get; set; }
        [DataMember(Order = 20)]
        public String Verified_By { get; set; }
        [DataMember(Order = 21)]
        public String Rejected_YN { get; set; }
        [DataMember(Order = 22)]
        public DateTime? Rejected_At { get; set; }
        [DataMember(Order = 23)]
        public String Rejected_By { get; set; }
        /// <summary>
        /// This member shares Order 23 with Rejected_By. DataContractSerializer sorts members of
        /// equal Order by name, so DeletedYN is written before Rejected_By.
        /// </summary>
        [DataMember(Order = 23)]
        public String DeletedYN { get; set; }
    }
}
