/*
 * Links a numeric Deal_No to a Qm_Name string, serialized in that order.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/10/MAY/2018/QueueDetailsDTO")]
    public class QueueDetailsDTO
    {
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }

        [DataMember(Order = 2)]
        public string Qm_Name { get; set; }
    }
}
