/*
 * Data contract for saving a Swift SSI tag mapping for a broker, with its tag, value, name, active
 * flag and description.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_SaveSwiftSSITagMapping
    {
        [DataMember]
        public string Tag { get; set; }
        /// <summary>
        /// tagValue and tagName are camel-cased, so their serialized names differ from TagValue and
        /// TagName in DC_SwiftSSITagmapping.
        /// </summary>
        [DataMember]
        public string tagValue { get; set; }

        [DataMember]
        public string tagName { get; set; }

        [DataMember]
        public string ActiveYN { get; set; }

        [DataMember]
        public string BrokerId { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
