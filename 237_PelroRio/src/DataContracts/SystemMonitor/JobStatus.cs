/*
 * Defines a two-valued job outcome that WCF data contract serialization can carry between
 * services.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SystemMonitor
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/SystemMonitor/JobStatus")]
    public enum JobStatus
    {
        [EnumMember]
        Successful,

        [EnumMember]
        Unsuccessful
    }
}
