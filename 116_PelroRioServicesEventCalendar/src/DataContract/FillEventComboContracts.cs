/*
 * Carries one event combo entry of three strings; the class name FillEventComboCOntracts also
 * serves as the default data contract name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class FillEventComboCOntracts
    {
         [DataMember]
         public string ECM_ID { get; set; }
         [DataMember]
         public string Event_Name { get; set; }
         [DataMember]
         public string TEM_longName { get; set; }
    }
}
