/*
 * Carries image size, extension, path and type as six strings that are serialized alphabetically
 * by property name, with no parsing or validation of any value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDImage")]
    public class BMMGetDDBGFDImage
    {
        [DataMember]
        public string iHeght { get; set; }
        [DataMember]
        public string iWidth { get; set; }
        [DataMember]
        public string iExtension { get; set; }
        [DataMember]
        public string iPath { get; set; }
        [DataMember]
        public string iType { get; set; }
        [DataMember]
        public string iImageType { get; set; }
    }
}
