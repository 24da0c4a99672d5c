/*
 * Adds a party id and a key, at Order 1 and 2, ahead of the CIF number, booking center, entity id
 * and login id that DC_PartyIDRequest also carries.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    public class DC_PartyNameRequest
    {
        [DataMember(Order = 1)]
        public string Party_ID { get; set; }
        [DataMember(Order = 2)]
        public string Key { get; set; }
        [DataMember(Order = 3)]
        public string CIF_No { get; set; }
        [DataMember(Order = 4)]
        public string Booking_Center { get; set; }
        [DataMember(Order = 5)]
        public string Entity_ID { get; set; }
        [DataMember(Order = 6)]
        public string Login_ID { get; set; }
    }

}
