/*
 * Bundles the request header, the parent deal's rate and totals, and the child deal amounts into
 * one request for calculating bulk split amounts.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class CalculateBulkSplitAmountRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public SplitParentDealCalculateAmountDTO SplitParentDeal { get; set; }
        [DataMember(Order = 3)]
        public SplitChildDealCalculateAmountDTO[] SplitChildDeals { get; set; }
    }
}
