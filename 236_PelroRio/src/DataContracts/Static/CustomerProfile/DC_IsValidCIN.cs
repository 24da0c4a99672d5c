/*
 * Returns one bool check result; it reads false both when the check fails and when the member is
 * absent.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_IsValidCIN
    {
        [DataMember()]
        public bool IsValidCIN_bool { get; set; }
    }
}
