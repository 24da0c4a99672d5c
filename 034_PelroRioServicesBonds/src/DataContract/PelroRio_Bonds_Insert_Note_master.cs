/*
 * Carries two serialized strings back from a note-master insert: an identifier in Note_master_id
 * and error text in strerror.
 */
namespace PelroRio.Services.Bonds.DataContract
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PelroRio_Bonds_Insert_Note_master
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note_master_id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strerror { get; set; }
    }
}
