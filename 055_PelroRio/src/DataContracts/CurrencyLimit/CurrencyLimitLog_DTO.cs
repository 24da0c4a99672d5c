/*
 * Carries one audit-log row of a currency limit over WCF, pairing the limit's own values with
 * audit fields such as the action taken, the acting user, the IP and the time. Each member's Order
 * sets where its element sits on the wire, and clients built against this contract rely on that
 * sequence, so members added with the next Order leave existing ones in place. Amounts are float
 * here, while the save and grid contracts carry them as strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CurrencyLimit
{
    /// <summary>
    /// The explicit Namespace replaces the one derived from the CLR namespace, and changing it
    /// renames the contract for every client.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/CurrencyLimitLog_DTO")]
    public class CurrencyLimitLog_DTO
    {
        [DataMember(Order = 1)]
        public Int64 ID { get; set; }
        [DataMember(Order = 2)]
        public String Currency { get; set; }
        [DataMember(Order = 3)]
        public float Limit { get; set; }
        [DataMember(Order = 4)]
        public float LimitUtilized { get; set; }
        [DataMember(Order = 5)]
        public float LimitRemaining { get; set; }
        [DataMember(Order = 6)]
        public DateTime? LimitLastUtilizedAt { get; set; }
        [DataMember(Order = 7)]
        public String ActiveYN { get; set; }
        [DataMember(Order = 8)]
        public float BankCcyEqvt { get; set; }
        [DataMember(Order = 9)]
        public Int64 EntityID { get; set; }
        [DataMember(Order = 10)]
         public DateTime? CreatedAt { get; set; }
        [DataMember(Order = 11)]
        public String CreatedBy { get; set; }
        [DataMember(Order = 12)]
        public float Highest_Utilized_Limit { get; set; }

        [DataMember(Order = 13)]
        public DateTime? Highest_Utilized_Limit_at { get; set; }

        [DataMember(Order = 14)]
        public String Highest_Utilized_Limit_by { get; set; }
        /// <summary>
        /// AuditID and SequenceId are non-nullable Int64, so a row that never sets them serializes
        /// as 0 rather than as nil.
        /// </summary>
        [DataMember(Order = 15)]
        public Int64 AuditID { get; set; }

        [DataMember(Order = 16)]
        public Int64 SequenceId { get; set; }

        [DataMember(Order = 17)]
        public String IUDType { get; set; }

        [DataMember(Order = 18)]
        public String Old_New_Flag { get; set; }

        [DataMember(Order = 19)]
        public String AuditIp { get; set; }

        [DataMember(Order = 20)]
        public String AuditActionBy { get; set; }

        [DataMember(Order = 21)]
        public DateTime? AuditActionAt { get; set; }

        [DataMember(Order = 22)]
        public String Action { get; set; }
        [DataMember(Order = 23)]
        public float Buy_LimitRemaining { get; set; }
        [DataMember(Order = 24)]
        public float Sell_LimitRemaining { get; set; }
        [DataMember(Order = 25)]
        public float Actual_Utilised { get; set; }
        [DataMember(Order = 26)]
        public string Verify_YN { get; set; }
        [DataMember(Order = 27)]
        public DateTime? Verified_At { get; set; }
        [DataMember(Order = 28)]
        public String Verified_By { get; set; }
        [DataMember(Order = 29)]
        public String Rejected_YN { get; set; }
        [DataMember(Order = 30)]
        public DateTime? Rejected_At { get; set; }
        [DataMember(Order = 31)]
        public String Rejected_By { get; set; }
        [DataMember(Order = 32)]
        public String DeletedYN { get; set; }
    }
}
