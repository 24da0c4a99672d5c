/*
 * Bundles the inputs for an event combo request. EntityId is a long here, while the report
 * parameter contracts carry EntityID as a string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ParameterForEventComboContracts
    {
         [DataMember]
         public long EntityId { get; set; }
         [DataMember]
         public string SchemeName { get; set; }
         [DataMember]
         public string strEventgrouping { get; set; }
         [DataMember]
         public string strMode { get; set; }
    }
}
