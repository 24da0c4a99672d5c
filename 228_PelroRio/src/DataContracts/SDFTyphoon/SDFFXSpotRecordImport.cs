/*
 * Carries one FX spot row of pair, Ric and value, all as strings, under fixed serialized member
 * names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SDFTyphoon
{
    [DataContract]
    public class SDFFXSpotRecordImport
    {
        [DataMember(Name = "Pair")]
        public string Pair { get; set; }
        [DataMember(Name = "Ric")]
        public string Ric { get; set; }
        [DataMember(Name = "Value")]
        public string Value { get; set; }
    }
}
