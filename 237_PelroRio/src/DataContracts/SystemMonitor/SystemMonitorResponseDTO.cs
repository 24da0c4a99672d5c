/*
 * Carries a request outcome back to callers: a completion flag plus a free-text reason string.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.SystemMonitor
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/SystemMonitor/SystemMonitorResponseDTO")]
    public class SystemMonitorResponseDTO
    {
        /// <summary>
        /// The Order values fix the serialized element sequence, so RequestComplete is written
        /// before FailureReason.
        /// </summary>
        [DataMember(Order = 1)]
        public bool RequestComplete { get; set; }

        [DataMember(Order = 2)]
        public string FailureReason { get; set; }
    }
}
