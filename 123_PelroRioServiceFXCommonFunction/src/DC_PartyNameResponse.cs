/*
 * Repeats the six members of DC_PartyNameRequest with the same names and Order values. It then
 * adds Party_Name at Order 7, so this shape is that request plus a name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    public class DC_PartyNameResponse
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
        [DataMember(Order = 7)]
        public string Party_Name { get; set; }
    }
}
