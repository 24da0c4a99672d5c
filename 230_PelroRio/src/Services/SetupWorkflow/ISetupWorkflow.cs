using PelroRio.DataContracts.Setup.BackGroundJob;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.DataContracts.WorkflowBlotterMetadata;
using System;
using System.Collections.Generic;
using System.Rest;
using System.ServiceModel;

namespace PelroRio.Services.SetupWorkflow
{
    [ServiceContract()]
    [RestServiceAttribute("*")]
    public interface ISetupWorkflow
    {
        #region Workflow "METADATA Setup"

        [OperationContract(Name = "insertMetaDatSetupRecord")]
        void insertMetaDatSetupRecord(WorkflowBlotterMetaData[] records, string userId, string worflowId);
        [OperationContract(Name = "insertMetaDatSetupRecord_checker")]
        void insertMetaDatSetupRecord_Checker(WorkflowBlotterMetaData[] records, string userId, string worflowId);
        [OperationContract(Name = "updateMetaDataRecords_Checker")]
        void updateMetaDataRecords_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId);
        [OperationContract(Name = "deleteRowFromWorkflowSetup_Checker")]
        void deleteRowFromWorkflowSetup_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId);        
        [OperationContract(Name = "VerifyMetaDataRecord_Checker")]
        bool VerifyMetaDataRecord_Checker(int CheckerId, bool deleteFlag, string userId, string workflowId);
        [OperationContract(Name = "RejectMetaDataRecord")]
        bool RejectMetaDataRecord(string CheckerID, bool deleteFlag, string WBM_Id, string Login);
        [OperationContract(Name = "updateMetaDataRecords")]
        void updateMetaDataRecords(WorkflowBlotterMetaData[] records,string userId);
        [OperationContract(Name = "getViewForWorkflow")]
        string getViewForWorkflow(string wtm_id);
        [OperationContract(Name = "get_Workflow_maxRecordCount")]
        int get_Workflow_maxRecordCount(string workflowid);

        #endregion

        #region Workflow "COLUMN USER GROUP Setup"

        [OperationContract(Name = "ColumnUserGroupDetails")]
        ColumnUserGrp[] ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export);
        [OperationContract(Name = "Check_DuplicateColumnUser")]
        bool Check_DuplicateColumnUser(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn);
        [OperationContract(Name = "DeleteUnchecked_ColumnUserGrp")]
        bool DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID, string I_forAllowedQueue);
        [OperationContract(Name = "Save_ColumnUserGroup")]
        bool Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login);

        #endregion

        #region Workflow "QUEUE BACKGROUND ACTIONS Setup"

        [OperationContract(Name = "getQueueBackGroundActionsByModeButtonID")]
        ExeParam[] getModeButtonDetails_queueBackGroundActions(string tokenid,string entityid, long buttonid);
        [OperationContract(Name = "getQueueBackGroundActionButtonIds")]
        ButtonIds[] getQueueBackGroundActionButtonIds(string queueid);
        [OperationContract(Name = "insertActionExecutionTrail")]
        void insertActionExecutionTrail(string tokenid,string queueid,string buttonid,DateTime executedat,string executedBy,string successful_YN);

        #endregion        

        #region "QBA Setup"

        [OperationContract(Name = "getQBAdetails")]
        QueueBackgroundActions[] getQBAdetails(string workflowtypeid);

        [OperationContract(Name = "iudQBAdetails")]
        bool iudQBAdetails(List<QueueBackgroundActions> qbaDetails,string dbMode,string user);

        [OperationContract(Name = "getQBAdetails_Checker")]
        QueueBackgroundActions_Checker[] getQBAdetails_Checker(string workflowtypeid, string mode);

        [OperationContract(Name = "iudQBAdetails_Checker")]
        bool iudQBAdetails_Checker(List<QueueBackgroundActions> qbaDetailslist, string dbMode, string user);



        [OperationContract(Name = "VerifyRejectQBAData")]
        bool VerifyRejectQBAData(int CheckerId, string actionName, string user);

        #endregion

        #region "Entity Mapping"

        [OperationContract(Name = "getWEMDetails")]
        WorkflowEntityMapping[] getWEMDetails();

        [OperationContract(Name = "getWEMDetails_Checker")]
        WorkflowEntityMapping_Checker[] getWEMDetails_Checker(string Mode);

        [OperationContract(Name = "iudWEMdetails")]
        bool iudWEMdetails(List<WorkflowEntityMapping> wemDetails, string dbMode, string user);

        [OperationContract(Name = "iudWEMdetails_Checker")]
        bool iudWEMdetails_Checker(List<WorkflowEntityMapping> wemDetails, string dbMode, string user);

        [OperationContract(Name = "VerifyWEMDetails")]
        bool VerifyWEMDetails(List<WorkflowEntityMapping> wemDetails, bool DeleteFlag, string user);

        [OperationContract(Name = "VerifyWEMDetails_Checker")]
        bool VerifyWEMDetails_Checker(int CheckerId, bool DeleteFlag, string user);

        [OperationContract(Name = "RejectWEMDetails")]
        bool RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login);

        #endregion

        #region "Master Entity Mapping"

        [OperationContract(Name = "get_WEM_EntityNames")]
        WEM_EntityNames[] get_WEM_EntityNames();

        [OperationContract(Name = "getEMdetails")]
        WorkflowEntityMasterMapping[] getEMdetails();

        #endregion

        #region "Blotter Setup Report"
        /// <summary>
        /// Get Blotter Setup Report Records
        /// </summary>
        /// <param name="pageNumber">Desired Page Number</param>
        /// <param name="rowsPerPage">Rows Per Page</param>
        /// <returns>SetUp Report Workflow Entity Mapping Details As Array</returns>
        [OperationContract(Name = "getSetUpReport_WEMDetails")]
        SetUp_Report_Workflow_Entity_Mapping[] getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage);

        /// <summary>
        /// Get Total Row Count for Blotter Setup Report
        /// </summary>
        /// <returns>Total Row Count</returns>
        [OperationContract(Name = "getSetUpReport_RowsCountWEM")]
        long getSetUpReport_RowsCountWEM();

        #endregion

        #region "Workflow Setup Report"

        /// <summary>
        /// Get Workflow Setup Report Records
        /// </summary>
        /// <param name="pagenumber">Desired Page Number</param>
        /// <param name="rowsperpage">Rows Per Page</param>
        /// <returns>Setup Report Workflow Type Master Details As Array</returns>
        [OperationContract(Name = "getSetup_WTMDetails")]
        Setup_rpt_WorkflowTypeMaster[] getSetup_WTMDetails(int pagenumber, int rowsperpage);

        /// <summary>
        /// Get Total Row Count for Workflow Setup Report
        /// </summary>
        /// <returns>Total Row Count</returns>
        [OperationContract(Name = "getSetUpReport_RowsCountWTM")]
        long getSetUpReport_RowsCountWTM();

        #endregion
    }
}
