/*
 * Holds the common header fields, all strings, shared by the request and response header contracts
 * that derive from it. Base members serialize before derived ones, so these five lead either
 * header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PelroRioMessageHeaderDTO")]
    public class PelroRioMessageHeaderDTO
    {
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        [DataMember(Order = 5)]
        public string RequestID { get; set; }
    }
}
