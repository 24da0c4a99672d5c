/*
 * Returns pair date information as a PairDateInfoDTO. It uses a plain string Status in place of a
 * response header and adds a ResponseDetailsDTO for further detail.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/11/OCT/2018/PelroRioPairDateResponseDTO")]
    public class PelroRioPairDateResponseDTO
    {
        [DataMember(Order = 1)]
        public string Status { get; set; }
        [DataMember(Order = 2)]
        public PairDateInfoDTO PairDates { get; set; }
        [DataMember(Order = 3)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
}
