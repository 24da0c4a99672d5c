/*
 * Holds the parent deal figures for the bulk split amount calculation: rate, direction and pair,
 * total and remaining amounts in each currency, product, entity and Data_Input.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class SplitParentDealCalculateAmountDTO
    {
        [DataMember(Order = 1)]
        public double? FX_Rate { get; set; }
        [DataMember(Order = 2)]
        public string Deal_Direction { get; set; }
        [DataMember(Order = 3)]
        public string Deal_pair { get; set; }
        [DataMember(Order = 4)]
        public double? TotalAmt1 { get; set; }
        [DataMember(Order = 5)]
        public double? TotalAmt2 { get; set; }
        /// <summary>
        /// The total and remaining amounts per currency are separate nullable members. EntityId, in
        /// contrast, is a non-nullable long and reads as 0 when omitted.
        /// </summary>
        [DataMember(Order = 6)]
        public double? RemainingAmt1 { get; set; }
        [DataMember(Order = 7)]
        public double? RemainingAmt2 { get; set; }
        [DataMember(Order = 8)]
        public string ProductCode { get; set; }
        [DataMember(Order = 9)]
        public long EntityId { get; set; }
        [DataMember(Order = 10)]
        public string Data_Input { get; set; }
    }
}
