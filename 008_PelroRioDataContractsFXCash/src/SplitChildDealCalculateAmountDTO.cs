/*
 * Holds one child deal's amounts, rates and spread for the bulk split amount calculation, and is
 * used in both that request and its response.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class SplitChildDealCalculateAmountDTO
    {
        [DataMember(Order = 1)]
        public double? CcyAmt1 { get; set; }
        [DataMember(Order = 2)]
        public double? CcyAmt2 { get; set; }
        /// <summary>
        /// AccSplitAmt1 and AccSplitAmt2 are per-currency amounts kept separate from CcyAmt1 and
        /// CcyAmt2. Every member is nullable, so null means no value was supplied.
        /// </summary>
        [DataMember(Order = 3)]
        public double? AccSplitAmt1 { get; set; }
        [DataMember(Order = 4)]
        public double? AccSplitAmt2 { get; set; }
        [DataMember(Order = 5)]
        public double? CustRate { get; set; }
        [DataMember(Order = 6)]
        public double? BankRate { get; set; }
        [DataMember(Order = 7)]
        public double? Spread { get; set; }
    }
}
