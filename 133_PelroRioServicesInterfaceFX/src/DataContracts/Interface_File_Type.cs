/*
 * Holds two strings, for data files and heartbeat files, noted as codes D and H, serialized
 * alphabetically by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_File_Type")]
    public class Interface_File_Type
    {
        [DataMember()]
        public string File_Data { get; set; }       //D

        [DataMember()]
        public string File_Heartbeat { get; set; } //H

    }//end of class Interface_File_Type

}
