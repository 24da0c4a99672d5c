#pragma warning disable 1591

namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SetupWorkflowClient : System.ServiceModel.ClientBase<ISetupWorkflow>, ISetupWorkflow {
        
        public SetupWorkflowClient() {
        }
        
        public SetupWorkflowClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SetupWorkflowClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SetupWorkflowClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SetupWorkflowClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AllowedQueueDetails[] AllowQueueDetails(string I_strQName, int Int_QueueID, string I_StrWFType_Id_) {
            return base.Channel.AllowQueueDetails(I_strQName, Int_QueueID, I_StrWFType_Id_);
        }
        
        public System.Threading.Tasks.Task<AllowedQueueDetails[]> AllowQueueDetailsAsync(string I_strQName, int Int_QueueID, string I_StrWFType_Id_) {
            return base.Channel.AllowQueueDetailsAsync(I_strQName, Int_QueueID, I_StrWFType_Id_);
        }
        
        public AllowedQueueDetails[] AllowedQueueDetailsForExport(string Int_QueueID) {
            return base.Channel.AllowedQueueDetailsForExport(Int_QueueID);
        }
        
        public System.Threading.Tasks.Task<AllowedQueueDetails[]> AllowedQueueDetailsForExportAsync(string Int_QueueID) {
            return base.Channel.AllowedQueueDetailsForExportAsync(Int_QueueID);
        }
        
        public bool UpdateQueueColour(long QueueID, long QueueColourCode) {
            return base.Channel.UpdateQueueColour(QueueID, QueueColourCode);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateQueueColourAsync(long QueueID, long QueueColourCode) {
            return base.Channel.UpdateQueueColourAsync(QueueID, QueueColourCode);
        }
        
        public bool UpdateQueueForeColour(long QueueID, long QueueForeColourCode) {
            return base.Channel.UpdateQueueForeColour(QueueID, QueueForeColourCode);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateQueueForeColourAsync(long QueueID, long QueueForeColourCode) {
            return base.Channel.UpdateQueueForeColourAsync(QueueID, QueueForeColourCode);
        }
        
        public QueueDetails_Checker[] FillExistingQueue_Checker(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode) {
            return base.Channel.FillExistingQueue_Checker(intProdCode, intProdName, intWFTypeID, I_QueueNm, mode);
        }
        
        public System.Threading.Tasks.Task<QueueDetails_Checker[]> FillExistingQueue_CheckerAsync(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode) {
            return base.Channel.FillExistingQueue_CheckerAsync(intProdCode, intProdName, intWFTypeID, I_QueueNm, mode);
        }
        
        public bool SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login) {
            return base.Channel.SaveQueueName_Checker(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveQueueName_CheckerAsync(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login) {
            return base.Channel.SaveQueueName_CheckerAsync(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login);
        }
        
        public bool InsertQueue_Checker(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string mode) {
            return base.Channel.InsertQueue_Checker(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, QueueColourCode, QueueForeColourCode, Login, mode);
        }
        
        public System.Threading.Tasks.Task<bool> InsertQueue_CheckerAsync(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string mode) {
            return base.Channel.InsertQueue_CheckerAsync(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, QueueColourCode, QueueForeColourCode, Login, mode);
        }
        
        public bool VerifyRejectQueueDesignerData(int CheckerId, int intWFTypeId, string actionName, string Login) {
            return base.Channel.VerifyRejectQueueDesignerData(CheckerId, intWFTypeId, actionName, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyRejectQueueDesignerDataAsync(int CheckerId, int intWFTypeId, string actionName, string Login) {
            return base.Channel.VerifyRejectQueueDesignerDataAsync(CheckerId, intWFTypeId, actionName, Login);
        }
        
        public bool DeleteQueueUserGroup(string queueId) {
            return base.Channel.DeleteQueueUserGroup(queueId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteQueueUserGroupAsync(string queueId) {
            return base.Channel.DeleteQueueUserGroupAsync(queueId);
        }
        
        public CronSchedulerDetail[] getCronSchedule(string WorkflowID) {
            return base.Channel.getCronSchedule(WorkflowID);
        }
        
        public System.Threading.Tasks.Task<CronSchedulerDetail[]> getCronScheduleAsync(string WorkflowID) {
            return base.Channel.getCronScheduleAsync(WorkflowID);
        }
        
        public bool InsertCronEntry(CronSchedulerDetail[] CronData, string Mode) {
            return base.Channel.InsertCronEntry(CronData, Mode);
        }
        
        public System.Threading.Tasks.Task<bool> InsertCronEntryAsync(CronSchedulerDetail[] CronData, string Mode) {
            return base.Channel.InsertCronEntryAsync(CronData, Mode);
        }
        
        public bool CheckDatainCron(string CronID) {
            return base.Channel.CheckDatainCron(CronID);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDatainCronAsync(string CronID) {
            return base.Channel.CheckDatainCronAsync(CronID);
        }
        
        public bool DeleteCronEntry(string CronID) {
            return base.Channel.DeleteCronEntry(CronID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteCronEntryAsync(string CronID) {
            return base.Channel.DeleteCronEntryAsync(CronID);
        }
        
        public ProcessMetaData[] GetCronMetaData(string loginID, string strBatchRunAt) {
            return base.Channel.GetCronMetaData(loginID, strBatchRunAt);
        }
        
        public System.Threading.Tasks.Task<ProcessMetaData[]> GetCronMetaDataAsync(string loginID, string strBatchRunAt) {
            return base.Channel.GetCronMetaDataAsync(loginID, strBatchRunAt);
        }
        
        public void ProcessData(string CSID, string loginID, string SPName) {
            base.Channel.ProcessData(CSID, loginID, SPName);
        }
        
        public System.Threading.Tasks.Task ProcessDataAsync(string CSID, string loginID, string SPName) {
            return base.Channel.ProcessDataAsync(CSID, loginID, SPName);
        }
        
        public WorkflowCombo[] getWorkflows() {
            return base.Channel.getWorkflows();
        }
        
        public System.Threading.Tasks.Task<WorkflowCombo[]> getWorkflowsAsync() {
            return base.Channel.getWorkflowsAsync();
        }
        
        public Database[] getDataBases() {
            return base.Channel.getDataBases();
        }
        
        public System.Threading.Tasks.Task<Database[]> getDataBasesAsync() {
            return base.Channel.getDataBasesAsync();
        }
        
        public Table[] getTable(string dbName) {
            return base.Channel.getTable(dbName);
        }
        
        public System.Threading.Tasks.Task<Table[]> getTableAsync(string dbName) {
            return base.Channel.getTableAsync(dbName);
        }
        
        public Column[] getColumns(string dbName, string tableName) {
            return base.Channel.getColumns(dbName, tableName);
        }
        
        public System.Threading.Tasks.Task<Column[]> getColumnsAsync(string dbName, string tableName) {
            return base.Channel.getColumnsAsync(dbName, tableName);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] getWorkflowSetupDetails(string workflowTypeId) {
            return base.Channel.getWorkflowSetupDetails(workflowTypeId);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[]> getWorkflowSetupDetailsAsync(string workflowTypeId) {
            return base.Channel.getWorkflowSetupDetailsAsync(workflowTypeId);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowBlotterMetaData_Checker[] getWorkflowSetupDetails_Checker(string workflowTypeId, string Mode) {
            return base.Channel.getWorkflowSetupDetails_Checker(workflowTypeId, Mode);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowBlotterMetaData_Checker[]> getWorkflowSetupDetails_CheckerAsync(string workflowTypeId, string Mode) {
            return base.Channel.getWorkflowSetupDetails_CheckerAsync(workflowTypeId, Mode);
        }
        
        public int deleteRowFromWorkflowSetup(string workfolwSetup_Wbm_Id, string Logins) {
            return base.Channel.deleteRowFromWorkflowSetup(workfolwSetup_Wbm_Id, Logins);
        }
        
        public System.Threading.Tasks.Task<int> deleteRowFromWorkflowSetupAsync(string workfolwSetup_Wbm_Id, string Logins) {
            return base.Channel.deleteRowFromWorkflowSetupAsync(workfolwSetup_Wbm_Id, Logins);
        }
        
        public void insertMetaDatSetupRecord(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId) {
            base.Channel.insertMetaDatSetupRecord(records, userId, worflowId);
        }
        
        public System.Threading.Tasks.Task insertMetaDatSetupRecordAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId) {
            return base.Channel.insertMetaDatSetupRecordAsync(records, userId, worflowId);
        }
        
        public void insertMetaDatSetupRecord_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId) {
            base.Channel.insertMetaDatSetupRecord_Checker(records, userId, worflowId);
        }
        
        public System.Threading.Tasks.Task insertMetaDatSetupRecord_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string worflowId) {
            return base.Channel.insertMetaDatSetupRecord_CheckerAsync(records, userId, worflowId);
        }
        
        public void updateMetaDataRecords_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId) {
            base.Channel.updateMetaDataRecords_Checker(records, userId, workflowId);
        }
        
        public System.Threading.Tasks.Task updateMetaDataRecords_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId) {
            return base.Channel.updateMetaDataRecords_CheckerAsync(records, userId, workflowId);
        }
        
        public void deleteRowFromWorkflowSetup_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId) {
            base.Channel.deleteRowFromWorkflowSetup_Checker(records, userId, workflowId);
        }
        
        public System.Threading.Tasks.Task deleteRowFromWorkflowSetup_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId, string workflowId) {
            return base.Channel.deleteRowFromWorkflowSetup_CheckerAsync(records, userId, workflowId);
        }
        
        public bool VerifyMetaDataRecord_Checker(int CheckerId, bool deleteFlag, string userId, string workflowId) {
            return base.Channel.VerifyMetaDataRecord_Checker(CheckerId, deleteFlag, userId, workflowId);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyMetaDataRecord_CheckerAsync(int CheckerId, bool deleteFlag, string userId, string workflowId) {
            return base.Channel.VerifyMetaDataRecord_CheckerAsync(CheckerId, deleteFlag, userId, workflowId);
        }

        public bool RejectMetaDataRecord(string CheckerID, bool deleteFlag, string WBM_Id, string Login) {
            return base.Channel.RejectMetaDataRecord(CheckerID, deleteFlag, WBM_Id, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectMetaDataRecordAsync(string CheckerID, bool deleteFlag, string WBM_Id, string Login) {
            return base.Channel.RejectMetaDataRecordAsync(CheckerID, deleteFlag, WBM_Id, Login);
        }
        
        public void updateMetaDataRecords(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId) {
            base.Channel.updateMetaDataRecords(records, userId);
        }
        
        public System.Threading.Tasks.Task updateMetaDataRecordsAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData[] records, string userId) {
            return base.Channel.updateMetaDataRecordsAsync(records, userId);
        }
        
        public string getViewForWorkflow(string wtm_id) {
            return base.Channel.getViewForWorkflow(wtm_id);
        }
        
        public System.Threading.Tasks.Task<string> getViewForWorkflowAsync(string wtm_id) {
            return base.Channel.getViewForWorkflowAsync(wtm_id);
        }
        
        public int get_Workflow_maxRecordCount(string workflowId) {
            return base.Channel.get_Workflow_maxRecordCount(workflowId);
        }
        
        public System.Threading.Tasks.Task<int> get_Workflow_maxRecordCountAsync(string workflowId) {
            return base.Channel.get_Workflow_maxRecordCountAsync(workflowId);
        }
        
        public ColumnUserGrp[] ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export) {
            return base.Channel.ColumnUserGroupDetails(I_strUserName, Int_QueueID, Export);
        }
        
        public System.Threading.Tasks.Task<ColumnUserGrp[]> ColumnUserGroupDetailsAsync(string I_strUserName, int Int_QueueID, bool Export) {
            return base.Channel.ColumnUserGroupDetailsAsync(I_strUserName, Int_QueueID, Export);
        }
        
        public bool Check_DuplicateColumnUser(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn) {
            return base.Channel.Check_DuplicateColumnUser(I_ColumnID, I_UserID, chkONGrp, I_forAllowedColumn);
        }
        
        public System.Threading.Tasks.Task<bool> Check_DuplicateColumnUserAsync(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn) {
            return base.Channel.Check_DuplicateColumnUserAsync(I_ColumnID, I_UserID, chkONGrp, I_forAllowedColumn);
        }
        
        public bool DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID, string I_forAllowedQueue) {
            return base.Channel.DeleteUnchecked_ColumnUserGrp(I_UnchkedUser, I_ColumnID, I_forAllowedQueue);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUnchecked_ColumnUserGrpAsync(string I_UnchkedUser, string I_ColumnID, string I_forAllowedQueue) {
            return base.Channel.DeleteUnchecked_ColumnUserGrpAsync(I_UnchkedUser, I_ColumnID, I_forAllowedQueue);
        }
        
        public bool Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login) {
            return base.Channel.Save_ColumnUserGroup(ColumnUsergrp, Login);
        }
        
        public System.Threading.Tasks.Task<bool> Save_ColumnUserGroupAsync(ColumnUsrGrpInput[] ColumnUsergrp, string Login) {
            return base.Channel.Save_ColumnUserGroupAsync(ColumnUsergrp, Login);
        }
        
        public bool DeleteColumnUserGroup(string columnId) {
            return base.Channel.DeleteColumnUserGroup(columnId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteColumnUserGroupAsync(string columnId) {
            return base.Channel.DeleteColumnUserGroupAsync(columnId);
        }
        
        public QueueBackgroundActions[] getQBAdetails(string workflowtypeid) {
            return base.Channel.getQBAdetails(workflowtypeid);
        }
        
        public System.Threading.Tasks.Task<QueueBackgroundActions[]> getQBAdetailsAsync(string workflowtypeid) {
            return base.Channel.getQBAdetailsAsync(workflowtypeid);
        }
        
        public bool iudQBAdetails(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user) {
            return base.Channel.iudQBAdetails(qbaDetailslist, dbMode, user);
        }
        
        public System.Threading.Tasks.Task<bool> iudQBAdetailsAsync(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user) {
            return base.Channel.iudQBAdetailsAsync(qbaDetailslist, dbMode, user);
        }
        
        public QueueBackgroundActions_Checker[] getQBAdetails_Checker(string workflowtypeid, string mode) {
            return base.Channel.getQBAdetails_Checker(workflowtypeid, mode);
        }
        
        public System.Threading.Tasks.Task<QueueBackgroundActions_Checker[]> getQBAdetails_CheckerAsync(string workflowtypeid, string mode) {
            return base.Channel.getQBAdetails_CheckerAsync(workflowtypeid, mode);
        }
        
        public bool iudQBAdetails_Checker(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user) {
            return base.Channel.iudQBAdetails_Checker(qbaDetailslist, dbMode, user);
        }
        
        public System.Threading.Tasks.Task<bool> iudQBAdetails_CheckerAsync(QueueBackgroundActions[] qbaDetailslist, string dbMode, string user) {
            return base.Channel.iudQBAdetails_CheckerAsync(qbaDetailslist, dbMode, user);
        }
        
        public bool VerifyRejectQBAData(int CheckerId, string actionName, string user) {
            return base.Channel.VerifyRejectQBAData(CheckerId, actionName, user);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyRejectQBADataAsync(int CheckerId, string actionName, string user) {
            return base.Channel.VerifyRejectQBADataAsync(CheckerId, actionName, user);
        }
        
        public WorkflowEntityMapping[] getWEMDetails() {
            return base.Channel.getWEMDetails();
        }
        
        public System.Threading.Tasks.Task<WorkflowEntityMapping[]> getWEMDetailsAsync() {
            return base.Channel.getWEMDetailsAsync();
        }
        
        public WorkflowEntityMapping_Checker[] getWEMDetails_Checker(string Mode) {
            return base.Channel.getWEMDetails_Checker(Mode);
        }
        
        public System.Threading.Tasks.Task<WorkflowEntityMapping_Checker[]> getWEMDetails_CheckerAsync(string Mode) {
            return base.Channel.getWEMDetails_CheckerAsync(Mode);
        }
        
        public bool iudWEMdetails(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user) {
            return base.Channel.iudWEMdetails(wemDetailslist, dbMode, user);
        }
        
        public System.Threading.Tasks.Task<bool> iudWEMdetailsAsync(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user) {
            return base.Channel.iudWEMdetailsAsync(wemDetailslist, dbMode, user);
        }
        
        public bool iudWEMdetails_Checker(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user) {
            return base.Channel.iudWEMdetails_Checker(wemDetailslist, dbMode, user);
        }
        
        public System.Threading.Tasks.Task<bool> iudWEMdetails_CheckerAsync(WorkflowEntityMapping[] wemDetailslist, string dbMode, string user) {
            return base.Channel.iudWEMdetails_CheckerAsync(wemDetailslist, dbMode, user);
        }
        
        public bool VerifyWEMDetails(WorkflowEntityMapping[] wemDetailslist, bool DeleteFlag, string user) {
            return base.Channel.VerifyWEMDetails(wemDetailslist, DeleteFlag, user);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyWEMDetailsAsync(WorkflowEntityMapping[] wemDetailslist, bool DeleteFlag, string user) {
            return base.Channel.VerifyWEMDetailsAsync(wemDetailslist, DeleteFlag, user);
        }
        
        public bool VerifyWEMDetails_Checker(int CheckerId, bool DeleteFlag, string user) {
            return base.Channel.VerifyWEMDetails_Checker(CheckerId, DeleteFlag, user);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyWEMDetails_CheckerAsync(int CheckerId, bool DeleteFlag, string user) {
            return base.Channel.VerifyWEMDetails_CheckerAsync(CheckerId, DeleteFlag, user);
        }
        
        public bool RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login) {
            return base.Channel.RejectWEMDetails(CheckerID, deleteFlag, WEM_Id, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectWEMDetailsAsync(string CheckerID, bool deleteFlag, string WEM_Id, string Login) {
            return base.Channel.RejectWEMDetailsAsync(CheckerID, deleteFlag, WEM_Id, Login);
        }
        
        public WEM_EntityNames[] get_WEM_EntityNames() {
            return base.Channel.get_WEM_EntityNames();
        }
        
        public System.Threading.Tasks.Task<WEM_EntityNames[]> get_WEM_EntityNamesAsync() {
            return base.Channel.get_WEM_EntityNamesAsync();
        }
        
        public WorkflowEntityMasterMapping[] getEMdetails() {
            return base.Channel.getEMdetails();
        }
        
        public System.Threading.Tasks.Task<WorkflowEntityMasterMapping[]> getEMdetailsAsync() {
            return base.Channel.getEMdetailsAsync();
        }
        
        public Setup_rpt_WorkflowTypeMaster[] getSetup_WTMDetails(int pagenumber, int rowsperpage) {
            return base.Channel.getSetup_WTMDetails(pagenumber, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_WorkflowTypeMaster[]> getSetup_WTMDetailsAsync(int pagenumber, int rowsperpage) {
            return base.Channel.getSetup_WTMDetailsAsync(pagenumber, rowsperpage);
        }
        
        public Setup_rpt_QueueMaster[] getSetup_QMDetails(int pagenum, int rowsperpage) {
            return base.Channel.getSetup_QMDetails(pagenum, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_QueueMaster[]> getSetup_QMDetailsAsync(int pagenum, int rowsperpage) {
            return base.Channel.getSetup_QMDetailsAsync(pagenum, rowsperpage);
        }
        
        public Setup_rpt_WorkfowButtons[] getSetup_WBDetails(int pageno, int rowsperpage) {
            return base.Channel.getSetup_WBDetails(pageno, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_WorkfowButtons[]> getSetup_WBDetailsAsync(int pageno, int rowsperpage) {
            return base.Channel.getSetup_WBDetailsAsync(pageno, rowsperpage);
        }
        
        public Setup_rpt_WorkflowBlotterMetadata[] getSetup_WBMDtails(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetup_WBMDtails(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_WorkflowBlotterMetadata[]> getSetup_WBMDtailsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetup_WBMDtailsAsync(pageNumber, rowsPerPage);
        }
        
        public Setup_rpt_WorkflowUsergroupMap[] getSetup_WUMDetails(int pageno, int rowsperpage) {
            return base.Channel.getSetup_WUMDetails(pageno, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_WorkflowUsergroupMap[]> getSetup_WUMDetailsAsync(int pageno, int rowsperpage) {
            return base.Channel.getSetup_WUMDetailsAsync(pageno, rowsperpage);
        }
        
        public Setup_rpt_QueueUserGroup[] getSetup_QUGDetails(int pageno, int rowsperpage) {
            return base.Channel.getSetup_QUGDetails(pageno, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_QueueUserGroup[]> getSetup_QUGDetailsAsync(int pageno, int rowsperpage) {
            return base.Channel.getSetup_QUGDetailsAsync(pageno, rowsperpage);
        }
        
        public SetUp_Report_Queue_Button_Mapping[] getSetUpReport_QBMDeatils(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_QBMDeatils(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Queue_Button_Mapping[]> getSetUpReport_QBMDeatilsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_QBMDeatilsAsync(pageNumber, rowsPerPage);
        }
        
        public SetUp_Report_Queue_Background_Actions[] getSetUpReport_QBADetails(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_QBADetails(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Queue_Background_Actions[]> getSetUpReport_QBADetailsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_QBADetailsAsync(pageNumber, rowsPerPage);
        }
        
        public SetUp_Report_Workflow_Entity_Mapping[] getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_WEMDetails(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Workflow_Entity_Mapping[]> getSetUpReport_WEMDetailsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_WEMDetailsAsync(pageNumber, rowsPerPage);
        }
        
        public SetUp_Report_Column_User_Group[] getSetUpReport_CUGDetails(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_CUGDetails(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Column_User_Group[]> getSetUpReport_CUGDetailsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_CUGDetailsAsync(pageNumber, rowsPerPage);
        }
        
        public SetUp_Report_Workflow_Button_User_Group_Map[] getSetUpReport_BUGDetails(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_BUGDetails(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Workflow_Button_User_Group_Map[]> getSetUpReport_BUGDetailsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getSetUpReport_BUGDetailsAsync(pageNumber, rowsPerPage);
        }
        
        public Setup_rpt_Access_type[] getSetup_ATDetails(int pageno, int rowsperpage) {
            return base.Channel.getSetup_ATDetails(pageno, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_Access_type[]> getSetup_ATDetailsAsync(int pageno, int rowsperpage) {
            return base.Channel.getSetup_ATDetailsAsync(pageno, rowsperpage);
        }
        
        public Setup_rpt_First_Access_Control[] getSetup_FACDetails(int pgeno, int rowsperpage) {
            return base.Channel.getSetup_FACDetails(pgeno, rowsperpage);
        }
        
        public System.Threading.Tasks.Task<Setup_rpt_First_Access_Control[]> getSetup_FACDetailsAsync(int pgeno, int rowsperpage) {
            return base.Channel.getSetup_FACDetailsAsync(pgeno, rowsperpage);
        }
        
        public long getSetUpReport_RowsCountWTM() {
            return base.Channel.getSetUpReport_RowsCountWTM();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWTMAsync() {
            return base.Channel.getSetUpReport_RowsCountWTMAsync();
        }
        
        public long getSetUpReport_RowsCountQM() {
            return base.Channel.getSetUpReport_RowsCountQM();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQMAsync() {
            return base.Channel.getSetUpReport_RowsCountQMAsync();
        }
        
        public long getSetUpReport_RowsCountWB() {
            return base.Channel.getSetUpReport_RowsCountWB();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWBAsync() {
            return base.Channel.getSetUpReport_RowsCountWBAsync();
        }
        
        public long getSetUpReport_RowsCountWUM() {
            return base.Channel.getSetUpReport_RowsCountWUM();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWUMAsync() {
            return base.Channel.getSetUpReport_RowsCountWUMAsync();
        }
        
        public long getSetUpReport_RowsCountQUG() {
            return base.Channel.getSetUpReport_RowsCountQUG();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQUGAsync() {
            return base.Channel.getSetUpReport_RowsCountQUGAsync();
        }
        
        public long getSetUpReport_RowsCountQBA() {
            return base.Channel.getSetUpReport_RowsCountQBA();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQBAAsync() {
            return base.Channel.getSetUpReport_RowsCountQBAAsync();
        }
        
        public long getSetUpReport_RowsCountWBM() {
            return base.Channel.getSetUpReport_RowsCountWBM();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWBMAsync() {
            return base.Channel.getSetUpReport_RowsCountWBMAsync();
        }
        
        public long getSetUpReport_RowsCountQBM() {
            return base.Channel.getSetUpReport_RowsCountQBM();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountQBMAsync() {
            return base.Channel.getSetUpReport_RowsCountQBMAsync();
        }
        
        public long getSetUpReport_RowsCountWEM() {
            return base.Channel.getSetUpReport_RowsCountWEM();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountWEMAsync() {
            return base.Channel.getSetUpReport_RowsCountWEMAsync();
        }
        
        public long getSetUpReport_RowsCountCUG() {
            return base.Channel.getSetUpReport_RowsCountCUG();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountCUGAsync() {
            return base.Channel.getSetUpReport_RowsCountCUGAsync();
        }
        
        public long getSetUpReport_RowsCountBUG() {
            return base.Channel.getSetUpReport_RowsCountBUG();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountBUGAsync() {
            return base.Channel.getSetUpReport_RowsCountBUGAsync();
        }
        
        public long getSetUpReport_RowsCountFAC() {
            return base.Channel.getSetUpReport_RowsCountFAC();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountFACAsync() {
            return base.Channel.getSetUpReport_RowsCountFACAsync();
        }
        
        public long getSetUpReport_RowsCountAT() {
            return base.Channel.getSetUpReport_RowsCountAT();
        }
        
        public System.Threading.Tasks.Task<long> getSetUpReport_RowsCountATAsync() {
            return base.Channel.getSetUpReport_RowsCountATAsync();
        }
        
        public WorkflowEntityMappingLog[] get_WEM_Log_Details(string selectedID) {
            return base.Channel.get_WEM_Log_Details(selectedID);
        }
        
        public System.Threading.Tasks.Task<WorkflowEntityMappingLog[]> get_WEM_Log_DetailsAsync(string selectedID) {
            return base.Channel.get_WEM_Log_DetailsAsync(selectedID);
        }
        
        public WorkflowEntityMappingLog[] get_WEM_Log_Details_ID() {
            return base.Channel.get_WEM_Log_Details_ID();
        }
        
        public System.Threading.Tasks.Task<WorkflowEntityMappingLog[]> get_WEM_Log_Details_IDAsync() {
            return base.Channel.get_WEM_Log_Details_IDAsync();
        }

        public string get_Log_tables(string tableName, string tableIdHeader, string selectedId) {
            return base.Channel.get_Log_tables(tableName, tableIdHeader, selectedId);
        }
        
        public System.Threading.Tasks.Task<string> get_Log_tablesAsync(string tableName, string tableIdHeader, string selectedId) {
            return base.Channel.get_Log_tablesAsync(tableName, tableIdHeader, selectedId);
        }
        
        public string get_uniqueID_Log_Tables(string tableName, string idHeaderColumn) {
            return base.Channel.get_uniqueID_Log_Tables(tableName, idHeaderColumn);
        }
        
        public System.Threading.Tasks.Task<string> get_uniqueID_Log_TablesAsync(string tableName, string idHeaderColumn) {
            return base.Channel.get_uniqueID_Log_TablesAsync(tableName, idHeaderColumn);
        }
        
        public WorkflowQueueStatistics[] get_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText) {
            return base.Channel.get_WorkflowQueueStatistics(fromDate, toDate, userGroup, entityID, searchText, refSearchText);
        }
        
        public System.Threading.Tasks.Task<WorkflowQueueStatistics[]> get_WorkflowQueueStatisticsAsync(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText) {
            return base.Channel.get_WorkflowQueueStatisticsAsync(fromDate, toDate, userGroup, entityID, searchText, refSearchText);
        }
        
        public long get_WorkflowQueueStatistics_WFPermissions(string loginID, int workflowID) {
            return base.Channel.get_WorkflowQueueStatistics_WFPermissions(loginID, workflowID);
        }
        
        public System.Threading.Tasks.Task<long> get_WorkflowQueueStatistics_WFPermissionsAsync(string loginID, int workflowID) {
            return base.Channel.get_WorkflowQueueStatistics_WFPermissionsAsync(loginID, workflowID);
        }
        
        public long get_WorkflowQueueStatistics_Queue_Permissions(string loginID, int queueID, int workflowID) {
            return base.Channel.get_WorkflowQueueStatistics_Queue_Permissions(loginID, queueID, workflowID);
        }
        
        public System.Threading.Tasks.Task<long> get_WorkflowQueueStatistics_Queue_PermissionsAsync(string loginID, int queueID, int workflowID) {
            return base.Channel.get_WorkflowQueueStatistics_Queue_PermissionsAsync(loginID, queueID, workflowID);
        }
        
        public WorkflowQueueStatistics[] GetSearchedRef(string refNo) {
            return base.Channel.GetSearchedRef(refNo);
        }
        
        public System.Threading.Tasks.Task<WorkflowQueueStatistics[]> GetSearchedRefAsync(string refNo) {
            return base.Channel.GetSearchedRefAsync(refNo);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowId) {
            return base.Channel.getWorkflowSequenceMasterData(workflowId);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[]> getWorkflowSequenceMasterDataAsync(long workflowId) {
            return base.Channel.getWorkflowSequenceMasterDataAsync(workflowId);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] getWorkflowSequenceMasterData_ALL() {
            return base.Channel.getWorkflowSequenceMasterData_ALL();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[]> getWorkflowSequenceMasterData_ALLAsync() {
            return base.Channel.getWorkflowSequenceMasterData_ALLAsync();
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_Sequence_Master_Checker[] getWorkflowSequenceMasterData_Checker(long workflowId, string mode) {
            return base.Channel.getWorkflowSequenceMasterData_Checker(workflowId, mode);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_Sequence_Master_Checker[]> getWorkflowSequenceMasterData_CheckerAsync(long workflowId, string mode) {
            return base.Channel.getWorkflowSequenceMasterData_CheckerAsync(workflowId, mode);
        }
        
        public bool SetWorkflowSequenceSetting_Checker(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr, string mode, string user) {
            return base.Channel.SetWorkflowSequenceSetting_Checker(arr, mode, user);
        }
        
        public System.Threading.Tasks.Task<bool> SetWorkflowSequenceSetting_CheckerAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr, string mode, string user) {
            return base.Channel.SetWorkflowSequenceSetting_CheckerAsync(arr, mode, user);
        }
        
        public bool VerifyRejectWSMData(int CheckerId, string actionName, string user) {
            return base.Channel.VerifyRejectWSMData(CheckerId, actionName, user);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyRejectWSMDataAsync(int CheckerId, string actionName, string user) {
            return base.Channel.VerifyRejectWSMDataAsync(CheckerId, actionName, user);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[] GetWorkflowNames() {
            return base.Channel.GetWorkflowNames();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[]> GetWorkflowNamesAsync() {
            return base.Channel.GetWorkflowNamesAsync();
        }
        
        public bool SetWorkflowSequenceSetting(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr) {
            return base.Channel.SetWorkflowSequenceSetting(arr);
        }
        
        public System.Threading.Tasks.Task<bool> SetWorkflowSequenceSettingAsync(PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr) {
            return base.Channel.SetWorkflowSequenceSettingAsync(arr);
        }
        
        public bool DeleteWorkflowSequenceSetting(string WSM_Id) {
            return base.Channel.DeleteWorkflowSequenceSetting(WSM_Id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteWorkflowSequenceSettingAsync(string WSM_Id) {
            return base.Channel.DeleteWorkflowSequenceSettingAsync(WSM_Id);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Usergrp1[] GetAllUsersWSS(string WorkflowCode, string selection_level) {
            return base.Channel.GetAllUsersWSS(WorkflowCode, selection_level);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Usergrp1[]> GetAllUsersWSSAsync(string WorkflowCode, string selection_level) {
            return base.Channel.GetAllUsersWSSAsync(WorkflowCode, selection_level);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WSS_LoadWorkflow[] getWSSWorkflowNames(long wtmid) {
            return base.Channel.getWSSWorkflowNames(wtmid);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WSS_LoadWorkflow[]> getWSSWorkflowNamesAsync(long wtmid) {
            return base.Channel.getWSSWorkflowNamesAsync(wtmid);
        }
        
        public bool InsertUpdateWorkflowSequenceSettings(string column_name, int display_Priority, int wtm_Id, string selection_Key, string selection_Level, string use_as_filter) {
            return base.Channel.InsertUpdateWorkflowSequenceSettings(column_name, display_Priority, wtm_Id, selection_Key, selection_Level, use_as_filter);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateWorkflowSequenceSettingsAsync(string column_name, int display_Priority, int wtm_Id, string selection_Key, string selection_Level, string use_as_filter) {
            return base.Channel.InsertUpdateWorkflowSequenceSettingsAsync(column_name, display_Priority, wtm_Id, selection_Key, selection_Level, use_as_filter);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaDataWSS[] getWorkflowBlotterMetaData_WSS(string workflowId, string Selection_level) {
            return base.Channel.getWorkflowBlotterMetaData_WSS(workflowId, Selection_level);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaDataWSS[]> getWorkflowBlotterMetaData_WSSAsync(string workflowId, string Selection_level) {
            return base.Channel.getWorkflowBlotterMetaData_WSSAsync(workflowId, Selection_level);
        }
        
        public string GetUserId(string LoginID) {
            return base.Channel.GetUserId(LoginID);
        }
        
        public System.Threading.Tasks.Task<string> GetUserIdAsync(string LoginID) {
            return base.Channel.GetUserIdAsync(LoginID);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string selectionlevel, string selectionkey) {
            return base.Channel.getWorkflowBlotterMetaData(workflowId, selectionlevel, selectionkey);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaData[]> getWorkflowBlotterMetaDataAsync(string workflowId, string selectionlevel, string selectionkey) {
            return base.Channel.getWorkflowBlotterMetaDataAsync(workflowId, selectionlevel, selectionkey);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Setup_rpt_Workflow_Actions_Time_Stamp[] Get_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN) {
            return base.Channel.Get_Rpt_Workflow_Actions_TimeStamp(DealNo, LoginID, FromDateTime, ToDateTime, QueueID, AllQueuesYN, AllLoginsYN);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Setup_rpt_Workflow_Actions_Time_Stamp[]> Get_Rpt_Workflow_Actions_TimeStampAsync(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN) {
            return base.Channel.Get_Rpt_Workflow_Actions_TimeStampAsync(DealNo, LoginID, FromDateTime, ToDateTime, QueueID, AllQueuesYN, AllLoginsYN);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Queue_ID_Name_Combo[] Get_Queue_ID_Name_Combo() {
            return base.Channel.Get_Queue_ID_Name_Combo();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Queue_ID_Name_Combo[]> Get_Queue_ID_Name_ComboAsync() {
            return base.Channel.Get_Queue_ID_Name_ComboAsync();
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.DC_Logins[] Get_LoginIds() {
            return base.Channel.Get_LoginIds();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.DC_Logins[]> Get_LoginIdsAsync() {
            return base.Channel.Get_LoginIdsAsync();
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityDC[] GetQueueDensity(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityInputDC qd) {
            return base.Channel.GetQueueDensity(qd);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityDC[]> GetQueueDensityAsync(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityInputDC qd) {
            return base.Channel.GetQueueDensityAsync(qd);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.AllProducts[] GetAllTemplates() {
            return base.Channel.GetAllTemplates();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.AllProducts[]> GetAllTemplatesAsync() {
            return base.Channel.GetAllTemplatesAsync();
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC[] Get_User_Access_Log() {
            return base.Channel.Get_User_Access_Log();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC[]> Get_User_Access_LogAsync() {
            return base.Channel.Get_User_Access_LogAsync();
        }
        
        public bool Update_User_Access_Log(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC wfam) {
            return base.Channel.Update_User_Access_Log(wfam);
        }
        
        public System.Threading.Tasks.Task<bool> Update_User_Access_LogAsync(PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC wfam) {
            return base.Channel.Update_User_Access_LogAsync(wfam);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[] GetAllMappedWorkflows() {
            return base.Channel.GetAllMappedWorkflows();
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo[]> GetAllMappedWorkflowsAsync() {
            return base.Channel.GetAllMappedWorkflowsAsync();
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WFTransactionLog[] Get_WF_Transaction_Log(int workflowId) {
            return base.Channel.Get_WF_Transaction_Log(workflowId);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WFTransactionLog[]> Get_WF_Transaction_LogAsync(int workflowId) {
            return base.Channel.Get_WF_Transaction_LogAsync(workflowId);
        }
        
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, string>> WorkflowExportScripts(string workflowCode) {
            return base.Channel.WorkflowExportScripts(workflowCode);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, string>>> WorkflowExportScriptsAsync(string workflowCode) {
            return base.Channel.WorkflowExportScriptsAsync(workflowCode);
        }
        
        public PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowObjectMapping GetWorkflowObjectMapping(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage) {
            return base.Channel.GetWorkflowObjectMapping(mappingCode, workflowCode, rowFilter, columnFilter, rowsetno, rowsperpage, colSetNo, columnCount, visibilityFilter, isStandAlonePage);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowObjectMapping> GetWorkflowObjectMappingAsync(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage) {
            return base.Channel.GetWorkflowObjectMappingAsync(mappingCode, workflowCode, rowFilter, columnFilter, rowsetno, rowsperpage, colSetNo, columnCount, visibilityFilter, isStandAlonePage);
        }
        
        public bool MapUnmap(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier) {
            return base.Channel.MapUnmap(workflowId, pageIdentifier, operation, user, rowIdentifier, columnIdentifier);
        }
        
        public System.Threading.Tasks.Task<bool> MapUnmapAsync(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier) {
            return base.Channel.MapUnmapAsync(workflowId, pageIdentifier, operation, user, rowIdentifier, columnIdentifier);
        }
        
        public MAPLEContractGetData[] GetMapleIconData(string Wtm_code) {
            return base.Channel.GetMapleIconData(Wtm_code);
        }
        
        public System.Threading.Tasks.Task<MAPLEContractGetData[]> GetMapleIconDataAsync(string Wtm_code) {
            return base.Channel.GetMapleIconDataAsync(Wtm_code);
        }
        
        public WBPelriVoData[] GetWBPelriVoData(int wbId) {
            return base.Channel.GetWBPelriVoData(wbId);
        }
        
        public System.Threading.Tasks.Task<WBPelriVoData[]> GetWBPelriVoDataAsync(int wbId) {
            return base.Channel.GetWBPelriVoDataAsync(wbId);
        }
        
        public bool SetWBPelriVoData(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression) {
            return base.Channel.SetWBPelriVoData(WbId, successpath, failPath, initExpression, pathExpression, outputExpression);
        }
        
        public System.Threading.Tasks.Task<bool> SetWBPelriVoDataAsync(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression) {
            return base.Channel.SetWBPelriVoDataAsync(WbId, successpath, failPath, initExpression, pathExpression, outputExpression);
        }
        
        public RCADetails[] FetchRightActionData(string ModuleType) {
            return base.Channel.FetchRightActionData(ModuleType);
        }
        
        public System.Threading.Tasks.Task<RCADetails[]> FetchRightActionDataAsync(string ModuleType) {
            return base.Channel.FetchRightActionDataAsync(ModuleType);
        }
        
        public bool InsertRightActionData(string strlable, string strid, string LoginName, string ModuleType) {
            return base.Channel.InsertRightActionData(strlable, strid, LoginName, ModuleType);
        }
        
        public System.Threading.Tasks.Task<bool> InsertRightActionDataAsync(string strlable, string strid, string LoginName, string ModuleType) {
            return base.Channel.InsertRightActionDataAsync(strlable, strid, LoginName, ModuleType);
        }
        
        public bool CheckDatainRCA(string strid) {
            return base.Channel.CheckDatainRCA(strid);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDatainRCAAsync(string strid) {
            return base.Channel.CheckDatainRCAAsync(strid);
        }
        
        public ModuleType[] ModuleType() {
            return base.Channel.ModuleType();
        }
        
        public System.Threading.Tasks.Task<ModuleType[]> ModuleTypeAsync() {
            return base.Channel.ModuleTypeAsync();
        }
        
        public bool DeleteRightActionData(string I_Id) {
            return base.Channel.DeleteRightActionData(I_Id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRightActionDataAsync(string I_Id) {
            return base.Channel.DeleteRightActionDataAsync(I_Id);
        }
        
        public WFTypeMaster[] FillWFType(string WFType) {
            return base.Channel.FillWFType(WFType);
        }
        
        public System.Threading.Tasks.Task<WFTypeMaster[]> FillWFTypeAsync(string WFType) {
            return base.Channel.FillWFTypeAsync(WFType);
        }
        
        public QueueMDetail[] FillQueue(string WFType_Id) {
            return base.Channel.FillQueue(WFType_Id);
        }
        
        public System.Threading.Tasks.Task<QueueMDetail[]> FillQueueAsync(string WFType_Id) {
            return base.Channel.FillQueueAsync(WFType_Id);
        }
        
        public ButtonMasterDetail[] FillButtonMstDetails(long WorkflowId) {
            return base.Channel.FillButtonMstDetails(WorkflowId);
        }
        
        public System.Threading.Tasks.Task<ButtonMasterDetail[]> FillButtonMstDetailsAsync(long WorkflowId) {
            return base.Channel.FillButtonMstDetailsAsync(WorkflowId);
        }
        
        public ButtonMasterDetail_Checker[] FillButtonMstDetails_Checker(long WorkflowId, string Mode) {
            return base.Channel.FillButtonMstDetails_Checker(WorkflowId, Mode);
        }
        
        public System.Threading.Tasks.Task<ButtonMasterDetail_Checker[]> FillButtonMstDetails_CheckerAsync(long WorkflowId, string Mode) {
            return base.Channel.FillButtonMstDetails_CheckerAsync(WorkflowId, Mode);
        }
        
        public UserGroup[] GetUserGroup(string UserName) {
            return base.Channel.GetUserGroup(UserName);
        }
        
        public System.Threading.Tasks.Task<UserGroup[]> GetUserGroupAsync(string UserName) {
            return base.Channel.GetUserGroupAsync(UserName);
        }
        
        public bool DeleteButtons(string DelID, string Login) {
            return base.Channel.DeleteButtons(DelID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteButtonsAsync(string DelID, string Login) {
            return base.Channel.DeleteButtonsAsync(DelID, Login);
        }

        public bool DeleteButtons_Checker(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.DeleteButtons_Checker(buttonmaster, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteButtons_CheckerAsync(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.DeleteButtons_CheckerAsync(buttonmaster, WFId, Login);
        }
        
        public CommonData[] FillExecutionObjType() {
            return base.Channel.FillExecutionObjType();
        }
        
        public System.Threading.Tasks.Task<CommonData[]> FillExecutionObjTypeAsync() {
            return base.Channel.FillExecutionObjTypeAsync();
        }
        
        public bool DeleteAllButtonsAndQueueMapping(long WorkflowId, string Login) {
            return base.Channel.DeleteAllButtonsAndQueueMapping(WorkflowId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAllButtonsAndQueueMappingAsync(long WorkflowId, string Login) {
            return base.Channel.DeleteAllButtonsAndQueueMappingAsync(WorkflowId, Login);
        }
        
        public bool CheckMappingForButtons(string ButtonID, string Login) {
            return base.Channel.CheckMappingForButtons(ButtonID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> CheckMappingForButtonsAsync(string ButtonID, string Login) {
            return base.Channel.CheckMappingForButtonsAsync(ButtonID, Login);
        }
        
        public bool InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag) {
            return base.Channel.InsertButtonUsersMap(CreatedBy, usergrpID, ButtonID, MappingFlag);
        }
        
        public System.Threading.Tasks.Task<bool> InsertButtonUsersMapAsync(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag) {
            return base.Channel.InsertButtonUsersMapAsync(CreatedBy, usergrpID, ButtonID, MappingFlag);
        }
        
        public bool DeleteButtonUsersMap(string CreatedBy, string ButtonID) {
            return base.Channel.DeleteButtonUsersMap(CreatedBy, ButtonID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteButtonUsersMapAsync(string CreatedBy, string ButtonID) {
            return base.Channel.DeleteButtonUsersMapAsync(CreatedBy, ButtonID);
        }
        
        public bool CheckButtonUserGroup() {
            return base.Channel.CheckButtonUserGroup();
        }
        
        public System.Threading.Tasks.Task<bool> CheckButtonUserGroupAsync() {
            return base.Channel.CheckButtonUserGroupAsync();
        }
        
        public bool UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login) {
            return base.Channel.UpdateTabButtonDetails(BtnID, ObjectType, ObjectSubType, ObjectSubTypeSec, Login);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateTabButtonDetailsAsync(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login) {
            return base.Channel.UpdateTabButtonDetailsAsync(BtnID, ObjectType, ObjectSubType, ObjectSubTypeSec, Login);
        }
        
        public bool SaveButtonDetailsWFB(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB(buttonmaster, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveButtonDetailsWFBAsync(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFBAsync(buttonmaster, WFId, Login);
        }
        
        public bool SaveButtonDetailsWFB_Checker(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB_Checker(buttonmaster, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveButtonDetailsWFB_CheckerAsync(ButtonMaster[] buttonmaster, string WFId, string Login) {
            return base.Channel.SaveButtonDetailsWFB_CheckerAsync(buttonmaster, WFId, Login);
        }
        
        public BUGMap[] AllUsersBUG(string BtnID) {
            return base.Channel.AllUsersBUG(BtnID);
        }
        
        public System.Threading.Tasks.Task<BUGMap[]> AllUsersBUGAsync(string BtnID) {
            return base.Channel.AllUsersBUGAsync(BtnID);
        }
        
        public TabDetail[] TabDetails() {
            return base.Channel.TabDetails();
        }
        
        public System.Threading.Tasks.Task<TabDetail[]> TabDetailsAsync() {
            return base.Channel.TabDetailsAsync();
        }
        
        public TabDetail[] TabButtonDetails(long BtnId, string TabId) {
            return base.Channel.TabButtonDetails(BtnId, TabId);
        }
        
        public System.Threading.Tasks.Task<TabDetail[]> TabButtonDetailsAsync(long BtnId, string TabId) {
            return base.Channel.TabButtonDetailsAsync(BtnId, TabId);
        }
        
        public bool VerifyButtonDetails(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login) {
            return base.Channel.VerifyButtonDetails(buttonmaster, DeleteFlag, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyButtonDetailsAsync(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login) {
            return base.Channel.VerifyButtonDetailsAsync(buttonmaster, DeleteFlag, WFId, Login);
        }
        
        public bool VerifyButtonDetails_Checker(int CheckerID, bool DeleteFlag, string WFId, string Login) {
            return base.Channel.VerifyButtonDetails_Checker(CheckerID, DeleteFlag, WFId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyButtonDetails_CheckerAsync(int CheckerID, bool DeleteFlag, string WFId, string Login) {
            return base.Channel.VerifyButtonDetails_CheckerAsync(CheckerID, DeleteFlag, WFId, Login);
        }
        
        public bool RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login) {
            return base.Channel.RejectButtonDetails(CheckerID, DeleteFlag, WFBID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectButtonDetailsAsync(string CheckerID, bool DeleteFlag, string WFBID, string Login) {
            return base.Channel.RejectButtonDetailsAsync(CheckerID, DeleteFlag, WFBID, Login);
        }
        
        public RequestedBy[] GetRequestedBy(string checkerid) {
            return base.Channel.GetRequestedBy(checkerid);
        }
        
        public System.Threading.Tasks.Task<RequestedBy[]> GetRequestedByAsync(string checkerid) {
            return base.Channel.GetRequestedByAsync(checkerid);
        }
        
        public WFTypeMaster[] FetchWorkFlowTypeDetails(string WTMSearch) {
            return base.Channel.FetchWorkFlowTypeDetails(WTMSearch);
        }
        
        public System.Threading.Tasks.Task<WFTypeMaster[]> FetchWorkFlowTypeDetailsAsync(string WTMSearch) {
            return base.Channel.FetchWorkFlowTypeDetailsAsync(WTMSearch);
        }
        
        public WFTypeMaster_Checker[] FetchWorkFlowTypeDetails_Checker(string WTMSearch, string mode) {
            return base.Channel.FetchWorkFlowTypeDetails_Checker(WTMSearch, mode);
        }
        
        public System.Threading.Tasks.Task<WFTypeMaster_Checker[]> FetchWorkFlowTypeDetails_CheckerAsync(string WTMSearch, string mode) {
            return base.Channel.FetchWorkFlowTypeDetails_CheckerAsync(WTMSearch, mode);
        }
        
        public CommonData[] WorkflowSuperType() {
            return base.Channel.WorkflowSuperType();
        }
        
        public System.Threading.Tasks.Task<CommonData[]> WorkflowSuperTypeAsync() {
            return base.Channel.WorkflowSuperTypeAsync();
        }
        
        public Usergrp[] GetAllUsers(string WorkflowCode) {
            return base.Channel.GetAllUsers(WorkflowCode);
        }
        
        public System.Threading.Tasks.Task<Usergrp[]> GetAllUsersAsync(string WorkflowCode) {
            return base.Channel.GetAllUsersAsync(WorkflowCode);
        }
        
        public bool SaveWFTypeData(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.SaveWFTypeData(wftypemaster, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveWFTypeDataAsync(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.SaveWFTypeDataAsync(wftypemaster, Login);
        }
        
        public bool SaveWFTypeData_Checker(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.SaveWFTypeData_Checker(wftypemaster, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveWFTypeData_CheckerAsync(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.SaveWFTypeData_CheckerAsync(wftypemaster, Login);
        }
        
        public bool CheckCodeDuplicate(string strCode) {
            return base.Channel.CheckCodeDuplicate(strCode);
        }
        
        public System.Threading.Tasks.Task<bool> CheckCodeDuplicateAsync(string strCode) {
            return base.Channel.CheckCodeDuplicateAsync(strCode);
        }
        
        public bool CheckNameDuplicate_Checker(string strName) {
            return base.Channel.CheckNameDuplicate_Checker(strName);
        }
        
        public System.Threading.Tasks.Task<bool> CheckNameDuplicate_CheckerAsync(string strName) {
            return base.Channel.CheckNameDuplicate_CheckerAsync(strName);
        }
        
        public bool ActivateWFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login) {
            return base.Channel.ActivateWFType(WTMSelectedTypeID, ActiveYN, SuperType, Login);
        }
        
        public System.Threading.Tasks.Task<bool> ActivateWFTypeAsync(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login) {
            return base.Channel.ActivateWFTypeAsync(WTMSelectedTypeID, ActiveYN, SuperType, Login);
        }
        
        public bool UpdateWorkflowUsergroupMap(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login) {
            return base.Channel.UpdateWorkflowUsergroupMap(WorkflowID, user, WorkflowCode, MappingFlag, Login);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWorkflowUsergroupMapAsync(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login) {
            return base.Channel.UpdateWorkflowUsergroupMapAsync(WorkflowID, user, WorkflowCode, MappingFlag, Login);
        }
        
        public bool deleteWfUserGroupMap(string WorkflowID, string Login) {
            return base.Channel.deleteWfUserGroupMap(WorkflowID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> deleteWfUserGroupMapAsync(string WorkflowID, string Login) {
            return base.Channel.deleteWfUserGroupMapAsync(WorkflowID, Login);
        }
        
        public bool UpdatePartnerWorkflows(string WorkflowID, string mappedWorkflowIDs) {
            return base.Channel.UpdatePartnerWorkflows(WorkflowID, mappedWorkflowIDs);
        }
        
        public System.Threading.Tasks.Task<bool> UpdatePartnerWorkflowsAsync(string WorkflowID, string mappedWorkflowIDs) {
            return base.Channel.UpdatePartnerWorkflowsAsync(WorkflowID, mappedWorkflowIDs);
        }
        
        public bool UpdateWFTypeData(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.UpdateWFTypeData(wftypemaster, Login);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWFTypeDataAsync(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.UpdateWFTypeDataAsync(wftypemaster, Login);
        }
        
        public bool UpdateWFTypeData_Checker(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.UpdateWFTypeData_Checker(wftypemaster, Login);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateWFTypeData_CheckerAsync(WFTypeMaster[] wftypemaster, string Login) {
            return base.Channel.UpdateWFTypeData_CheckerAsync(wftypemaster, Login);
        }
        
        public bool VerifyWFTypeData(int CheckerId, string Login) {
            return base.Channel.VerifyWFTypeData(CheckerId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyWFTypeDataAsync(int CheckerId, string Login) {
            return base.Channel.VerifyWFTypeDataAsync(CheckerId, Login);
        }
        
        public bool RejectWFTypeData(int CheckerId, string Login) {
            return base.Channel.RejectWFTypeData(CheckerId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectWFTypeDataAsync(int CheckerId, string Login) {
            return base.Channel.RejectWFTypeDataAsync(CheckerId, Login);
        }
        
        public string GetWFTypeSPData(string workflowCode, string Login) {
            return base.Channel.GetWFTypeSPData(workflowCode, Login);
        }
        
        public System.Threading.Tasks.Task<string> GetWFTypeSPDataAsync(string workflowCode, string Login) {
            return base.Channel.GetWFTypeSPDataAsync(workflowCode, Login);
        }
        
        public TemplateDetail[] FetchTemplates(string TemplateName) {
            return base.Channel.FetchTemplates(TemplateName);
        }
        
        public System.Threading.Tasks.Task<TemplateDetail[]> FetchTemplatesAsync(string TemplateName) {
            return base.Channel.FetchTemplatesAsync(TemplateName);
        }
        
        public WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(string SuperType, string Config) {
            return base.Channel.FetchWorkFlowTypesforTPLWFM(SuperType, Config);
        }
        
        public System.Threading.Tasks.Task<WFTypeMaster[]> FetchWorkFlowTypesforTPLWFMAsync(string SuperType, string Config) {
            return base.Channel.FetchWorkFlowTypesforTPLWFMAsync(SuperType, Config);
        }
        
        public WFLTempMap[] MappedTemplateWorkFlowTypes(string TemplateId, string objectType) {
            return base.Channel.MappedTemplateWorkFlowTypes(TemplateId, objectType);
        }
        
        public System.Threading.Tasks.Task<WFLTempMap[]> MappedTemplateWorkFlowTypesAsync(string TemplateId, string objectType) {
            return base.Channel.MappedTemplateWorkFlowTypesAsync(TemplateId, objectType);
        }
        
        public CommonData[] CommonData(string DataType) {
            return base.Channel.CommonData(DataType);
        }
        
        public System.Threading.Tasks.Task<CommonData[]> CommonDataAsync(string DataType) {
            return base.Channel.CommonDataAsync(DataType);
        }
        
        public bool SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName) {
            return base.Channel.SaveTemplateWorkFlowMapping(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, workflowName);
        }
        
        public System.Threading.Tasks.Task<bool> SaveTemplateWorkFlowMappingAsync(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName) {
            return base.Channel.SaveTemplateWorkFlowMappingAsync(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, workflowName);
        }
        
        public bool DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType) {
            return base.Channel.DeleteTemplateWorkflowMapping(TemplateId, SuperType, Config, objectType);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteTemplateWorkflowMappingAsync(string TemplateId, string SuperType, string Config, string objectType) {
            return base.Channel.DeleteTemplateWorkflowMappingAsync(TemplateId, SuperType, Config, objectType);
        }
        
        public WFLTempMap[] GetTemplateWorkflowDetails_Checker(string Mode) {
            return base.Channel.GetTemplateWorkflowDetails_Checker(Mode);
        }
        
        public System.Threading.Tasks.Task<WFLTempMap[]> GetTemplateWorkflowDetails_CheckerAsync(string Mode) {
            return base.Channel.GetTemplateWorkflowDetails_CheckerAsync(Mode);
        }
        
        public bool SaveTemplateWorkFlowMapping_Checker(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag) {
            return base.Channel.SaveTemplateWorkFlowMapping_Checker(WTid, TemplateId, TemplateName, WorkflowTypeID, WorkflowName, SuperType, Config, Login, objectType, ActionFlag);
        }
        
        public System.Threading.Tasks.Task<bool> SaveTemplateWorkFlowMapping_CheckerAsync(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag) {
            return base.Channel.SaveTemplateWorkFlowMapping_CheckerAsync(WTid, TemplateId, TemplateName, WorkflowTypeID, WorkflowName, SuperType, Config, Login, objectType, ActionFlag);
        }
        
        public bool VerifyTemplateWorkFlowMapping(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName) {
            return base.Channel.VerifyTemplateWorkFlowMapping(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, ActionFlag, CheckerID, workflowName);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyTemplateWorkFlowMappingAsync(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName) {
            return base.Channel.VerifyTemplateWorkFlowMappingAsync(TemplateId, WorkflowTypeID, SuperType, Config, Login, objectType, ActionFlag, CheckerID, workflowName);
        }
        
        public bool RejectTemplateWorkFlowMapping(string CheckerID, string Login) {
            return base.Channel.RejectTemplateWorkFlowMapping(CheckerID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectTemplateWorkFlowMappingAsync(string CheckerID, string Login) {
            return base.Channel.RejectTemplateWorkFlowMappingAsync(CheckerID, Login);
        }
        
        public bool DuplicateMapChecker(string TemplateId, string WorkflowTypeID, string objectType, string Action) {
            return base.Channel.DuplicateMapChecker(TemplateId, WorkflowTypeID, objectType, Action);
        }
        
        public System.Threading.Tasks.Task<bool> DuplicateMapCheckerAsync(string TemplateId, string WorkflowTypeID, string objectType, string Action) {
            return base.Channel.DuplicateMapCheckerAsync(TemplateId, WorkflowTypeID, objectType, Action);
        }
        
        public WFLTempMap[] GetTemplateWorkflowDetails() {
            return base.Channel.GetTemplateWorkflowDetails();
        }
        
        public System.Threading.Tasks.Task<WFLTempMap[]> GetTemplateWorkflowDetailsAsync() {
            return base.Channel.GetTemplateWorkflowDetailsAsync();
        }
        
        public AccessDetail[] AccessTypes() {
            return base.Channel.AccessTypes();
        }
        
        public System.Threading.Tasks.Task<AccessDetail[]> AccessTypesAsync() {
            return base.Channel.AccessTypesAsync();
        }
        
        public AccessDetail_Checker[] AccessTypes_Checker(string Mode) {
            return base.Channel.AccessTypes_Checker(Mode);
        }
        
        public System.Threading.Tasks.Task<AccessDetail_Checker[]> AccessTypes_CheckerAsync(string Mode) {
            return base.Channel.AccessTypes_CheckerAsync(Mode);
        }
        
        public bool FillAccessTypes(AccessType[] I_FillStruQueue, string Login) {
            return base.Channel.FillAccessTypes(I_FillStruQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> FillAccessTypesAsync(AccessType[] I_FillStruQueue, string Login) {
            return base.Channel.FillAccessTypesAsync(I_FillStruQueue, Login);
        }
        
        public bool FillAccessTypes_Checker(AccessType[] I_FillStruQueue, string Login) {
            return base.Channel.FillAccessTypes_Checker(I_FillStruQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> FillAccessTypes_CheckerAsync(AccessType[] I_FillStruQueue, string Login) {
            return base.Channel.FillAccessTypes_CheckerAsync(I_FillStruQueue, Login);
        }
        
        public FirstAccessDetail[] FirstAccessControl() {
            return base.Channel.FirstAccessControl();
        }
        
        public System.Threading.Tasks.Task<FirstAccessDetail[]> FirstAccessControlAsync() {
            return base.Channel.FirstAccessControlAsync();
        }
        
        public FirstAccessDetail_Checker[] FirstAccessControl_Checker(string Mode) {
            return base.Channel.FirstAccessControl_Checker(Mode);
        }
        
        public System.Threading.Tasks.Task<FirstAccessDetail_Checker[]> FirstAccessControl_CheckerAsync(string Mode) {
            return base.Channel.FirstAccessControl_CheckerAsync(Mode);
        }
        
        public bool DeleteAccessType(string id) {
            return base.Channel.DeleteAccessType(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAccessTypeAsync(string id) {
            return base.Channel.DeleteAccessTypeAsync(id);
        }
        
        public WFTypeMaster[] GetWorkflowType() {
            return base.Channel.GetWorkflowType();
        }
        
        public System.Threading.Tasks.Task<WFTypeMaster[]> GetWorkflowTypeAsync() {
            return base.Channel.GetWorkflowTypeAsync();
        }
        
        public bool FillAccessDetails(FirstAccessControl[] I_FillStruAddQueue, string Login) {
            return base.Channel.FillAccessDetails(I_FillStruAddQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> FillAccessDetailsAsync(FirstAccessControl[] I_FillStruAddQueue, string Login) {
            return base.Channel.FillAccessDetailsAsync(I_FillStruAddQueue, Login);
        }
        
        public bool FillAccessDetails_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login) {
            return base.Channel.FillAccessDetails_Checker(I_FillStruAddQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> FillAccessDetails_CheckerAsync(FirstAccessControl[] I_FillStruAddQueue, string Login) {
            return base.Channel.FillAccessDetails_CheckerAsync(I_FillStruAddQueue, Login);
        }
        
        public SecondAccessDetail[] SecondAccessControl() {
            return base.Channel.SecondAccessControl();
        }
        
        public System.Threading.Tasks.Task<SecondAccessDetail[]> SecondAccessControlAsync() {
            return base.Channel.SecondAccessControlAsync();
        }
        
        public bool DeleteFirstAccessControl(string id, string Login) {
            return base.Channel.DeleteFirstAccessControl(id, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFirstAccessControlAsync(string id, string Login) {
            return base.Channel.DeleteFirstAccessControlAsync(id, Login);
        }
        
        public bool DeleteFirstAccessControl_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login) {
            return base.Channel.DeleteFirstAccessControl_Checker(I_FillStruAddQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFirstAccessControl_CheckerAsync(FirstAccessControl[] I_FillStruAddQueue, string Login) {
            return base.Channel.DeleteFirstAccessControl_CheckerAsync(I_FillStruAddQueue, Login);
        }
        
        public bool FillSecondAccessDetail(SecondAccessControl[] I_FillStruAddQueue) {
            return base.Channel.FillSecondAccessDetail(I_FillStruAddQueue);
        }
        
        public System.Threading.Tasks.Task<bool> FillSecondAccessDetailAsync(SecondAccessControl[] I_FillStruAddQueue) {
            return base.Channel.FillSecondAccessDetailAsync(I_FillStruAddQueue);
        }
        
        public FourthAccessDetail[] FourthAccessControl() {
            return base.Channel.FourthAccessControl();
        }
        
        public System.Threading.Tasks.Task<FourthAccessDetail[]> FourthAccessControlAsync() {
            return base.Channel.FourthAccessControlAsync();
        }
        
        public bool DeleteSecondAccessControl(string id) {
            return base.Channel.DeleteSecondAccessControl(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteSecondAccessControlAsync(string id) {
            return base.Channel.DeleteSecondAccessControlAsync(id);
        }
        
        public bool UpdateMapping(string ID, string U_Id, string U_Id_Mapped) {
            return base.Channel.UpdateMapping(ID, U_Id, U_Id_Mapped);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateMappingAsync(string ID, string U_Id, string U_Id_Mapped) {
            return base.Channel.UpdateMappingAsync(ID, U_Id, U_Id_Mapped);
        }
        
        public bool CheckForDuplicateUserGrpMap(string U_Id, string U_Id_Mapped) {
            return base.Channel.CheckForDuplicateUserGrpMap(U_Id, U_Id_Mapped);
        }
        
        public System.Threading.Tasks.Task<bool> CheckForDuplicateUserGrpMapAsync(string U_Id, string U_Id_Mapped) {
            return base.Channel.CheckForDuplicateUserGrpMapAsync(U_Id, U_Id_Mapped);
        }
        
        public bool InsertMapping(string U_Id, string U_Id_Mapped) {
            return base.Channel.InsertMapping(U_Id, U_Id_Mapped);
        }
        
        public System.Threading.Tasks.Task<bool> InsertMappingAsync(string U_Id, string U_Id_Mapped) {
            return base.Channel.InsertMappingAsync(U_Id, U_Id_Mapped);
        }
        
        public bool DeleteMapping(string id) {
            return base.Channel.DeleteMapping(id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteMappingAsync(string id) {
            return base.Channel.DeleteMappingAsync(id);
        }
        
        public bool VerifyAccessTypeSetup(AccessType[] I_FillStruQueue, string Login) {
            return base.Channel.VerifyAccessTypeSetup(I_FillStruQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyAccessTypeSetupAsync(AccessType[] I_FillStruQueue, string Login) {
            return base.Channel.VerifyAccessTypeSetupAsync(I_FillStruQueue, Login);
        }
        
        public bool VerifyAccessTypeSetup_Checker(int CheckerId, string userId) {
            return base.Channel.VerifyAccessTypeSetup_Checker(CheckerId, userId);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyAccessTypeSetup_CheckerAsync(int CheckerId, string userId) {
            return base.Channel.VerifyAccessTypeSetup_CheckerAsync(CheckerId, userId);
        }
        
        public bool RejectAccessTypeSetup(string CheckerID, string Login) {
            return base.Channel.RejectAccessTypeSetup(CheckerID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectAccessTypeSetupAsync(string CheckerID, string Login) {
            return base.Channel.RejectAccessTypeSetupAsync(CheckerID, Login);
        }
        
        public RequestedBy[] GetAccessTypeSetupRequestedBy(string checkerid) {
            return base.Channel.GetAccessTypeSetupRequestedBy(checkerid);
        }
        
        public System.Threading.Tasks.Task<RequestedBy[]> GetAccessTypeSetupRequestedByAsync(string checkerid) {
            return base.Channel.GetAccessTypeSetupRequestedByAsync(checkerid);
        }
        
        public bool VerifySecondAccessControl(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login) {
            return base.Channel.VerifySecondAccessControl(I_FillStruAddQueue, DeleteFlag, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifySecondAccessControlAsync(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login) {
            return base.Channel.VerifySecondAccessControlAsync(I_FillStruAddQueue, DeleteFlag, Login);
        }
        
        public bool VerifySecondAccessControl_Checker(int CheckerID, bool DeleteFlag, string Login) {
            return base.Channel.VerifySecondAccessControl_Checker(CheckerID, DeleteFlag, Login);
        }
        
        public System.Threading.Tasks.Task<bool> VerifySecondAccessControl_CheckerAsync(int CheckerID, bool DeleteFlag, string Login) {
            return base.Channel.VerifySecondAccessControl_CheckerAsync(CheckerID, DeleteFlag, Login);
        }
        
        public bool RejectSecondAccessControl(string CheckerID, bool DeleteFlag, string FAC_ID, string Login) {
            return base.Channel.RejectSecondAccessControl(CheckerID, DeleteFlag, FAC_ID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> RejectSecondAccessControlAsync(string CheckerID, bool DeleteFlag, string FAC_ID, string Login) {
            return base.Channel.RejectSecondAccessControlAsync(CheckerID, DeleteFlag, FAC_ID, Login);
        }
        
        public RequestedBy[] GetSecondAccessControlRequestedBy(string checkerid) {
            return base.Channel.GetSecondAccessControlRequestedBy(checkerid);
        }
        
        public System.Threading.Tasks.Task<RequestedBy[]> GetSecondAccessControlRequestedByAsync(string checkerid) {
            return base.Channel.GetSecondAccessControlRequestedByAsync(checkerid);
        }
        
        public bool InsertRightClickLabel(InsertRightClick[] QueueInput) {
            return base.Channel.InsertRightClickLabel(QueueInput);
        }
        
        public System.Threading.Tasks.Task<bool> InsertRightClickLabelAsync(InsertRightClick[] QueueInput) {
            return base.Channel.InsertRightClickLabelAsync(QueueInput);
        }

        public RightClickLabel[] LoadRightClickLabelDetails(string QM_ID, string StrRCLName) {
            return base.Channel.LoadRightClickLabelDetails(QM_ID, StrRCLName);
        }
        
        public System.Threading.Tasks.Task<RightClickLabel[]> LoadRightClickLabelDetailsAsync(string QM_ID, string StrRCLName) {
            return base.Channel.LoadRightClickLabelDetailsAsync(QM_ID, StrRCLName);
        }
        
        public bool CheckDuplicateQueueAction(string I_QBID, string I_RCAID, bool chkONGrp) {
            return base.Channel.CheckDuplicateQueueAction(I_QBID, I_RCAID, chkONGrp);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDuplicateQueueActionAsync(string I_QBID, string I_RCAID, bool chkONGrp) {
            return base.Channel.CheckDuplicateQueueActionAsync(I_QBID, I_RCAID, chkONGrp);
        }
        
        public bool DeleteRightClickLabel(string _QAID) {
            return base.Channel.DeleteRightClickLabel(_QAID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRightClickLabelAsync(string _QAID) {
            return base.Channel.DeleteRightClickLabelAsync(_QAID);
        }
        
        public ProductDetail[] FillProductName(string I_ProdNm) {
            return base.Channel.FillProductName(I_ProdNm);
        }
        
        public System.Threading.Tasks.Task<ProductDetail[]> FillProductNameAsync(string I_ProdNm) {
            return base.Channel.FillProductNameAsync(I_ProdNm);
        }
        
        public bool DeleteRCA(string _QA_ID) {
            return base.Channel.DeleteRCA(_QA_ID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRCAAsync(string _QA_ID) {
            return base.Channel.DeleteRCAAsync(_QA_ID);
        }
        
        public Queue_Button_Detail[] ButtonDetails(string QM_ID) {
            return base.Channel.ButtonDetails(QM_ID);
        }
        
        public System.Threading.Tasks.Task<Queue_Button_Detail[]> ButtonDetailsAsync(string QM_ID) {
            return base.Channel.ButtonDetailsAsync(QM_ID);
        }
        
        public bool InsertUpdateButtonDetails(Queue_Button_Detail[] input) {
            return base.Channel.InsertUpdateButtonDetails(input);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateButtonDetailsAsync(Queue_Button_Detail[] input) {
            return base.Channel.InsertUpdateButtonDetailsAsync(input);
        }
        
        public bool CheckDuplicateButton(string I_QBID, string I_QBQMID) {
            return base.Channel.CheckDuplicateButton(I_QBID, I_QBQMID);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDuplicateButtonAsync(string I_QBID, string I_QBQMID) {
            return base.Channel.CheckDuplicateButtonAsync(I_QBID, I_QBQMID);
        }
        
        public bool DeleteButtonDetails(string _QBID) {
            return base.Channel.DeleteButtonDetails(_QBID);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteButtonDetailsAsync(string _QBID) {
            return base.Channel.DeleteButtonDetailsAsync(_QBID);
        }
        
        public ButtonDetail[] ButtonDetailsCaption(string QM_ID, bool flag_sqfq, string StrRCLName) {
            return base.Channel.ButtonDetailsCaption(QM_ID, flag_sqfq, StrRCLName);
        }
        
        public System.Threading.Tasks.Task<ButtonDetail[]> ButtonDetailsCaptionAsync(string QM_ID, bool flag_sqfq, string StrRCLName) {
            return base.Channel.ButtonDetailsCaptionAsync(QM_ID, flag_sqfq, StrRCLName);
        }
        
        public bool GET_Count() {
            return base.Channel.GET_Count();
        }
        
        public System.Threading.Tasks.Task<bool> GET_CountAsync() {
            return base.Channel.GET_CountAsync();
        }
        
        public bool SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login) {
            return base.Channel.SaveButtonDetails(SaveButtonMasterData, flag_sqfq, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveButtonDetailsAsync(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login) {
            return base.Channel.SaveButtonDetailsAsync(SaveButtonMasterData, flag_sqfq, Login);
        }
        
        public bool DeleteQueue(AddQueueInput[] I_FillStruAddQueue, string Login) {
            return base.Channel.DeleteQueue(I_FillStruAddQueue, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteQueueAsync(AddQueueInput[] I_FillStruAddQueue, string Login) {
            return base.Channel.DeleteQueueAsync(I_FillStruAddQueue, Login);
        }
        
        public QueueDetails[] FillExistingQueue(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm) {
            return base.Channel.FillExistingQueue(intProdCode, intProdName, intWFTypeID, I_QueueNm);
        }
        
        public System.Threading.Tasks.Task<QueueDetails[]> FillExistingQueueAsync(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm) {
            return base.Channel.FillExistingQueueAsync(intProdCode, intProdName, intWFTypeID, I_QueueNm);
        }
        
        public SchemeDetail[] FillProductCode(long EntityID, string I_SchemeNM) {
            return base.Channel.FillProductCode(EntityID, I_SchemeNM);
        }
        
        public System.Threading.Tasks.Task<SchemeDetail[]> FillProductCodeAsync(long EntityID, string I_SchemeNM) {
            return base.Channel.FillProductCodeAsync(EntityID, I_SchemeNM);
        }
        
        public string FillProductIDSchemeID(string strProdName, string strSchemeName) {
            return base.Channel.FillProductIDSchemeID(strProdName, strSchemeName);
        }
        
        public System.Threading.Tasks.Task<string> FillProductIDSchemeIDAsync(string strProdName, string strSchemeName) {
            return base.Channel.FillProductIDSchemeIDAsync(strProdName, strSchemeName);
        }
        
        public string FillSuccessQueueName(string strSuccessQueue) {
            return base.Channel.FillSuccessQueueName(strSuccessQueue);
        }
        
        public System.Threading.Tasks.Task<string> FillSuccessQueueNameAsync(string strSuccessQueue) {
            return base.Channel.FillSuccessQueueNameAsync(strSuccessQueue);
        }
        
        public string FillFailQueueName(string strfailQueue) {
            return base.Channel.FillFailQueueName(strfailQueue);
        }
        
        public System.Threading.Tasks.Task<string> FillFailQueueNameAsync(string strfailQueue) {
            return base.Channel.FillFailQueueNameAsync(strfailQueue);
        }
        
        public GL_Account_MasterDetail[] FillGLAccountNo(int intProdCode, long EntityID) {
            return base.Channel.FillGLAccountNo(intProdCode, EntityID);
        }
        
        public System.Threading.Tasks.Task<GL_Account_MasterDetail[]> FillGLAccountNoAsync(int intProdCode, long EntityID) {
            return base.Channel.FillGLAccountNoAsync(intProdCode, EntityID);
        }
        
        public bool InsertQueue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login) {
            return base.Channel.InsertQueue(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> InsertQueueAsync(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login) {
            return base.Channel.InsertQueueAsync(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, Login);
        }
        
        public QueueDetails[] FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName) {
            return base.Channel.FillQueueDesigner(I_StrAliasCode, I_StrProductcode, I_StrWFType_Id, I_QmSuccessQueue, I_QmFailQueue, i_BkQueueName);
        }
        
        public System.Threading.Tasks.Task<QueueDetails[]> FillQueueDesignerAsync(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName) {
            return base.Channel.FillQueueDesignerAsync(I_StrAliasCode, I_StrProductcode, I_StrWFType_Id, I_QmSuccessQueue, I_QmFailQueue, i_BkQueueName);
        }
        
        public bool SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login) {
            return base.Channel.SaveQueueName(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveQueueNameAsync(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login) {
            return base.Channel.SaveQueueNameAsync(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login);
        }
        
        public QueueUserGrp[] QueueUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export) {
            return base.Channel.QueueUserGroupDetails(I_strUserName, Int_QueueID, Export);
        }
        
        public System.Threading.Tasks.Task<QueueUserGrp[]> QueueUserGroupDetailsAsync(string I_strUserName, int Int_QueueID, bool Export) {
            return base.Channel.QueueUserGroupDetailsAsync(I_strUserName, Int_QueueID, Export);
        }
        
        public bool SaveQUserGroup(QUsrGrpInput[] Qusergrp, string Login) {
            return base.Channel.SaveQUserGroup(Qusergrp, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveQUserGroupAsync(QUsrGrpInput[] Qusergrp, string Login) {
            return base.Channel.SaveQUserGroupAsync(Qusergrp, Login);
        }
        
        public bool SaveAllowedQueue(Queue_Change_Status[] input, string Login) {
            return base.Channel.SaveAllowedQueue(input, Login);
        }
        
        public System.Threading.Tasks.Task<bool> SaveAllowedQueueAsync(Queue_Change_Status[] input, string Login) {
            return base.Channel.SaveAllowedQueueAsync(input, Login);
        }
        
        public bool CheckDuplicate(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue) {
            return base.Channel.CheckDuplicate(I_QID, I_UserID, chkONGrp, I_forAllowedQueue);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDuplicateAsync(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue) {
            return base.Channel.CheckDuplicateAsync(I_QID, I_UserID, chkONGrp, I_forAllowedQueue);
        }
        
        public bool DeleteUncheckedQUserGrp(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue) {
            return base.Channel.DeleteUncheckedQUserGrp(Login, I_UnchkedUser, I_QueueID, I_forAllowedQueue);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUncheckedQUserGrpAsync(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue) {
            return base.Channel.DeleteUncheckedQUserGrpAsync(Login, I_UnchkedUser, I_QueueID, I_forAllowedQueue);
        }
        
        public bool UpdateEditedQueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login) {
            return base.Channel.UpdateEditedQueueName(QID, I_CurrentQName, I_NewQName, I_ProdID, I_SchemeId, I_WFtypeId, Login);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateEditedQueueNameAsync(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login) {
            return base.Channel.UpdateEditedQueueNameAsync(QID, I_CurrentQName, I_NewQName, I_ProdID, I_SchemeId, I_WFtypeId, Login);
        }
        
        public bool CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId) {
            return base.Channel.CheckQueueName(I_CurrentQName, I_ProdID, I_SchemeId, I_WFtypeId);
        }
        
        public System.Threading.Tasks.Task<bool> CheckQueueNameAsync(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId) {
            return base.Channel.CheckQueueNameAsync(I_CurrentQName, I_ProdID, I_SchemeId, I_WFtypeId);
        }
        
        public string InsertFromExcelQueue(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId) {
            return base.Channel.InsertFromExcelQueue(import, intSchemeCode, intProdID, intWFTypeID, I_SuccessQId, I_FailQId);
        }
        
        public System.Threading.Tasks.Task<string> InsertFromExcelQueueAsync(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId) {
            return base.Channel.InsertFromExcelQueueAsync(import, intSchemeCode, intProdID, intWFTypeID, I_SuccessQId, I_FailQId);
        }
        
        public bool UpdateFromExcelQueue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode) {
            return base.Channel.UpdateFromExcelQueue(import, intProdCode, intProdName, intWFTypeID, I_SuccessQId, I_FailQId, I_QueueNm, i_QID, i_BkClickQ, Login, I_Mode);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateFromExcelQueueAsync(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode) {
            return base.Channel.UpdateFromExcelQueueAsync(import, intProdCode, intProdName, intWFTypeID, I_SuccessQId, I_FailQId, I_QueueNm, i_QID, i_BkClickQ, Login, I_Mode);
        }
        
        public QueueUserGrp[] UserGroupDetailsForExport(string Int_QueueID) {
            return base.Channel.UserGroupDetailsForExport(Int_QueueID);
        }
        
        public System.Threading.Tasks.Task<QueueUserGrp[]> UserGroupDetailsForExportAsync(string Int_QueueID) {
            return base.Channel.UserGroupDetailsForExportAsync(Int_QueueID);
        }

        public QueueActionRC[] RightClicklabelDetailsForExport(string QueueID) {
            return base.Channel.RightClicklabelDetailsForExport(QueueID);
        }
        
        public System.Threading.Tasks.Task<QueueActionRC[]> RightClicklabelDetailsForExportAsync(string QueueID) {
            return base.Channel.RightClicklabelDetailsForExportAsync(QueueID);
        }
        
        public bool ChkUserGroupExist(string StrUserNM) {
            return base.Channel.ChkUserGroupExist(StrUserNM);
        }
        
        public System.Threading.Tasks.Task<bool> ChkUserGroupExistAsync(string StrUserNM) {
            return base.Channel.ChkUserGroupExistAsync(StrUserNM);
        }
        
        public RCADetails[] ChkRCALabelExist(string StrRCALabel) {
            return base.Channel.ChkRCALabelExist(StrRCALabel);
        }
        
        public System.Threading.Tasks.Task<RCADetails[]> ChkRCALabelExistAsync(string StrRCALabel) {
            return base.Channel.ChkRCALabelExistAsync(StrRCALabel);
        }
        
        public string NextStepQID(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM) {
            return base.Channel.NextStepQID(StrUserNM, QName, I_SchemeNM, I_ProductNM, I_WorkFlowTypeNM);
        }
        
        public System.Threading.Tasks.Task<string> NextStepQIDAsync(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM) {
            return base.Channel.NextStepQIDAsync(StrUserNM, QName, I_SchemeNM, I_ProductNM, I_WorkFlowTypeNM);
        }
        
        public bool ImportQUserGroup(string I_NewQ_ID, string StrUserGrp, string Login) {
            return base.Channel.ImportQUserGroup(I_NewQ_ID, StrUserGrp, Login);
        }
        
        public System.Threading.Tasks.Task<bool> ImportQUserGroupAsync(string I_NewQ_ID, string StrUserGrp, string Login) {
            return base.Channel.ImportQUserGroupAsync(I_NewQ_ID, StrUserGrp, Login);
        }
        
        public bool ImportButtonsDetails(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE) {
            return base.Channel.ImportButtonsDetails(Button_Title, Button_Execute_SP, I_NewQ_ID, I_NextStepQID, I_MODE);
        }
        
        public System.Threading.Tasks.Task<bool> ImportButtonsDetailsAsync(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE) {
            return base.Channel.ImportButtonsDetailsAsync(Button_Title, Button_Execute_SP, I_NewQ_ID, I_NextStepQID, I_MODE);
        }

        public bool ImportRCLDetails(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login) {
            return base.Channel.ImportRCLDetails(RCA_Label, App_Name, QA_Display_Sequence, I_NewQ_ID, IntRCA_Id, Login);
        }
        
        public System.Threading.Tasks.Task<bool> ImportRCLDetailsAsync(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login) {
            return base.Channel.ImportRCLDetailsAsync(RCA_Label, App_Name, QA_Display_Sequence, I_NewQ_ID, IntRCA_Id, Login);
        }
        
        public bool ImportAllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag) {
            return base.Channel.ImportAllowedQDetails(QM_ID, QCS_Allowed_Queue_ID, I_NewQ_ID, Login, IUFlag);
        }
        
        public System.Threading.Tasks.Task<bool> ImportAllowedQDetailsAsync(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag) {
            return base.Channel.ImportAllowedQDetailsAsync(QM_ID, QCS_Allowed_Queue_ID, I_NewQ_ID, Login, IUFlag);
        }
        
        public bool DeleteExstingData(string I_Q_ID, string Login) {
            return base.Channel.DeleteExstingData(I_Q_ID, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteExstingDataAsync(string I_Q_ID, string Login) {
            return base.Channel.DeleteExstingDataAsync(I_Q_ID, Login);
        }
        
        public bool CheckQMStatus(string intProdCode, string intProdName, string intWFTypeID, string strStatus) {
            return base.Channel.CheckQMStatus(intProdCode, intProdName, intWFTypeID, strStatus);
        }
        
        public System.Threading.Tasks.Task<bool> CheckQMStatusAsync(string intProdCode, string intProdName, string intWFTypeID, string strStatus) {
            return base.Channel.CheckQMStatusAsync(intProdCode, intProdName, intWFTypeID, strStatus);
        }
    }
}
#pragma warning restore 1591
