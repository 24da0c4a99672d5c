/*
 * Pairs one group ID with one entity ID as a serializable data contract. Nothing here checks that
 * either ID exists or that a pair is unique, and an EntityID that was never set arrives as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioGroupEntityPairDTO/")]
    public class PelroRioGroupEntityPairDTO
    {
        private string _GroupID;
        private int _EntityID;

        public PelroRioGroupEntityPairDTO()
        {

        }

        [DataMember]
        public string GroupID
        {
            get
            {
                return _GroupID;
            }
            set
            {
                _GroupID = value;
            }
        }

        [DataMember]
        public int EntityID
        {
            get
            {
                return _EntityID;
            }
            set
            {
                _EntityID = value;
            }
        }
    }
}
