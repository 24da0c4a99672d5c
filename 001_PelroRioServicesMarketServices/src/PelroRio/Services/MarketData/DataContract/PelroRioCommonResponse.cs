/*
 * Shared status-and-message response. Status serializes by member name, and an unset Status is 0,
 * which matches no member, so serializing it throws.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketData.DataContract
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/11/Feb/2016/PelroRioCommonResponse/")]
    public class PelroRioCommonResponse
    {
        [DataMember]public PelroRioProcessStatus Status;

        [DataMember]public string ResponseMessage;

    }

    public enum PelroRioProcessStatus{
        [EnumMember]Succeed =1,
        [EnumMember]Failed=2,  
        [EnumMember]None =4
    }
}
