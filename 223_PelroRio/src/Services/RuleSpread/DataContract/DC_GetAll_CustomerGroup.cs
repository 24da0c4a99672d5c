/*
 * Carries one CustomerCode string under the contract name DC_GetAll_CustomerGroup.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_GetAll_CustomerGroup")]
    public class DC_GetAll_CustomerGroup
    {
        [DataMember(Name = "CustomerCode", Order = 1)]
        public string CustomerCode { get; set; }

    }
}
