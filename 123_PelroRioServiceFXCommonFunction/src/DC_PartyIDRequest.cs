/*
 * Requests a party by CIF number, booking center, entity id and login id, each as text, in Order 1
 * to 4.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    public class DC_PartyIDRequest
    {
        [DataMember(Order = 1)]
        public string CIF_No { get; set; }
        [DataMember(Order = 2)]
        public string Booking_Center { get; set; }
        [DataMember(Order = 3)]
        public string Entity_ID { get; set; }
        [DataMember(Order = 4)]
        public string Login_ID { get; set; }
    }
}
