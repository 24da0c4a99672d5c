/*
 * Data contract with a numeric Book_Id and two name strings; unlike in BookDetails, the identifier
 * is a long, so it is never null.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class BranchDetails
    {
        [System.Runtime.Serialization.DataMember]
        public long Book_Id { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String BookName { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String BookNameDivCode { set; get; }
    }
}
