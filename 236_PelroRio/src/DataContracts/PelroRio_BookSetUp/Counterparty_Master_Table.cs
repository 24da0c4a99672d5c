/*
 * Slim counterparty row with only id, code and name, under the contract name
 * CounterParty_Master_Table. Its CM_ID is long and reads 0 when absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "CounterParty_Master_Table")]
    public class CounterParty_Master_Table
    {
        [DataMember(Order = 1, Name = "CM_ID")]
        public long CM_ID { get; set; }

        [DataMember(Order = 2, Name = "CM_Code")]
        public string CM_Code { get; set; }

        [DataMember(Order = 3, Name = "CM_Name")]
        public string CM_Name { get; set; }
    }
}
