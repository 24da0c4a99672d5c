/*
 * Holds the same bookmark and image members as BMMGetDBGFDImage, minus the verification and
 * rejection members, with every value typed as a string. It has its own contract namespace, so its
 * XML does not match that type's.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDNameImage")]
    public class BMMGetDBGFDNameImage
    {
        [DataMember]
        public string Bookmark_Name { get; set; }

        [DataMember]
        public string Bookmark_Type { get; set; }

        [DataMember]
        public string Bookmark_ID { get; set; }

        /// <summary>
        /// Text rather than int, so a value such as "120" or "abc" deserializes without any numeric
        /// check.
        /// </summary>
        [DataMember]
        public string iHeght { get; set; }

        [DataMember]
        public string iWidth { get; set; }

        [DataMember]
        public string iType { get; set; }

        [DataMember]
        public string iPath { get; set; }

        [DataMember]
        public string iExtension { get; set; }

        [DataMember]
        public string iImageType { get; set; }

    }
}
