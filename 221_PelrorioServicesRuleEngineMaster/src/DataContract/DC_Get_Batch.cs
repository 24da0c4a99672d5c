/*
 * Data contract holding a single required string, PTEM_MISC1, at Order 0.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Batch
    {
        [DataMember(Name = "PTEM_MISC1", IsRequired = true, Order = 0)]
        public string PTEM_MISC1 { get; set; }
    }
}
