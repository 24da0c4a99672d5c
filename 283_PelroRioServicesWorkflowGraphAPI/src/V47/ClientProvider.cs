/*
 * Creates, opens and closes the WCF client for the workflow graph service. It keeps the most
 * recently opened client in one field so that a later close call can reach it.
 */
using System;
using PelroRio.Services.WorkflowGraphAPI.V47.WorkflowGraphService;

namespace PelroRio.Services.WorkflowGraphAPI.V47
{
    class ClientProvider
    {
        /// <summary>
        /// Replaced by every open; close acts on whatever client is stored here.
        /// </summary>
        private WorkflowGraphServiceClient oWorkflowGraph;

        internal IWorkflowGraphService OpenWorkflowGraphService()
        {
            try
            {
                oWorkflowGraph = new WorkflowGraphServiceClient();
                oWorkflowGraph.Open();
                return oWorkflowGraph;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        internal void CloseWorkflowGraphService()
        {
            try
            {
                // Skips closing when no client has been opened yet.
                if (oWorkflowGraph != null)
                {
                    oWorkflowGraph.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
  
        }
    }
}
