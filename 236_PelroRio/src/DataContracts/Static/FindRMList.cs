/*
 * Holds a dealer's int id and name. The dealer contracts in RMBranchMap and RM_RMGroupMap carry
 * the same DealerId as a long.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class FindRMList
    {
        [DataMember]
        public int DealerId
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
