/*
 * Wraps one Rel_Manager_Name string as a data contract for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLOG_EQC
{
    [DataContract]
    public class RMListDC
    {
        [DataMember]
        public string Rel_Manager_Name { get; set; }
    }
}
