/*
 * Data contract reporting a threshold result: a bool status, a reason text and an int SequenceID;
 * the status reads false when absent.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class ThreshHoldCheck
    {
        [System.Runtime.Serialization.DataMember]
        public bool ThreshHoldStatus { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ThreshHoldReason { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int SequenceID { get; set; }
    }
}
