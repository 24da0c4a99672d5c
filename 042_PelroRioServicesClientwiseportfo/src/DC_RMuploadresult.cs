using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.Com.Ex;
using PelroRio.NDLib.Core.Com.XMLParsing;

using PelroRio.SVCLib.Core.Com.V47;
using PelroRio.UCP.Service.V47;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// Per-row result of an upload. ID links the result back to the submitted row.
    /// </summary>
    [DataContract]
    public class DC_RMuploadresult
    {
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public string ID { get; set; }

    }
}
