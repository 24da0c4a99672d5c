/*
 * Carries three members without Order, so they serialize alphabetically: DealerID, Misc5,
 * Rel_Manager_Name; absent DealerID stays 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.LogDetails.DataContract
{
    [DataContract]
    public class DCRelManager
    {
        [DataMember]
        public string Rel_Manager_Name { get; set; }

        [DataMember]
        public long DealerID { get; set; }

        [DataMember]
        public string Misc5 { get; set; }
    }
}
