/*
 * Pairs a dealer name with a long DealerId. FindRMList carries the same id as an int, so only this
 * contract holds values beyond int range.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RMBranchMap
{
    [DataContract]
    public class RMBranchMap_DB_GetAllActiveDealers
    {
        [DataMember]
        public string DealerName
        {
            get;
            set;
        }

        [DataMember]
        public long DealerId
        {
            get;
            set;
        }
    }
}
