/*
 * Carries an entity ID, a reason and a product code as three serialized string members of one data
 * contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealCancellation
{
    [DataContract]
    public class DC_DeletionReasonParam
    {
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
    }
}
