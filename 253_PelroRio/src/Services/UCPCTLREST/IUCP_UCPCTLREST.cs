using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Common;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// This interface is the contract definition for the UCP REST service
    /// </summary>
    [ServiceContract]
    [CustomOperationInspector]
    [ServiceKnownType(typeof(PelroRio.DataContracts.UCPCTLREST.DCUCPCTLREST))]
    public interface IUCP_UCPCTLREST
    {

        /// <summary>
        /// Manages the RIS product request
        /// </summary>
        /// <param name="reqManageRIS">
        /// The request RIS DataContract </param>
        /// <returns>
        /// The response RIS DataContract</returns>
        
        [PelroRioReferenceData(serviceVersion = 472700, cmnSerialVersion = 0, serviceData = "4.72.8106.19004")]
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Xml, ResponseFormat = WebMessageFormat.Xml)]

        PelroRio.DataContracts.UCPCTLREST.XMLDC.response ManageRISProduct(PelroRio.DataContracts.UCPCTLREST.XMLDC.request reqManageRIS);

    }
}
