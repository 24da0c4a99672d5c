/*
 * Carries three strings for one event entry, DGP_Name, Event_Name and Event_Code, each serialized
 * under that exact name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class EventNameForToolStripContracts
    {
         [DataMember]
         public string DGP_Name { get; set; }
         [DataMember]
         public string Event_Name { get; set; }
         [DataMember]
         public string Event_Code { get; set; }
    }
}
