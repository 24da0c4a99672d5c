/*
 * Pairs a user-group U_ID with its Name; Order sends U_ID first, and both members are nullable
 * strings.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillLoginUserGroup")]
    public class DC_FillLoginUserGroup
    {
        [DataMember(Name = "U_ID", Order = 1)]
        public string U_ID { get; set; }
        [DataMember(Name = "Name", Order = 2)]
        public string Name { get; set; }
    }
}
