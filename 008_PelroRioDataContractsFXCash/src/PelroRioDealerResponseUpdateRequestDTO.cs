/*
 * Request for a dealer response update that pairs the PelroRioRequestHeaderDTO with one
 * RFQDealerResponseDetailsDTO.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioDealerResponseUpdateRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public RFQDealerResponseDetailsDTO RFQDealerResponseDetails { get; set; }
    }
}
