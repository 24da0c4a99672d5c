/*
 * Returns one bool verification result; if absent, it reads false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Verify_AH
    {
        [DataMember()]
        public bool Verify_AH_bool { get; set; }
    }
}
