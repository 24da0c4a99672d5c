/*
 * Creates and opens a workflow blotter client and closes it later. The client is kept in a field,
 * so CloseWorkflowBlotterService closes only the client made by the most recent
 * WorkflowBlotterService call. Call the two in pairs, or an earlier open client is left behind
 * here.
 */
using PelroRio.Services.WorkflowSetup;
using PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService;
using System;


namespace PelroRio.Services.RestAPIWorkflowWrapper
{
    class ClientProvider
    {

        private PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService.WorkflowBlotterClient oWorkflow;
        internal PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService.IWorkflowBlotter WorkflowBlotterService()
        {
            try
            {
                // Each call builds a new client and overwrites the field, so the earlier client is
                // no longer held here.
                oWorkflow = new WorkflowBlotterClient();
                oWorkflow.Open();
                return oWorkflow;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        internal void CloseWorkflowBlotterService()
        {
            try
            {
                // Closes the client returned by WorkflowBlotterService.
                if (oWorkflow == null) return;
                oWorkflow.Close();
            }
            catch (Exception er)
            {
                throw er;
            }
        }
    }
}
