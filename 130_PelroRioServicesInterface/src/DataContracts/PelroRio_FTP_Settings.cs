/*
 * Holds the host, credentials, port, remote folder and file name for a file transfer target, all
 * as strings, plus an SSL_Enabled switch.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_FTP_Settings")]
    public class PelroRio_FTP_Settings
    {
        [DataMember]
        public String HostName { get; set; }
        [DataMember]
        public String UserName { get; set; }
        [DataMember]
        public String Password { get; set; }
        /// <summary>
        /// Port_No is text, so a missing element deserializes as null rather than a number.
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
