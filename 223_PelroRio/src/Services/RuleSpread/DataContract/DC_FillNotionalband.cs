/*
 * Carries one notional-band label; the contract name keeps the class's lowercase "band".
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillNotionalband")]
    public class DC_FillNotionalband
    {
        [DataMember(Name = "NotionalBand", Order = 1)]
        public string NotionalBand { get; set; }
    }
}
