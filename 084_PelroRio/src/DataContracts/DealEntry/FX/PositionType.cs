/*
 * Data contract grouping PositionInfo lines into four arrays, SpotCcy, SpotUSD, SwapCcy and
 * SwapUSD; an array missing from the message deserializes as null, not as an empty array.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PositionType
    {
        [System.Runtime.Serialization.DataMember]
        public PositionInfo[] SpotCcy { set; get; }
        [System.Runtime.Serialization.DataMember]
        public PositionInfo[] SpotUSD { set; get; }
        [System.Runtime.Serialization.DataMember]
        public PositionInfo[] SwapCcy { set; get; }
        [System.Runtime.Serialization.DataMember]
        public PositionInfo[] SwapUSD { set; get; }
    }
}
