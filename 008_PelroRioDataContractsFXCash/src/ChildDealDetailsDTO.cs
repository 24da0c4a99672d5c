/*
 * Carries one deal number as a long inside a data contract, with no other members or behaviour.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region 13072018 FixFromCore
    [DataContract(Namespace = "http://PelroRio/DataContracts/13/MAR/2018/ChildDealDetailsDTO")]
    public class ChildDealDetailsDTO
    {
        [DataMember]
        public long Deal_No { set; get; }
    }
    #endregion 
}
