/*
 * Data contract holding a single required string, ACTIVE_YN_FLAG, at Order 0.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Prod_Active_Flag
    {
        [DataMember(Name="ACTIVE_YN_FLAG", IsRequired=true, Order=0)]
        public string ACTIVE_YN_FLAG { get; set; }
    }
}
