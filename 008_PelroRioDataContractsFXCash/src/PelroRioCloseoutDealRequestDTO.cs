/*
 * Requests a closeout by pairing the parent deal and its remaining amounts per currency with the
 * full CloseoutRevDeal details, under the request header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioCloseoutDealRequestDTO
	{
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public CloseoutParentDealDTO CloseoutParentDeal { get; set; }
        [DataMember(Order = 3)]
        public CloseoutRevDealDTO CloseoutRevDeal { get; set; }
	}
}
