namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class EntitySysStateDetails
    {
        [System.Runtime.Serialization.DataMember]
        public string KeyValue { set; get; }
    }
}
