/*
 * Submits a bulk split: the request header, the parent deal, and the child deals as
 * BulkSplitChildDealDTO entries, which the response contract carries in the same shape.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
	public class PelroRioBulkSplitDealRequestDTO
	{
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public SplitParentDealDTO SplitParentDeal { get; set; }
        [DataMember(Order = 3)]
        public BulkSplitChildDealDTO[] SplitChildDeals { get; set; }
	}
}
