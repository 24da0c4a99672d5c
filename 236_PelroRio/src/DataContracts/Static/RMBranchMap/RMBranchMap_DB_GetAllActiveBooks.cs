/*
 * Pairs a book's long id with its name; an absent BookId deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RMBranchMap
{
    [DataContract]
    public class RMBranchMap_DB_GetAllActiveBooks
    {
        [DataMember]
        public long BookId
        {
            get;
            set;
        }

        [DataMember]
        public string BookName
        {
            get;
            set;
        }
    }
}
