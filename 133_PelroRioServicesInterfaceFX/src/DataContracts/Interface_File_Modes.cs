using System.Runtime.Serialization;


namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_File_Modes")]
    public class Interface_File_Modes
    {
        [DataMember()]
        public string File_Creation { get; set; }       //C

        [DataMember()]
        public string File_Export { get; set; }        //E

        [DataMember()]
        public string File_Import { get; set; }        //I

        [DataMember()]
        public string File_Ackonledge { get; set; }    //A

    }//end of class Interface_File_Modes

}
