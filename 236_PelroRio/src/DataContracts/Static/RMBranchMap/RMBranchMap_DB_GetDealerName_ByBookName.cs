/*
 * Carries only a single long RM_ID and no name field; an absent value deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RMBranchMap
{
    [DataContract]
    public class RMBranchMap_DB_GetDealerName_ByBookName
    {
        [DataMember]
        public long RM_ID
        {
            get;
            set;
        }
    }
}
