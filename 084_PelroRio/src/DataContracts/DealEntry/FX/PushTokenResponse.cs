/*
 * Data contract returning a long deal number with a QueueName string; Deal_No reads 0 if absent.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PushTokenResponse
    {
        [System.Runtime.Serialization.DataMember]
        public long  Deal_No { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string QueueName { get; set; }
        

    }
}
