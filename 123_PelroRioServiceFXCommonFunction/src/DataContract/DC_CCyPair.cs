/*
 * Carries a single string, Code, as the only member of a small transfer object.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_CcyPair
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }
    }
}
