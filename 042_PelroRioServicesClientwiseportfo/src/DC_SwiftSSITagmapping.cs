/*
 * Data contract for reading a Swift SSI tag mapping: tag, value, name, active flag and
 * description. Unlike the save contract, it has no BrokerId.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_SwiftSSITagmapping
    {
        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string TagValue { get; set; }
        [DataMember]
        public string TagName { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
