/*
 * Data contract holding a single required string, GAM_AMOUNT_CODE, at Order 0.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_GL_Amt_Code
    {
        [DataMember(Name = "GAM_AMOUNT_CODE", IsRequired = true, Order = 0)]
        public string GAM_AMOUNT_CODE { get; set; }
    }
}
