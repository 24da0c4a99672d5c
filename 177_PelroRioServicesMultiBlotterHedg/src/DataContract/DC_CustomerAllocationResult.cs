/*
 * Reports two separate outcomes of a customer allocation: whether the allocation succeeded and
 * whether deal creation succeeded.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class DC_CustomerAllocationResult
    {
        [DataMember]
        public bool blnAllocationSuccessfull { get; set; }

        [DataMember]
        public bool blnDealCreationSuccessfull { get; set; }
    }
}
