/*
 * Declares a WCF service contract of 21 batch operations over workflow setup records. Each
 * operation takes a list or array of data contract objects, and most also take the acting user's
 * login. Several record types have a plain operation and a `_Checker_` operation. Some checker
 * operations add a mode string that the plain ones lack. The interface holds no state and imposes
 * no call order; results depend entirely on the hosting implementation.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.SetupWorkflow
{
    /// <summary>
    /// With no arguments, WCF derives the contract name from the interface name, so renaming the
    /// interface changes what clients bind to.
    /// </summary>
    [ServiceContract()]
      internal interface ISetupWorkflow_MultiEdit
    {


        #region qba_multiEdit
        /// <summary>
        /// Each method name becomes the WCF operation name. Renaming a method breaks existing
        /// client proxies.
        /// </summary>
        [OperationContract]
        long iudQBAdetails_multiEdit(System.Collections.Generic.List<DataContracts.Setup.Workflow.QueueBackgroundActions> qbaDetailslist, string user);
        #endregion

        #region qba_multiDelete
        [OperationContract]
        long iudQBAdetails_multiDelete(System.Collections.Generic.List<DataContracts.Setup.Workflow.QueueBackgroundActions> qbaDetailslist, string user);
        #endregion

        #region qba_check_multiDelete
        /// <summary>
        /// This has the same parameter list as `iudQBAdetails_multiDelete` and differs only in
        /// name. That matters because WCF requires operation names within a contract to be unique,
        /// so it does not allow overloads without explicit names.
        /// </summary>
        [OperationContract]
        long iudQBAdetails_Checker_multiDelete(System.Collections.Generic.List<DataContracts.Setup.Workflow.QueueBackgroundActions> qbaDetailslist, string user);
        #endregion

        #region qba_check_multiEdit
        [OperationContract]
        long iudQBAdetails_Checker_multiEdit(System.Collections.Generic.List<DataContracts.Setup.Workflow.QueueBackgroundActions> qbaDetailslist, string user);
        #endregion

        #region wem_multiEdit
        [OperationContract]
        long iudWEMdetails_multiEdit(System.Collections.Generic.List<DataContracts.Setup.Workflow.WorkflowEntityMapping> wemDetailslist, string user);
        #endregion

        #region wem_multiDelete
        [OperationContract]
        long iudWEMdetails_multiDelete(System.Collections.Generic.List<DataContracts.Setup.Workflow.WorkflowEntityMapping> wemDetailslist, string user);
        #endregion

        #region buttonsSettings_multiEdit
        /// <summary>
        /// `WFId` arrives as a string here. The checker form further down takes the same parameters
        /// but returns bool instead of int.
        /// </summary>
        [OperationContract]
        int SaveButtonDetailsWFB_MultiEdit(DataContracts.Setup.Workflow.ButtonMaster[] buttonmaster, string WFId, String Login);
        #endregion

        #region workflowSeqSettings_multiEdit
        /// <summary>
        /// Unlike most operations, this one carries no login parameter.
        /// </summary>
        [OperationContract]
        int SetWorkflowSequenceSetting_multiEdit(DataContracts.Setup.Workflow.Workflow_Sequence_Master[] arr);
        #endregion

        #region metaData_multiEdit
        /// <summary>
        /// `IsOneWay` is not set, so this void operation is still request-reply. Callers wait for
        /// it to finish and receive any fault it raises.
        /// </summary>
        [OperationContract]
        void updateMetadataRecords_MultiEdit(DataContracts.WorkflowBlotterMetadata.WorkflowBlotterMetaData[] records, string userId, string workflowId);
        #endregion

        #region addqueue_multiEdit
        /// <summary>
        /// This delete takes the same `AddQueueInput` array type that the insert operations use.
        /// </summary>
        [OperationContract]
        bool DeleteQueue_MultiEdit(DataContracts.Setup.Workflow.AddQueueInput[] I_FillStruAddQueue, string Login);
        #endregion

        #region addqueue_insert_multiEdit
        /// <summary>
        /// `strSchemeID` is an int despite its prefix. The scheme, product and type IDs are single
        /// values passed alongside the whole array.
        /// </summary>
        [OperationContract()]
        int InsertQueue_MultiEdit(DataContracts.Setup.Workflow.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        #endregion

        #region wfTypeMtr_insert_multiEdit
        [OperationContract()]
        int SaveWFTypeData_MultiEdit(DataContracts.Setup.Workflow.WFTypeMaster[] arr, string Login);
        #endregion

        #region wfTypeMtr_update_multiEdit
        [OperationContract()]
        int UpdateWFTypeData_MultiEdit(DataContracts.Setup.Workflow.WFTypeMaster[] arr, string Login);
        #endregion


        #region sequenceSetting_both_multiEdit
        /// <summary>
        /// This uses its own `Workflow_Sequence_Master_MultiEdit` record type and, like
        /// `SetWorkflowSequenceSetting_multiEdit`, takes no user.
        /// </summary>
        [OperationContract()]
        int InsertUpdateWorkflowSequenceSettings_MultiEdit(DataContracts.Setup.Workflow.Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit);
        #endregion

        #region CheckerButtonMaster
        [OperationContract()]
        bool SaveButtonDetailsWFB_Checker_MultiEdit(DataContracts.Setup.Workflow.ButtonMaster[] buttonmaster, string WFId, String Login);

        [OperationContract()]
        bool DeleteButtons_Checker_MultiEdit(DataContracts.Setup.Workflow.ButtonMaster[] buttonmaster, string WFId, string Login);
        #endregion

        #region CheckerWorkflowSequenceSetting
        /// <summary>
        /// This adds a `mode` string and a user to the parameters of the plain sequence operation.
        /// </summary>
        [OperationContract()]
        bool SetWorkflowSequenceSetting_Checker_MultiEdit(DataContracts.Setup.Workflow.Workflow_Sequence_Master[] arr, string mode, String user);
        #endregion

        #region Check_WFEntityMapping

        [OperationContract()]
        bool iudWEMdetails_Checker_MultiEdit(List<DataContracts.Setup.Workflow.WorkflowEntityMapping> wemDetailslist, string dbMode, String user);
        #endregion

        #region Checker InsertQueue
        /// <summary>
        /// The attribute still applies despite the blank lines below it. This checker form adds two
        /// long arrays of colour codes and a mode, and its parameter order must match clients.
        /// </summary>
        [OperationContract()]


        bool InsertQueue_Checker_MultiEdit(DataContracts.Setup.Workflow.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long[] QueueColourCode, long[] QueueForeColourCode,
            String Login, string mode);
        #endregion

        #region wfTypeMtr_insert_Checker_MultiEdit
        /// <summary>
        /// Unlike the other checker forms, this keeps the int return and parameters of its plain
        /// counterpart.
        /// </summary>
        [OperationContract()]
        int SaveWFTypeData_Checker_MultiEdit(DataContracts.Setup.Workflow.WFTypeMaster[] arr, string Login);
        #endregion

        #region wfTypeMtr_update_Checker_MultiEdit
        [OperationContract()]
        int UpdateWFTypeData_Checker_MultiEdit(DataContracts.Setup.Workflow.WFTypeMaster[] arr, string Login);
        #endregion

    }
}
