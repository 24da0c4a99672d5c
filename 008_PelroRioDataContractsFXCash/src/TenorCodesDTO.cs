/*
 * Pairs a string Member_ID with a long Entity_MemberMap_Id; Order starts at 0 here, which still
 * puts Member_ID first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace= "http://PelroRio/DataContracts/07/MAR/2018/TenorCodesDTO")]
    public class TenorCodesDTO
    {
        [DataMember(Order=0)]
        public string Member_ID { get; set; }

        [DataMember(Order = 1)]
        public long Entity_MemberMap_Id { get; set; }

    }
}
