/*
 * Links a note master identifier to one asset name, both strings serialized in Order 1 then 2.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class NoteMastersID
    {
        [DataMember(Order = 1)]
        public string note_master_id { get; set; }

        [DataMember(Order = 2)]
        public string Asset { get; set; }
    }
}
