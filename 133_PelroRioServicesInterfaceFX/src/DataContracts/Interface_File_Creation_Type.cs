/*
 * Holds two strings for the system and manual file creation types, coded S and M, serialized in
 * alphabetical name order.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_File_Creation_Type")]
    public class Interface_File_Creation_Type
    {
        [DataMember()]
        public string File_System { get; set; }       //S

        [DataMember()]
        public string File_Manual { get; set; }        //M

    }//end of class Interface_File_Creation_Type

}
