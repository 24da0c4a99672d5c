/*
 * Declares six WCF operations, each taking string arguments and returning a single string. Because
 * the body style is Wrapped, a request is a JSON object whose member names match the parameter
 * names, for example {"WorkFlowTypeId":"7"}, and the reply is wrapped the same way under
 * "<OperationName>Result".
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.WorkflowGraphAPI
{
    /// <summary>
    /// The REST (JSON) contract that RestAPIWorkflowGraph implements: the workflow graph's operations, each a POST
    /// whose JSON body wraps its arguments by name.
    /// </summary>
    [ServiceContract]
    public interface IRestAPIWorkflowGraph
    {
        /// <summary>
        /// A renamed parameter changes the JSON member name that clients must send, so parameter
        /// names here are part of the wire format.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowNodes(string WorkFlowTypeId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowNodes_QMovement(string TokenId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowLinks(string WorkFlowTypeId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowTitle(string WTM_ID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string Update_WorkFlowGraph_Coordinates(string WorkFlowTypeId);

        /// <summary>
        /// The only two-argument operation, so its body must carry both members, as in
        /// {"TokenId":"…","LoginId":"…"}.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string Get_QueueMovementHistory(string TokenId, string LoginId);
    }
}
