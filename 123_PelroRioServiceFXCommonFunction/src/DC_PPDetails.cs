/*
 * Pairs two identifiers, PCM_PP_ID and PP_CODE, both carried as text.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_PPDetails
    {
        [DataMember]
        public string PCM_PP_ID { get; set; }
        [DataMember]
        public string PP_CODE { get; set; }
    }
}
