/*
 * Pairs a note master id with a product name; DB_getProducts returns arrays of these pairs for a
 * search text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.DealActionLogDetails.DataContract
{
    [DataContract()]
    public class DealActionLogProductNamesDTO 
    {
        
        [DataMember(IsRequired = true, Order = 1)]
        public string Note_Master_Id { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string Product_Name { get; set; }
    }
}
