/*
 * Describes one template tag: the tag as written, the tag without its brackets, its data type, its
 * value and its formatting value, in a fixed serialized order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Tags_Info")]
    public class Tags_Info
    {
        [DataMember(Order = 0)]
        public string TAGS { get; set; }
        [DataMember(Order =1)]
        public string TAGS_WITHOUT_BRACKETS { get; set; }
        [DataMember(Order = 2)]
        public string TAGS_DATATYPE { get; set; }
        /// <summary>
        /// Value and formatting are both strings, and no conversion by TAGS_DATATYPE happens here.
        /// </summary>
        [DataMember(Order = 3)]
        public string TAG_VALUE { get; set; }
        [DataMember(Order = 4)]
        public string TAG_FORMATTING_VALUE { get; set; }
    }
}
