/*
 * Holds code, description and remark strings for a call's outcome; TradeBookingResponseDTO carries
 * one as ResponseDetails.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/ResponseDetailsDTO")]
    public class ResponseDetailsDTO
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string Description { get; set; }

        [DataMember(Order = 3)]
        public string Remark { get; set; }

    }
}
