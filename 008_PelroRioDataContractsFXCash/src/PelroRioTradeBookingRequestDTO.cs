/*
 * Wraps a trade booking request with the common request header so both travel as one data
 * contract, with the header serialized first and the booking body second.
 */
namespace PelroRio.DataContracts.FXCash
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PelroRioTradeBookingRequestDTO")]
    public class PelroRioTradeBookingRequestDTO
    {
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Gets or sets Trade booking request
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public TradeBookingRequestDTO TradeBookingRequest { get; set; }
    }
}
