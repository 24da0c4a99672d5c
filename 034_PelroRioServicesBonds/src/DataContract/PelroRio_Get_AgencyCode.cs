/*
 * Wraps a single agency code string returned by the agency lookup.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Get_AgencyCode
    {
        [DataMember]
        public string Agency_Code { get; set; }
        
      
    }
}
