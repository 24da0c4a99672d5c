/*
 * Describes a file transfer target: host, credentials, port, remote folder and file name, and
 * whether SSL is used.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_FTP_Settings")]
    public class PelroRio_FTP_Settings
    {
        [DataMember]
        public String HostName { get; set; }

        [DataMember]
        public String UserName { get; set; }

        [DataMember]
        public String Password { get; set; }

        /// <summary>
        /// Port_No is text, so parsing and range checks fall to the reader; SSL_Enabled
        /// deserializes to false when absent.
        /// </summary>
        [DataMember]
        public String Port_No { get; set; }

        [DataMember]
        public String Remote_Folder { get; set; }

        [DataMember]
        public String Remote_File_Name { get; set; }

        [DataMember]
        public Boolean SSL_Enabled { get; set; }
    }
}
