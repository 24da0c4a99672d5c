/*
 * Carries one source channel as an SSM_Code and SSM_Name pair, both strings, written in that
 * order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/JUL/2018/SourceChannelResponseDTO")]
    public class SourceChannelResponseDTO
    {
        [DataMember(Order = 1)]
        public string SSM_Code { get; set; }

        [DataMember(Order = 2)]
        public string SSM_Name { get; set; }
    }
}
