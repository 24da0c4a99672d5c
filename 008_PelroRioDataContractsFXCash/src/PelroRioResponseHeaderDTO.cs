/*
 * Response header: the base header fields followed by ResponseAt and Status; both are plain
 * strings, so the contract accepts any format for either.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PelroRioResponseHeaderDTO")]
    public class PelroRioResponseHeaderDTO : PelroRioMessageHeaderDTO
    {
        [DataMember(Order = 6)]
        public string ResponseAt { get; set; }

        [DataMember(Order = 7)]
        public string Status { get; set; }
    }
}
