/*
 * Builds a deal insert request from a header, an array of DealDetailsDTO, which lets one request
 * carry several deals, and a DealInsertionModeDTO.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioDealInsertRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public DealDetailsDTO[] DealDetails { get; set; }

        [DataMember(Order = 3)]
        public DealInsertionModeDTO DealInsertionMode { get; set; }
    }
}
