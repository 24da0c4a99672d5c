/*
 * Describes one attached file with four string members: type, extension, data and file name. No
 * member sets Order, so DataContractSerializer writes them alphabetically.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/24/MAY/2021/AttchedFileDetails")]
    public class FileDetailsDTO
    {
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Extesnsion { get; set; }

        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public string FileName { get; set; }

    }
}
