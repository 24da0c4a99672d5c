/*
 * Holds two strings, Data_Value and Misc1, as a plain data contract with no other behaviour.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class FillEventNameContracts_CA
    {
         [DataMember]
         public string Data_Value { get; set; }

         [DataMember]
         public string Misc1 { get; set; }
    }
}
