/*
 * A serializable data contract describing one zip: its file name, its local path, its SFTP path,
 * and whether it was uploaded.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DynamicZipToSFTP
{
    [DataContract]
    public class DC_UploadedZipDetails
    {
        [DataMember]
        public string ZipFileName
        {
            get;
            set;
        }

        [DataMember]
        public string ZipLocalPath
        {
            get;
            set;
        }

        [DataMember]
        public string ZipSFTPPath
        {
            get;
            set;
        }

        [DataMember]
        public bool IsZipUploaded
        {
            get;
            set;
        }
    }
}
