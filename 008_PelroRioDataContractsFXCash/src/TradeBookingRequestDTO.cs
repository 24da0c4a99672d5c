/*
 * Describes a trade booking request made of customer and trade information; KnownType lets a
 * TradeBookingExtendedRequestDTO be sent wherever this type is declared.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{    
    [DataContract(Namespace = "http://PelroRio/DataContracts/18/MAR/2018/TradeBookingRequestDTO")]
    [KnownType(typeof(TradeBookingExtendedRequestDTO))]
    public class TradeBookingRequestDTO
    {
        /// <summary>
        /// Creating both parts up front lets callers set nested values without null checks, but
        /// only on instances built in code.
        /// </summary>
        public TradeBookingRequestDTO()
        {
            CustomerInfo= new CustomerInformationDTO();
            TradeInfo =new TradeInformationDTO();
        }

        [DataMember(Order = 1)]
        public CustomerInformationDTO CustomerInfo
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public TradeInformationDTO TradeInfo
        {
            get;
            set;
        }
    }   
}
