/*
 * Extends the trade booking request with additional trade information, static information and
 * booking flags, written after the base customer and trade members.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/TradeBookingExtendedRequestDTO")]
    public class TradeBookingExtendedRequestDTO : TradeBookingRequestDTO
    {
        /// <summary>
        /// The base constructor fills CustomerInfo and TradeInfo first, then this one fills the
        /// three additions, so a new instance has no null members. DataContractSerializer skips
        /// constructors when deserializing, so elements absent from a payload stay null.
        /// </summary>
        public TradeBookingExtendedRequestDTO() : base()
        {
            BookingFlags = new TradeBookingFlagsDTO();
            AdditionalStaticInfo = new StaticInformation();
            AdditionalTradeInfo = new AdditionalTradeInformationDTO();
        }

        [DataMember(Order = 3)]
        public AdditionalTradeInformationDTO AdditionalTradeInfo
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public StaticInformation AdditionalStaticInfo
        {
            get;
            set;
        }

        [DataMember(Order = 5)]
        public TradeBookingFlagsDTO BookingFlags
        {
            get;
            set;
        }
    }
}
