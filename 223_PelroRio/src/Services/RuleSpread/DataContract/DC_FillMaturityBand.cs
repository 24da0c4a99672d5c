/*
 * Carries one maturity-band label as a string under a fixed WCF contract name.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillMaturityBand")]
    public class DC_FillMaturityBand
    {
        [DataMember(Name = "MaturityBand", Order = 1)]
        public string MaturityBand { get; set; }
    }
}
