/*
 * Data contract returning a long RFQID and a QueueName string, the RFQ counterpart of
 * PushTokenResponse.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PushTokenResponseForRFQ
    {
        [System.Runtime.Serialization.DataMember]
        public long RFQID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string QueueName { get; set; }        

    }
}
