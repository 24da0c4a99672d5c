/*
 * Carries one holiday currency code per row for the service reply.
 */
using System.Runtime.Serialization;

namespace DCILanding.DataContract
{
    [DataContract]
    public class DCILandingPageContract
    {
        [DataMember]
        public string HolidayCcy { get; set; }
    }
}
