/*
 * Holds one user-group entry with wire names U_Id and NAME, which differ in case from
 * DC_FillLoginUserGroup's U_ID.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_Fill_UserGroup_Combo")]
    public class DC_Fill_UserGroup_Combo
    {
         [DataMember(Name = "U_Id", Order = 1)]
        public string U_Id { get; set; }
        [DataMember(Name = "NAME", Order = 2)]
        public string NAME { get; set; }

    }
}
