/*
 * Shapes the reply to a deal cancellation as a response header, a bool DealCancellation flag and a
 * ResponseDetailsDTO.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class DealCancellationResponseDTO
    {
        /// <summary>
        /// ResponseDetails starts as an empty object, so callers can write into it without a null
        /// check.
        /// </summary>
        public DealCancellationResponseDTO()
        {
            ResponseDetails = new ResponseDetailsDTO();
        }

        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public bool DealCancellation { get; set; }

        [DataMember(Order = 3)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
}
