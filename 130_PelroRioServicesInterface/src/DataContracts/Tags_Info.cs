/*
 * Public data contract for one template tag: the tag as written, the tag without brackets, its
 * data type, its value, its formatting value and its value before formatting, written in that
 * order by Order 0 to 5.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    #region "Class to Hold Tag Info Data"

    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Tags_Info")]
    public class Tags_Info
    {
        [DataMember(Order = 0)]
        public string TAGS { get; set; }

        [DataMember(Order = 1)]
        public string TAGS_WITHOUT_BRACKETS { get; set; }

        [DataMember(Order = 2)]
        public string TAGS_DATATYPE { get; set; }

        [DataMember(Order = 3)]
        public string TAG_VALUE { get; set; }

        [DataMember(Order = 4)]
        public string TAG_FORMATTING_VALUE { get; set; }

        [DataMember(Order = 5)]
        public string TAG_VALUE_WITHOUT_FORMATTING { get; set; }
    }
    #endregion "Class to Hold Tag Info Data"
}
