/*
 * Pairs a long DealerId with its name, the same shape as RMBranchMap_DB_GetAllActiveDealers. With
 * no Order set, both serialize alphabetically, so they produce the same element order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RM_RMGroupMap
{
    [DataContract]
    public class GetAllActiveDealersResponse
    {
        [DataMember]
        public long DealerId
        {
            get;
            set;
        }

        [DataMember]
        public string DealerName
        {
            get;
            set;
        }
    }
}
