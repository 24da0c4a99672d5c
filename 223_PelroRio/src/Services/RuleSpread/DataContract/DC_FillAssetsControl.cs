/*
 * Data contract carrying one Code string; the Name setting fixes the contract name regardless of
 * the class name.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillAssetsControl")]
    public class DC_FillAssetsControl
    {
        [DataMember(Name = "Code", Order = 1)]
        public string Code { get; set; }
    }
}
