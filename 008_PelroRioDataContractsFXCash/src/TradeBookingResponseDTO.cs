/*
 * Describes a trade booking response: trade and far trade references, booking type and booking
 * time as strings, and a ResponseDetailsDTO. KnownType lets the extended response, with its long
 * references, travel in place of this type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/TradeBookingResponseDTO")]
    [KnownType(typeof(TradeBookingExtendedResponseDTO))]
    public class TradeBookingResponseDTO
    {
        [DataMember(Order = 1)]
        public string TradeReferenceID
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string FarTradeReferenceID
        {
            get;
            set;
        }
        
        [DataMember(Order = 3)]
        public string BookingType
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string BookingDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// This class has no constructor, so ResponseDetails stays null until it is assigned.
        /// </summary>
        [DataMember(Order = 5)]
        public ResponseDetailsDTO ResponseDetails
        {
            get;
            set;
        }
    }
}
