/*
 * Opens WCF clients for the two setup workflow services and closes them later. Each getter builds
 * a new client, opens it, and stores it in a field so that the matching close method can shut it
 * down. Callers should pair each open with its close.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    internal class ClientProvider
    {
        /// <summary>
        /// Holds only the latest client, so a second open replaces the first without closing it.
        /// </summary>
        private SetupWorkflowClient oWorkflow;
        private SetupWorkflow_MultiEditClient oWorkflow_multiedit;


        internal ISetupWorkflow SetupWorkflowService()
        {
            try
            {
                oWorkflow = new SetupWorkflowClient();
                oWorkflow.Open();
                return oWorkflow;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        internal void CloseSetupWorkflowService()
        {
            try
            {
                // A close before any open does nothing, and the field still refers to the closed
                // client afterwards.
                if (oWorkflow != null)
                    oWorkflow.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        internal ISetupWorkflow_MultiEdit SetupWorkflowService_MultiEdit()
        {
            try
            {
                oWorkflow_multiedit = new SetupWorkflow_MultiEditClient();
                oWorkflow_multiedit.Open();
                return oWorkflow_multiedit;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        internal void CloseSetupWorkflowService_MultiEdit()
        {
            try
            {
                if (oWorkflow_multiedit != null)
                    oWorkflow_multiedit.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
