/*
 * Carries six image settings as strings through WCF data contract serialization; since no member
 * sets Order or Name, properties go on the wire alphabetically under their own names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDNameImage")]
    public class BMMGetDDBGFDNameImage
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
