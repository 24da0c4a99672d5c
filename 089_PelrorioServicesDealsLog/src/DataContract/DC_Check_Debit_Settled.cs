/*
 * Carries one required string flag, serialized under the name DebitFlag at order zero.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.DealsLog.DataContract
{
    [DataContract()]
    public class DC_Check_Debit_Settled
    {
        [DataMember(Name = "DebitFlag", IsRequired = true, Order = 0)]
        public string DebitFlag { get; set; }
    }
}
