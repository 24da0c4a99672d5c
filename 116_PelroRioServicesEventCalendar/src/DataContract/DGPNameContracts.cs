/*
 * Wraps a single string, DGP_Name, as a one-member data contract for serialization.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class DGPNameContracts
    {
         [DataMember]
         public string DGP_Name { get; set; }
    }
}
