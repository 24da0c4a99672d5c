/*
 * Defines the WCF contract for the workflow graph service: nodes, links, token movement, title,
 * coordinate update, history, custom settings and all paths. It mirrors the DB_WorkflowGraph
 * methods, and most operations return strings.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Web.Script.Serialization;

using System.Xml.Serialization;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

using PelroRio.Services.WorkflowGraph.Class.DB_Class;
using PelroRio.Services.WorkflowGraph.Class.DataContracts;


namespace PelroRio.Services.WorkflowGraph
{
    /// <summary>
    /// The interface has no access modifier, so it is internal to its assembly.
    /// </summary>
    [ServiceContract]
    interface IWorkflowGraphService
    {
        /// <summary>
        /// The id is bound from the URL path and getAllNodes from the wrapped JSON body of the
        /// POST. Responses are JSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetWorkflowNodes/{WorkFlowTypeId}",
                    BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowNodes(string WorkFlowTypeId,bool getAllNodes);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetWorkflowNodes_QMovement/{TokenId}",
                    BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowNodes_QMovement(string TokenId, bool getAllNodes);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetWorkflowLinks/{WorkFlowTypeId}",
                    BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json)]
        string GetWorkflowLinks(string WorkFlowTypeId, bool getAllNodes);

        /// <summary>
        /// The operations from here down have no WebInvoke attribute, so none of them declares a
        /// URI template or JSON format.
        /// </summary>
        [OperationContract]
        string GetWorkflowTitle(string WTM_ID);

        /// <summary>
        /// Takes a single string, while the database update reads a string array at positions 0, 5
        /// and 6.
        /// </summary>
        [OperationContract]
        string Update_WorkFlowGraph_Coordinates(string WorkFlowData);

        [OperationContract]
        string Get_QueueMovementHistory(string TokenId, string LoginId);

        [OperationContract]
        DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id);

        [OperationContract]
        string Get_WorkflowAllPaths(int Workflow_ID, string ShowAllNodes);
    }
}
