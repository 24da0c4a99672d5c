/*
 * Parent-deal record carried once in both the split request and the split reply. It holds
 * identifiers, customer, direction and pair, total and remaining amounts, and entity grouping.
 * TradeDate, ValueDate and FixingDate are strings here, unlike the nullable DateTime Value_Date of
 * SplitDealDetailsDTO.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class SplitParentDealDTO
    {
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }

        [DataMember(Order = 2)]
        public string Deal_Status { get; set; }

        [DataMember(Order = 3)]
        public Nullable<double> FX_Rate { get; set; }

        [DataMember(Order = 4)]
        public string CustomerName { get; set; }

        [DataMember(Order = 5)]
        public Nullable<long> Cust_PAN { get; set; }

        [DataMember(Order = 6)]
        public string TradeDate { get; set; }

        [DataMember(Order = 7)]
        public string Deal_Direction { get; set; }

        [DataMember(Order = 8)]
        public string Deal_pair { get; set; }

        [DataMember(Order = 9)]
        public string ValueDate { get; set; }

        /// <summary>
        /// TotalAmt1/2 and RemainingAmt1/2 are independent nullable doubles, and nothing in the
        /// contract derives the remaining amounts from the totals.
        /// </summary>
        [DataMember(Order = 10)]
        public Nullable<double> TotalAmt1 { get; set; }

        [DataMember(Order = 11)]
        public Nullable<double> TotalAmt2 { get; set; }

        [DataMember(Order = 12)]
        public Nullable<double> RemainingAmt1 { get; set; }

        [DataMember(Order = 13)]
        public Nullable<double> RemainingAmt2 { get; set; }

        [DataMember(Order = 14)]
        public string FixingDate { get; set; }

        [DataMember(Order = 15)]
        public string ProductCode { get; set; }

        [DataMember(Order = 16)]
        public string GroupID { get; set; }

        /// <summary>
        /// EntityId is a plain long, so it reads 0 when unset, unlike the nullable Cust_PAN.
        /// </summary>
        [DataMember(Order = 17)]
        public long EntityId { get; set; }

        [DataMember(Order = 18)]
        public string Data_Input { get; set; }

        /// <summary>
        /// CSVMappedEntityIDs is a single string, kept separate from the numeric EntityId, and the
        /// contract does not parse it.
        /// </summary>
        [DataMember(Order = 19)]
        public string CSVMappedEntityIDs { get; set; }
    }
}
