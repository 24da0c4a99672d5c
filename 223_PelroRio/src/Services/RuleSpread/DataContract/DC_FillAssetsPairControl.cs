/*
 * Serializable single-Code row; Order = 1 pins Code as the first serialized member.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillAssetsPairControl")]
    public class DC_FillAssetsPairControl
    {
        [DataMember(Name = "Code", Order = 1)]
        public string Code { get; set; }
    }
}
