/*
 * Pairs a time-band Code with a display Name, serialized in that order by their Order values.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillTimeBand")]
    public class DC_FillTimeBand
    {
        [DataMember(Name = "Code", Order = 1)]
        public string Code { get; set; }
        [DataMember(Name = "Name", Order = 2)]
        public string Name { get; set; }
    }
}
