/*
 * Data contract for an uploaded document: its template, event and mandatory flag, the raw file
 * bytes, comments and upload details.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_uploadedDocDetails
    {
        [DataMember]
        public string TemplateCode { get; set; }

        [DataMember]
        public string Mandatory_YN { get; set; }

        [DataMember]
        public string Document { get; set; }

        /// <summary>
        /// The file content travels inside the contract as a byte array rather than as a path.
        /// </summary>
        [DataMember]
        public byte[] Bytedata { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string UploadedBy { get; set; }

        [DataMember]
        public string Event { get; set; }

        [DataMember]
        public string UploadedAt { get; set; }

        /// <summary>
        /// DGT_Id and DGT_ID are two distinct members with distinct serialized names, because both
        /// C# and the serializer treat names as case-sensitive.
        /// </summary>
        [DataMember]
        public string DGT_Id { get; set; }

        [DataMember]
        public string EDMSYN { get; set; }

        [DataMember]
        public string DGT_ID { get; set; }
    }
}
