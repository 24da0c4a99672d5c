/*
 * Pairs the common response header with the trade booking result in one data contract, with the
 * header first and the booking response second.
 */
namespace PelroRio.DataContracts.FXCash
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PelroRioTradeBookingResponseDTO")]
    public class PelroRioTradeBookingResponseDTO
    {
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 2)]
        public TradeBookingResponseDTO TradeBookingResponse { get; set; }
    }
}
