/*
 * Log record for a limit check against one transaction. It holds the customer, the limit, the deal
 * amounts, the limit figures before and after the deal, and release and earmark details. Every
 * member is marked IsRequired and has an explicit Order from 1 to 27. DataContractSerializer
 * therefore writes the elements in that sequence, and on reading it rejects any message that lacks
 * one of them.
 */
using PelroRio.DataContracts.DealEntry.FX;
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LimitServices
{
    [DataContract]
    public class PelroRio_LMTLOG_DTO
    {
        /// <summary>
        /// Order fixes each element's position on the wire, so a new member needs its own Order
        /// value. Members that share an Order value fall back to alphabetical order among
        /// themselves.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string TransactionId { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public int CustomerID { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public DateTime TransactionDate { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public int LimitId { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string BuyCcy { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public double BuyAmount { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public double LimitAmount { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string LimitCCY { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public double PreDealUsage { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public double PreDealAvailable { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public double CurrentDealUsage { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public double PostDealUsage { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public double PostDealAvailable { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string Product { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public string BankDirection { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public string LimitType { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public string UserId { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public double ReleasedDealUsage { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string LimitRelease { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public string LimitReleasedBy { get; set; }
        /// <summary>
        /// This is a non-nullable required DateTime, so the element is always present. A record
        /// that was never released still carries DateTime.MinValue here unless the sender sets
        /// another value.
        /// </summary>
        [DataMember(IsRequired = true, Order = 21)]
        public DateTime LimitReleasedAt { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public double LimitPreEarmark { get; set; }

        [DataMember(IsRequired = true, Order = 23)]
        public double EarmarkedAmount { get; set; }

        [DataMember(IsRequired = true, Order = 24)]
        public double LimitPostEarmark { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public string Type { get; set; }

        [DataMember(IsRequired = true, Order = 26)]
        public string Last_Action { get; set; }

        /// <summary>
        /// RowCount is required like the rest, so it is always sent. A sender that never sets it
        /// sends 0.
        /// </summary>
        [DataMember(IsRequired = true, Order = 27)]
        public int RowCount { get; set; }

    }
}
