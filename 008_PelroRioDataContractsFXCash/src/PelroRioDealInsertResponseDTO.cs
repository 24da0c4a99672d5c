/*
 * Reply to a deal insert: the response header followed by an array of DealInsertResponseDTO
 * records.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class PelroRioDealInsertResponseDTO
    {
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public DealInsertResponseDTO[] DealInsertResponse { get; set; }
    }
}
