/*
 * Declares a WCF web contract whose two operations each take one request object as a JSON POST
 * body and return one JSON response object.
 */
using PelroRio.SVCLib.Core;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.WorkflowAPI
{
    [ServiceContract]
    public interface IWorkflowAPIService
    {
        /// <summary>
        /// Bare is the default body style here, so the JSON body maps straight onto the request
        /// object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST" ,RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioTradeWorkflowAPIResponseDTO GetTradeWorkflowDetails(PelroRioTradeWorkflowAPIRequestDTO TradeWorkflowRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioOrderWorkflowAPIResponseDTO GetOrderWorkflowDetails(PelroRioOrderWorkflowAPIRequestDTO OrderWorkflowRequest);
    }
}
