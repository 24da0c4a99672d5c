/*
 * Carries one image bookmark's data: its name, type and integer ID, integer iHeght and iWidth, the
 * other image members as text, and a verification and rejection record. Only [DataMember]
 * properties are serialized. Since none sets Order, they are written alphabetically, not in
 * declaration order.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDImage")]
    public class BMMGetDBGFDImage
    {
        [DataMember]
        public string Bookmark_Name { get; set; }

        [DataMember]
        public string Bookmark_Type { get; set; }

        /// <summary>
        /// An int, so when the element is absent it deserializes as 0. BMMGetDBGFDNameImage
        /// declares this member as a string.
        /// </summary>
        [DataMember]
        public int Bookmark_ID { get; set; }

        [DataMember]
        public int iHeght { get; set; }

        [DataMember]
        public int iWidth { get; set; }

        [DataMember]
        public string iType { get; set; }

        [DataMember]
        public string iPath { get; set; }

        [DataMember]
        public string iExtension { get; set; }

        [DataMember]
        public string iImageType { get; set; }

        //UDF
        [DataMember]
        public string Verified_YN { get; set; }

        /// <summary>
        /// Nullable, so an unset time goes out as nil and reads back as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Verified_At { get; set; }

        [DataMember]
        public string Verified_BY { get; set; }

        [DataMember]
        public string Rejected_YN { get; set; }

        [DataMember]
        public DateTime? Rejected_At { get; set; }

        [DataMember]
        public string Rejected_BY { get; set; }

    }
}
