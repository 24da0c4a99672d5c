/*
 * Data contract pairing a custodian's name with its ID, both carried as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_CustodianDetails
    {
        [DataMember]
        public string CustodianName { get; set; }

        [DataMember]
        public string Custodian_ID { get; set; }
    }
}
