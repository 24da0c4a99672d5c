/*
 * Declares part of a service contract exposed over REST for any host, covering queue background
 * actions: looking up execution parameters for a mode button, listing button ids for a queue, and
 * recording when an action ran.
 */
using PelroRio.Services.AutoProcess.DataContract;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.DataContracts.WorkflowBlotterMetadata;
using System;
using System.Collections.Generic;
using System.Rest;
using System.ServiceModel;

namespace PelroRio.Services.SetupWorkflow
{
    // The rest of ISetupWorkflow (ISetupWorkflow.OperationContracts.cs), which also holds the operations that stood here twice.
    [RestServiceAttribute("*")]
    public partial interface ISetupWorkflow
    {
        #region Workflow "QUEUE BACKGROUND ACTIONS Setup"

        /// <summary>
        /// Callers see this operation under its Name value, not under the C# method name.
        /// </summary>
        [OperationContract(Name = "getQueueBackGroundActionsByModeButtonID")]
        ExeParam[] getModeButtonDetails_queueBackGroundActions(string tokenid,string entityid, long buttonid);
        /// <summary>
        /// Unlike its neighbours, this operation takes no tokenid.
        /// </summary>
        [OperationContract(Name = "getQueueBackGroundActionButtonIds")]
        ButtonIds[] getQueueBackGroundActionButtonIds(string queueid);
        /// <summary>
        /// Returns nothing, and takes the outcome as a string rather than a bool.
        /// </summary>
        [OperationContract(Name = "insertActionExecutionTrail")]
        void insertActionExecutionTrail(string tokenid,string queueid,string buttonid,DateTime executedat,string executedBy,string successful_YN);

        #endregion
    }
}
