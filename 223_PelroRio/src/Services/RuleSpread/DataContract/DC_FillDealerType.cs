/*
 * Holds one dealer type; with no [DataContract] on the class, DataContractSerializer handles it as
 * a plain public-property type.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    public class DC_FillDealerType
    {
        [DataMember(Name = "DealerType", Order = 1)]
        public string DealerType { get; set; }
    }
}
