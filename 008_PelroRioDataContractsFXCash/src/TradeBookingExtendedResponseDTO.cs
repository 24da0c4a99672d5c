/*
 * Extends the booking response with two long references written after all base members. Order 5
 * here does not clash with the base ResponseDetails, because base members serialize first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/13/AUG/2018/TradeBookingExtendedResponseDTO")]
    public class TradeBookingExtendedResponseDTO : TradeBookingResponseDTO
    {
        [DataMember(Order = 5)]
        public long CPTradeReferenceID
        {
            get;
            set;
        }

        [DataMember(Order = 6)]
        public long CPFarTradeReferenceID
        {
            get;
            set;
        }
    }
}
