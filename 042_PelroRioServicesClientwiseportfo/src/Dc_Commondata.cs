/*
 * Data contract for one common-data entry: its ID, its value and two extra text fields named Misc1
 * and Misc2.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class Dc_Commondata
    {
        [DataMember]
        public string CommonData_ID { get; set; }

        [DataMember]
        public string Data_value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
    }
}
