/*
 * Lists the local disk folders for one channel: where files are exported, where imports are read
 * and where imported files are archived.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_HardDrive_Settings")]
    public class PelroRio_HardDrive_Settings
    {
        /// <summary>
        /// Paths are plain strings; nothing here checks that they exist or are well formed.
        /// </summary>
        [DataMember]
        public String Export_File_Path { get; set; }

        [DataMember]
        public String Import_File_Path { get; set; }

        [DataMember]
        public String Import_File_Archive_Path { get; set; }
    }
}
