/*
 * Data contract for one product with a long Product_ID, a code and a name; the ID reads as 0 when
 * absent.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class FXType
    {
        [System.Runtime.Serialization.DataMember]
        public long Product_ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Product_Code { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Product_Name { get; set; }

    }
}
