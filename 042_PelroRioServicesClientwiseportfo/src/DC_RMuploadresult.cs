/*
 * Pairs a Remark text with an ID as a two-member data contract; both are strings and stay null
 * when absent from input.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_RMuploadresult
    {
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public string ID { get; set; }

    }
}
