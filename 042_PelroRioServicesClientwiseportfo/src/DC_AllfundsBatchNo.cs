/*
 * Data contract pairing a batch number with its batch name, both carried as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_AllfundsBatchNo
    {
        [DataMember]
        public string BatchNo { get; set; }

        [DataMember]
        public string BatchName { get; set; }

    }
}
