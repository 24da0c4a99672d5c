/*
 * Exposes six workflow graph queries and updates as a REST contract and forwards each one to a WCF
 * workflow graph service. Every public method follows the same path: it makes a logger, makes sure
 * a ClientProvider exists, opens a fresh client through it, makes one remote call, and closes the
 * client in a finally block. All calls on an instance share the one ClientProvider field. The
 * open, call, close order must be kept, because the provider closes the client stored by its most
 * recent open. Any failure reaches the REST caller as a FaultException carrying only the innermost
 * exception's message.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.WorkflowGraphAPI.V47;
using PelroRio.Services.WorkflowGraphAPI.V47.Common;
using PelroRio.Services.WorkflowGraphAPI.V47.WorkflowGraphService;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.WorkflowGraphAPI
{
    /// <summary>
    /// Holds no state but the client provider, so each result comes only from the remote service.
    /// </summary>
    public class RestAPIWorkflowGraph : IRestAPIWorkflowGraph
    {
        /// <summary>
        /// Created in the constructor, and again at the start of any method that finds it null; it
        /// hands out and closes the service client for the current call.
        /// </summary>
        ClientProvider oclientProvider;

        public RestAPIWorkflowGraph()
        {
            try
            {
                oclientProvider = new ClientProvider();
            }
            catch (Exception ex)
            {
                // A failure while building the provider becomes a FaultException carrying just the
                // innermost exception's message, so the host reports it as a service fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string GetWorkflowNodes(string WorkFlowTypeId)
        {
            // This logger writes only when debug logging is on in entity configuration, so the
            // start and end lines below are skipped otherwise.
            MyLog Log = new MyLog("Workflow Graph Rest API Call");
            // Creates the provider lazily when the field is null, so the open call below always
            // has one to use.
            if (oclientProvider == null)
            {
                oclientProvider = new ClientProvider();
            }

            // This value is returned only when the remote call succeeds; every failure throws
            // instead.
            string rblnResult = null;
            try
            {
                IWorkflowGraphService proxy = null;
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWorkflowNodes(string WorkFlowTypeId) start");
                // Every call opens a new client, and the provider keeps it so that the finally
                // block can close it.
                proxy = oclientProvider.OpenWorkflowGraphService();
                // The service's string is passed back as is; this layer neither parses nor checks
                // it.
                rblnResult = proxy.GetWorkflowNodes(WorkFlowTypeId);
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWorkflowNodes(string WorkFlowTypeId) end");

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the deepest exception, so for a
                // wrapped channel error the caller sees the root message, not the wrapper's.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                // Runs on success and on failure, so the client opened above is closed before the
                // method returns or rethrows.
                if (oclientProvider != null) { oclientProvider.CloseWorkflowGraphService(); }
                Log = null;
            }

            return rblnResult;
        }

        /// <summary>
        /// Same open, call and close pattern as GetWorkflowNodes, keyed by a token id instead of a
        /// workflow type id.
        /// </summary>
        public string GetWorkflowNodes_QMovement(string TokenId)
        {
            MyLog Log = new MyLog("Workflow Graph Rest API Call");
            if (oclientProvider == null)
            {
                oclientProvider = new ClientProvider();
            }

            string rblnResult = null;
            try
            {
                IWorkflowGraphService proxy = null;
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling string GetWorkflowNodes_QMovement(string TokenId) start");
                proxy = oclientProvider.OpenWorkflowGraphService();
                rblnResult = proxy.GetWorkflowNodes_QMovement(TokenId);
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling string GetWorkflowNodes_QMovement(string TokenId) end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (oclientProvider != null) { oclientProvider.CloseWorkflowGraphService(); }
                Log = null;
            }

            return rblnResult;
        }

        /// <summary>
        /// Same pattern; forwards the workflow type id to the links operation.
        /// </summary>
        public string GetWorkflowLinks(string WorkFlowTypeId)
        {
            MyLog Log = new MyLog("Workflow Graph Rest API Call");
            if (oclientProvider == null)
            {
                oclientProvider = new ClientProvider();
            }

            string rblnResult = null;
            try
            {
                IWorkflowGraphService proxy = null;
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  GetWorkflowLinks(string WorkFlowTypeId) start");
                proxy = oclientProvider.OpenWorkflowGraphService();
                rblnResult = proxy.GetWorkflowLinks(WorkFlowTypeId);
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  GetWorkflowLinks(string WorkFlowTypeId) end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (oclientProvider != null) { oclientProvider.CloseWorkflowGraphService(); }
                Log = null;
            }

            return rblnResult;
        }

        /// <summary>
        /// Same pattern; WTM_ID is passed through unchanged.
        /// </summary>
        public string GetWorkflowTitle(string WTM_ID)
        {
            MyLog Log = new MyLog("Workflow Graph Rest API Call");
            if (oclientProvider == null)
            {
                oclientProvider = new ClientProvider();
            }

            string rblnResult = null;
            try
            {
                IWorkflowGraphService proxy = null;
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWorkflowTitle(string WTM_ID) start");
                proxy = oclientProvider.OpenWorkflowGraphService();
                rblnResult = proxy.GetWorkflowTitle(WTM_ID);
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetWorkflowTitle(string WTM_ID) end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (oclientProvider != null) { oclientProvider.CloseWorkflowGraphService(); }
                Log = null;
            }

            return rblnResult;
        }

        /// <summary>
        /// Same pattern; the value is sent as the remote operation's only argument, and the
        /// service's reply string is handed back.
        /// </summary>
        public string Update_WorkFlowGraph_Coordinates(string WorkFlowTypeId)
        {
            MyLog Log = new MyLog("Workflow Graph Rest API Call");
            if (oclientProvider == null)
            {
                oclientProvider =new ClientProvider();
            }

            string rblnResult = null;
            try
            {
                IWorkflowGraphService proxy = null;
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Update_WorkFlowGraph_Coordinates(string WorkFlowTypeId) start");
                proxy = oclientProvider.OpenWorkflowGraphService();
                rblnResult = proxy.Update_WorkFlowGraph_Coordinates(WorkFlowTypeId);
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Update_WorkFlowGraph_Coordinates(string WorkFlowTypeId) end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (oclientProvider != null) { oclientProvider.CloseWorkflowGraphService(); }
                Log = null;
            }

            return rblnResult;
        }

        /// <summary>
        /// Same pattern with two arguments, forwarded in the same order to the remote operation.
        /// </summary>
        public string Get_QueueMovementHistory(string TokenId, string LoginId)
        {
            MyLog Log = new MyLog("Workflow Graph Rest API Call");
            if (oclientProvider == null)
            {
                oclientProvider = new ClientProvider();
            }

            string rblnResult = null;
            try
            {
                IWorkflowGraphService proxy = null;
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_QueueMovementHistory(string TokenId, string LoginId) start");
                proxy = oclientProvider.OpenWorkflowGraphService();
                rblnResult = proxy.Get_QueueMovementHistory(TokenId, LoginId);
                Log.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_QueueMovementHistory(string TokenId, string LoginId) end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                if (oclientProvider != null) { oclientProvider.CloseWorkflowGraphService(); }
                Log = null;
            }

            return rblnResult;
        }
    }
}
