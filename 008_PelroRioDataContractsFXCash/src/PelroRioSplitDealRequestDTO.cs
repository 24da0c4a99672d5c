/*
 * Split request: one SplitParentDealDTO and an array of SplitChildDealDTO records, placed after
 * the request header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioSplitDealRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public SplitParentDealDTO SplitParentDeal { get; set; }

        [DataMember(Order = 3)]
        public SplitChildDealDTO[] SplitChildDeals { get; set; }
    }
}
