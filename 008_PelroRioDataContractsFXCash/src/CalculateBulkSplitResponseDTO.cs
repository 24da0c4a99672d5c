/*
 * Returns the result of a bulk split amount calculation under the response header, with response
 * details. It uses the same parent and child amount shapes as the request, so calculated values
 * come back in the structure the caller sent.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class CalculateBulkSplitResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public SplitParentDealCalculateAmountDTO SplitParentDeal { get; set; }
        [DataMember(Order = 3)]
        public SplitChildDealCalculateAmountDTO[] SplitChildDeals { get; set; }
        [DataMember(Order = 4)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
}
