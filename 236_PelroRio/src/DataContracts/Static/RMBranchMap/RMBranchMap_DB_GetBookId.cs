/*
 * Wraps a single long BookId; an absent element deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RMBranchMap
{
    [DataContract]
    public class RMBranchMap_DB_GetBookId
    {
        [DataMember]
        public long BookId
        {
            get;
            set;
        }
    }
}
