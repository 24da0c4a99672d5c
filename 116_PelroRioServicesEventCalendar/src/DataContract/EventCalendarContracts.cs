/*
 * Pairs a scheme code, held as a long, with its name as a two-member data contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
    [DataContract]
    public class EventCalendarContracts
    {
        [DataMember]
        public long Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
    }
}
