/*
 * Returns one bool existence result as a data contract; if the member is absent it reads false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_IsValueExist
    {
        [DataMember()]
        public bool IsValueExist { get; set; }
    }
}
