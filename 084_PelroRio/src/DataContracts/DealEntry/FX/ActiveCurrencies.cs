/*
 * Serializable data contract carrying one string, Code, exchanged through DataContractSerializer.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class ActiveCurrencies
    {
        [System.Runtime.Serialization.DataMember]
        public string Code { get; set; }
}
}
