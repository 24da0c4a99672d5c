/*
 * Data contract with explicit Order, so Member_ID is serialized before Entity_MemberMap_Id,
 * although alphabetical order alone would reverse them.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class TenorCodes
    {
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public String Member_ID { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 1)]
        public long Entity_MemberMap_Id { get; set; }

    }
}
