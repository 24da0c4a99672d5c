/*
 * Carries one equity spot row of label, Ric and value, all kept as strings, with explicit member
 * names fixing the serialized keys.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SDFTyphoon
{
    [DataContract]
    public class SDFEquitySpotRecordImport
    {
        [DataMember(Name = "Label")]
        public string Label { get; set; }
        [DataMember(Name = "Ric")]
        public string Ric { get; set; }
        [DataMember(Name = "Value")]
        public string Value { get; set; }
    }
}
