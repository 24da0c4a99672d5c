/*
 * Carries one liquidity row as a label and string value for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SDFTyphoon
{
    [DataContract]
    public class SDFLiquidityRecordImport
    {
        [DataMember(Name = "Label")]
        public string Label { get; set; }
        [DataMember(Name = "Value")]
        public string Value { get; set; }
    }
}
