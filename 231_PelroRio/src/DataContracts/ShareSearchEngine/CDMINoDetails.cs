/*
 * Data contract pairing an MINo value with a Note_Master_Id, both carried as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class CDMINoDetails
    {
        [DataMember]
        public string MINo { get; set; }

        [DataMember]
        public string Note_Master_Id { get; set; }
    }
}
