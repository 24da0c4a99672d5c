/*
 * Wire contract carrying one child deal's number as a long.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Split
{
    [DataContract]
    public class ChildDealDetails
    {
        [DataMember]
        public long Deal_No { get; set; }
        
    }
}
