/*
 * Request header: the base header fields followed by RequestAt, which is a string rather than a
 * DateTime.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PelroRioRequestHeaderDTO")]
    public class PelroRioRequestHeaderDTO : PelroRioMessageHeaderDTO
    {
        [DataMember(Order = 6)]
        public string RequestAt { get; set; }
    }
}
