/*
 * Holds one child deal of a split, as carried in the split request and reply arrays. Its amounts,
 * rates and Spread are nullable doubles, so an unset value is sent as null rather than 0, while
 * EntityId stays a plain long that defaults to 0.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Without an explicit Namespace, the serializer uses its default namespace built from the CLR
    /// namespace, unlike the types that name one.
    /// </summary>
    [DataContract]
    public class SplitChildDealDTO
    {
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }

        [DataMember(Order = 2)]
        public string Deal_Status { get; set; }

        [DataMember(Order = 3)]
        public Nullable<double> CcyAmt1 { get; set; }

        [DataMember(Order = 4)]
        public Nullable<double> CcyAmt2 { get; set; }

        [DataMember(Order = 5)]
        public Nullable<double> AccSplitAmt1 { get; set; }

        [DataMember(Order = 6)]
        public Nullable<double> AccSplitAmt2 { get; set; }

        [DataMember(Order = 7)]
        public Nullable<double> CustRate { get; set; }

        [DataMember(Order = 8)]
        public Nullable<double> BankRate { get; set; }

        [DataMember(Order = 9)]
        public Nullable<double> Spread { get; set; }

        [DataMember(Order = 10)]
        public string CustomerName { get; set; }

        [DataMember(Order = 11)]
        public Nullable<long> Cust_PAN { get; set; }

        [DataMember(Order = 12)]
        public string Remark { get; set; }

        [DataMember(Order = 13)]
        public string SettlementType { get; set; }

        [DataMember(Order = 14)]
        public string VoiceEmailLog { get; set; }

        [DataMember(Order = 15)]
        public string LastAction_By { get; set; }

        /// <summary>
        /// LastAction_At is a string, so the contract enforces no date format for it.
        /// </summary>
        [DataMember(Order = 16)]
        public string LastAction_At { get; set; }

        [DataMember(Order = 17)]
        public string ProductCode { get; set; }

        [DataMember(Order = 18)]
        public string GroupID { get; set; }

        [DataMember(Order = 19)]
        public long EntityId { get; set; }

        [DataMember(Order = 20)]
        public Nullable<long> DRM_ID { get; set; }

        [DataMember(Order = 21)]
        public string RM_Name { get; set; }

        /// <summary>
        /// CallLogYN shares Order 21 with RM_Name. When Order values are equal the serializer sorts
        /// by name, so CallLogYN is written before RM_Name.
        /// </summary>
        [DataMember(Order = 21)]
        public string CallLogYN { get; set; }

        /// <summary>
        /// The nested CallLogDTO is null unless it is assigned.
        /// </summary>
        [DataMember(Order = 22)]
        public CallLogDTO CallLogParameters { get; set; }

        [DataMember(Order = 23)]
        public string customerCIF { get; set; }

        [DataMember(Order = 24)]
        public string Underlying_Type { get; set; }

        [DataMember(Order = 25)]
        public string Released_YN { get; set; }
    }
}
