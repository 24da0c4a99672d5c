/*
 * Carries a name and a state description string, and these lowercase member names become the wire
 * element names.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class DB_Availability
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string state_desc { get; set; }
    }
}
