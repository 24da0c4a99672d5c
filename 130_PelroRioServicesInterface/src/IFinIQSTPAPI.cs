/*
 * Declares a WCF service contract whose two operations each take a JSON POST carrying a PelroRio
 * async request and reply with a JSON async response.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.Interface
{
    [ServiceContract(Name = "FinIQSTPAPI")]
    interface IFinIQSTPAPI
    {
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DataContracts.PelroRioAsyncResponseDTO FinIQAPIResponseConsumer(DataContracts.PelroRioAsyncRequestDTO requestDTO);

        /// <summary>
        /// The explicit operation name matches the method name in the exposed contract.
        /// </summary>
        [OperationContract(Name = "FinIQAPIRequestPublisher")]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DataContracts.PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(DataContracts.PelroRioAsyncRequestDTO requestDTO);

    }
}
