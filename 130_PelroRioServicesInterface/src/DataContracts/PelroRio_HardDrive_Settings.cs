/*
 * Holds local import and export folders and their archive folders, plus a function type, source,
 * name, HTTP method and AuthParams, as a WCF data contract with no defaults set in code.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_HardDrive_Settings")]
    public class PelroRio_HardDrive_Settings
    {
        [DataMember]
        public String Export_File_Path { get; set; }
        [DataMember]
        public String Import_File_Path { get; set; }
        [DataMember]
        public String Import_File_Archive_Path { get; set; }
        [DataMember]
        public String Export_File_Archive_Path { get; set; }
        [DataMember]
        public String FunctionType { get; set; }
        [DataMember]
        public String FunctionSource { get; set; }
        [DataMember]
        public String FunctionName { get; set; }
        /// <summary>
        /// AuthParams is a nested contract and stays null unless it is supplied.
        /// </summary>
        [DataMember]
        public AuthParamDefDTO AuthParams { get; set; }
        [DataMember]
        public String HTTPMethod { get; set; }
    }
}
