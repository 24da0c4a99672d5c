/*
 * Holds one trader-group entry, a long RM_Group_Key and then its RM_Group_Name, in that serialized
 * order.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillTraderGroup_Combo")]
    public class DC_FillTraderGroup_Combo
    {
        [DataMember(Name = "RM_Group_Key", Order = 1)]
        public long RM_Group_Key { get; set; }
        [DataMember(Name = "RM_Group_Name", Order = 2)]
        public string RM_Group_Name { get; set; }
    }
}
