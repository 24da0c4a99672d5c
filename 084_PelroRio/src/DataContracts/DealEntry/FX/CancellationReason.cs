/*
 * Data contract pairing a long ID with a reason string; an absent ID deserializes as 0.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CancellationReason
    {
        [System.Runtime.Serialization.DataMember]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Cancel_Reason { get; set; }
    }
}
