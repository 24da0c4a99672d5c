/*
 * Wraps one delta-band string under the fixed WCF contract name DC_FillDeltaBand.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillDeltaBand")]
    public class DC_FillDeltaBand
    {
        [DataMember(Name = "DeltaBand", Order = 1)]
        public string DeltaBand { get; set; }
    }
}
