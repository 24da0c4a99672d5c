/*
 * Returns the outcome of a bulk split, carrying the same parent and child deal shapes as the
 * request, plus the response header and response details.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
	public class PelroRioBulkSplitDealResponseDTO
	{
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public SplitParentDealDTO SplitParentDeal { get; set; }
        [DataMember(Order = 3)]
        public BulkSplitChildDealDTO[] SplitChildDeals { get; set; }
        [DataMember(Order = 4)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
	}
}
