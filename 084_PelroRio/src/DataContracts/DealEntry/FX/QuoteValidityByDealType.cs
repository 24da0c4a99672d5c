/*
 * Data contract giving, for each deal type and channel, two long validity times, one for spot
 * rates and one for swap points, plus an RFQ_Time; the class fixes no unit for these times.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class QuoteValidityByDealType
    {
        [System.Runtime.Serialization.DataMember]
        public string DealType { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long SpotRate_ValidityTime { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long SwapPoints_ValidityTime { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Channel { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long RFQ_Time { get; set; }
    }
}
