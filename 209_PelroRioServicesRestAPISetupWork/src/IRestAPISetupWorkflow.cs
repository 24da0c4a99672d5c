/*
 * Declares the WCF service contract for workflow setup. Each [OperationContract] method becomes
 * one operation whose wire name and action come from the method name, so renaming a method changes
 * what clients must call. None sets IsOneWay, so every operation is request-reply; even the void
 * ones make the caller wait and return failures as faults. The using aliases above tie each short
 * type name to one of several generated types of the same name in the SetupWorkflowService,
 * SetupWorkflowService_MultiEdit and ContractTypes namespaces, so changing an alias changes the
 * wire shape of every operation that uses it.
 */
using AllProducts = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.AllProducts;
using BlotterMetaData = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaData;
using BlotterMetaDataWSS = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaDataWSS;
using DC_Logins = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.DC_Logins;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using QueueDensityDC = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityDC;
using QueueDensityInputDC = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityInputDC;
using Queue_ID_Name_Combo = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Queue_ID_Name_Combo;
using SettingsServiceRuleType = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData;
using SettingsServiceSequenceType = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master_MultiEdit;
using Setup_rpt_Workflow_Actions_Time_Stamp = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Setup_rpt_Workflow_Actions_Time_Stamp;
using System.Collections.Generic;
using System.ServiceModel;
using System;
using UserAccessLogDC = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC;
using Usergrp1 = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Usergrp1;
using WFLTempMap = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WFLTempMap;
using WFTransactionLog = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WFTransactionLog;
using WSS_LoadWorkflow = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WSS_LoadWorkflow;
using WorkflowBlotterMetaData = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData;
using WorkflowBlotterMetaData_Checker = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowBlotterMetaData_Checker;
using Workflow_ID_Name_Combo = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo;
using Workflow_Sequence_Master = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master;
using wfType = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WFTypeMaster_Checker;
using wfTypeNA = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService.WFTypeMaster;

using Workflow_Sequence_Master_Checker = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_Sequence_Master_Checker;
using WorkflowObjectMapping = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WorkflowObjectMapping;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    /// <summary>
    /// The contract of the RestAPISetupWorkflow service (its file is not in the code): one operation for each of the
    /// service's public methods, in the form they are written. Those that carry the ContractTypes (XmlSerializer types,
    /// no data contracts) take and answer them as the XmlSerializer writes them.
    /// </summary>
    [ServiceContract]
    public interface IRestAPISetupWorkflow
    {
        /// <summary>
        /// A List&lt;T&gt; parameter is written on the wire as a plain sequence, the same as an
        /// array, so a client generated from the service metadata may pass an array here; item
        /// order is kept as sent.
        /// </summary>
        [OperationContract]
        bool iudWEMdetails_Checker(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user);
        /// <summary>
        /// Takes the whole mapping list plus a DeleteFlag, while VerifyWEMDetails_Checker below
        /// identifies the same kind of work by a single checker id.
        /// </summary>
        [OperationContract]
        bool VerifyWEMDetails(List<WorkflowEntityMapping> wemDetailslist, bool DeleteFlag, string user);
        /// <summary>
        /// CheckerId is an int here, but RejectWEMDetails takes its checker id as a string, so a
        /// caller holding one id must convert it between the two calls.
        /// </summary>
        [OperationContract]
        bool VerifyWEMDetails_Checker(int CheckerId, bool DeleteFlag, string user);
        [OperationContract]
        bool RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login);
        /// <summary>
        /// With SupportFaults = true, fault details for this operation are also written by the
        /// XmlSerializer. Workflow_Sequence_Master_Checker comes from ContractTypes, a different
        /// type from the MultiEdit Workflow_Sequence_Master that SetWorkflowSequenceSetting_Checker
        /// takes, so rows read here cannot be sent back there unchanged.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Workflow_Sequence_Master_Checker[] getWorkflowSequenceMasterData_Checker(long workflowId, string mode);
        /// <summary>
        /// Through the alias, Workflow_Sequence_Master is
        /// SetupWorkflowService_MultiEdit.Workflow_Sequence_Master, the same type taken by
        /// SetWorkflowSequenceSetting and SetWorkflowSequenceSetting_multiEdit.
        /// </summary>
        [OperationContract]
        bool SetWorkflowSequenceSetting_Checker(Workflow_Sequence_Master[] arr, string mode, string user);
        /// <summary>
        /// A single operation takes a checker id and a free-text actionName, whereas the WEM
        /// operations above use separate Verify and Reject operations.
        /// </summary>
        [OperationContract]
        bool VerifyRejectWSMData(int CheckerId, string actionName, string user);
        [OperationContract]
        bool DeleteQueueUserGroup(string queueId);
        [OperationContract]
        bool DeleteColumnUserGroup(string columnId);
        /// <summary>
        /// Fault details are serialized by the XmlSerializer as well. Of its ten arguments, four
        /// are ints; isStandAlonePage is a string, so it crosses the wire as text rather than as a
        /// boolean.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        WorkflowObjectMapping GetWorkflowObjectMapping(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage);
        /// <summary>
        /// The operation string, not separate operations, selects the action, and the result is a
        /// string rather than the bool most writes in this contract return.
        /// </summary>
        [OperationContract]
        string MapUnmap(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier);
        [OperationContract]
        MAPLEContractGetData[] GetMapleIconData(string Wtm_code);
        [OperationContract]
        WBPelriVoData[] GetWBPelriVoData(int wbId);
        [OperationContract]
        bool SetWBPelriVoData(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression);
        /// <summary>
        /// The workflow type id is an int here, while UpdateEditedQueueName and CheckQueueName take
        /// theirs as strings.
        /// </summary>
        [OperationContract]
        bool SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        [OperationContract]
        QueueUserGrp[] QueueUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export);
        [OperationContract]
        bool SaveQUserGroup(QUsrGrpInput[] Qusergrp, string Login);
        [OperationContract]
        bool SaveAllowedQueue(Queue_Change_Status[] input, string Login);
        [OperationContract]
        bool CheckDuplicate(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue);
        [OperationContract]
        bool DeleteUncheckedQUserGrp(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue);
        /// <summary>
        /// Every id in this operation, including the workflow type id, arrives as a string.
        /// </summary>
        [OperationContract]
        bool UpdateEditedQueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login);
        [OperationContract]
        bool CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId);
        /// <summary>
        /// Returns a string rather than a bool. Despite their int prefix, intSchemeCode and
        /// intProdID are strings; only intWFTypeID is an int.
        /// </summary>
        [OperationContract]
        string InsertFromExcelQueue(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId);
        /// <summary>
        /// Of the eleven parameters, only intWFTypeID is an int; the queue ids and I_Mode are
        /// strings, and unlike InsertFromExcelQueue the result is a bool.
        /// </summary>
        [OperationContract]
        bool UpdateFromExcelQueue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode);
        /// <summary>
        /// Despite its name, Int_QueueID is a string here, while QueueUserGroupDetails takes an int
        /// parameter with the same name.
        /// </summary>
        [OperationContract]
        QueueUserGrp[] UserGroupDetailsForExport(string Int_QueueID);
        [OperationContract]
        QueueActionRC[] RightClicklabelDetailsForExport(string QueueID);
        [OperationContract]
        bool ChkUserGroupExist(string StrUserNM);
        [OperationContract]
        RCADetails[] ChkRCALabelExist(string StrRCALabel);
        /// <summary>
        /// Returns the id as a string, the same type that ImportButtonsDetails takes for
        /// I_NextStepQID.
        /// </summary>
        [OperationContract]
        string NextStepQID(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM);
        [OperationContract]
        bool ImportQUserGroup(string I_NewQ_ID, string StrUserGrp, string Login);
        [OperationContract]
        bool ImportButtonsDetails(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE);
        /// <summary>
        /// IntRCA_Id is the only int; QA_Display_Sequence is a string, so its ordering value
        /// travels as text.
        /// </summary>
        [OperationContract]
        bool ImportRCLDetails(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login);
        /// <summary>
        /// IUFlag is a string, so the insert or update choice it carries is passed as text rather
        /// than as an enum or bool.
        /// </summary>
        [OperationContract]
        bool ImportAllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag);
        [OperationContract]
        bool DeleteExstingData(string I_Q_ID, string Login);
        [OperationContract]
        bool CheckQMStatus(string intProdCode, string intProdName, string intWFTypeID, string strStatus);
        /// <summary>
        /// Int_QueueID is an int here but a string in AllowedQueueDetailsForExport below.
        /// </summary>
        [OperationContract]
        AllowedQueueDetails[] AllowQueueDetails(string I_strQName, int Int_QueueID, string I_StrWFType_Id_);
        [OperationContract]
        AllowedQueueDetails[] AllowedQueueDetailsForExport(string Int_QueueID);
        /// <summary>
        /// Both the queue id and the colour code are long; InsertQueue_Checker uses Int64 for its
        /// colour codes, which is the same type.
        /// </summary>
        [OperationContract]
        bool UpdateQueueColour(long QueueID, long QueueColourCode);
        [OperationContract]
        bool UpdateQueueForeColour(long QueueID, long QueueForeColourCode);
        [OperationContract]
        CronSchedulerDetail[] getCronSchedule(string WorkflowID);
        /// <summary>
        /// The whole CronData array is sent in one call; Mode is a string.
        /// </summary>
        [OperationContract]
        bool InsertCronEntry(CronSchedulerDetail[] CronData, string Mode);
        [OperationContract]
        bool CheckDatainCron(string CronID);
        [OperationContract]
        bool DeleteCronEntry(string CronID);
        [OperationContract]
        ProcessMetaData[] GetCronMetaData(string loginID, string strBatchRunAt);
        /// <summary>
        /// Returns nothing, but as a request-reply operation the call still blocks until the
        /// service answers, and a failure reaches the caller as a fault.
        /// </summary>
        [OperationContract]
        void ProcessData(string CSID, string loginID, string SPName);
        [OperationContract]
        WorkflowCombo[] getWorkflows();
        [OperationContract]
        Database[] getDataBases();
        [OperationContract]
        SetupWorkflowService.Table[] getTable(string dbName);
        [OperationContract]
        SetupWorkflowService.Column[] getColumns(string dbName, string tableName);
        /// <summary>
        /// Returns the MultiEdit WorkflowBlotterMetaData type named by the alias, and takes the
        /// workflow type id as a string, while getWorkflowSequenceMasterData takes a long id.
        /// </summary>
        [OperationContract]
        WorkflowBlotterMetaData[] getWorkflowSetupDetails(string workflowTypeId);
        [OperationContract]
        int deleteRowFromWorkflowSetup(string workfolwSetup_Wbm_Id, string Logins);
        /// <summary>
        /// Takes the same MultiEdit WorkflowBlotterMetaData type that getWorkflowSetupDetails
        /// returns, so records read there can be sent here without mapping.
        /// </summary>
        [OperationContract]
        void insertMetaDatSetupRecord(WorkflowBlotterMetaData[] records, string userId, string worflowId);
        [OperationContract]
        void updateMetaDataRecords(WorkflowBlotterMetaData[] records, string userId);
        [OperationContract]
        string getViewForWorkflow(string wtm_id);
        [OperationContract]
        int get_Workflow_maxRecordCount(string workflowId);
        [OperationContract]
        ColumnUserGrp[] ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export);
        [OperationContract]
        bool Check_DuplicateColumnUser(string I_ColumnID, string I_UserID,bool chkONGrp, string I_forAllowedColumn);
        /// <summary>
        /// The empty-string defaults are not part of the published contract; they apply only where
        /// C# code calls through this interface type directly, and clients generated from metadata
        /// still send every parameter.
        /// </summary>
        [OperationContract]
        bool DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID = "", string I_forAllowedQueue = "");
        [OperationContract]
        bool Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login);
        [OperationContract]
        QueueBackgroundActions[] getQBAdetails(string workflowtypeid);
        /// <summary>
        /// dbMode is a string, so the insert, update or delete choice it carries is passed as text;
        /// the list crosses the wire as a plain sequence.
        /// </summary>
        [OperationContract]
        bool iudQBAdetails(List<QueueBackgroundActions> qbaDetailslist, string dbMode, string user);
        [OperationContract]
        WorkflowEntityMapping[] getWEMDetails();
        [OperationContract]
        bool iudWEMdetails(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user);
        [OperationContract]
        WEM_EntityNames[] get_WEM_EntityNames();
        [OperationContract]
        WorkflowEntityMasterMapping[] getEMdetails();
        /// <summary>
        /// Takes the page number and page size as int, while getSetup_WBMDtails and the
        /// getSetUpReport_ operations take the same pair as long.
        /// </summary>
        [OperationContract]
        Setup_rpt_WorkflowTypeMaster[] getSetup_WTMDetails(int pagenumber, int rowsperpage);
        [OperationContract]
        Setup_rpt_QueueMaster[] getSetup_QMDetails(int pagenum, int rowsperpage);
        [OperationContract]
        Setup_rpt_WorkfowButtons[] getSetup_WBDetails(int pageno, int rowsperpage);
        [OperationContract]
        Setup_rpt_WorkflowBlotterMetadata[] getSetup_WBMDtails(long pageNumber, long rowsPerPage);
        [OperationContract]
        Setup_rpt_WorkflowUsergroupMap[] getSetup_WUMDetails(int pageno, int rowsperpage);
        [OperationContract]
        Setup_rpt_QueueUserGroup[] getSetup_QUGDetails(int pageno, int rowsperpage);
        [OperationContract]
        SetUp_Report_Queue_Button_Mapping[] getSetUpReport_QBMDeatils(long pageNumber, long rowsPerPage);
        [OperationContract]
        SetUp_Report_Queue_Background_Actions[] getSetUpReport_QBADetails(long pageNumber, long rowsPerPage);
        [OperationContract]
        SetUp_Report_Workflow_Entity_Mapping[] getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage);
        [OperationContract]
        SetUp_Report_Column_User_Group[] getSetUpReport_CUGDetails(long pageNumber, long rowsPerPage);
        [OperationContract]
        SetUp_Report_Workflow_Button_User_Group_Map[] getSetUpReport_BUGDetails(long pageNumber, long rowsPerPage);
        [OperationContract]
        Setup_rpt_Access_type[] getSetup_ATDetails(int pageno, int rowsperpage);
        [OperationContract]
        Setup_rpt_First_Access_Control[] getSetup_FACDetails(int pgeno, int rowsperpage);
        /// <summary>
        /// Each row-count operation takes no arguments and returns a long, including those named
        /// for reports whose page operations take int arguments.
        /// </summary>
        [OperationContract]
        long getSetUpReport_RowsCountWTM();
        [OperationContract]
        long getSetUpReport_RowsCountQM();
        [OperationContract]
        long getSetUpReport_RowsCountWB();
        [OperationContract]
        long getSetUpReport_RowsCountWUM();
        [OperationContract]
        long getSetUpReport_RowsCountQUG();
        [OperationContract]
        long getSetUpReport_RowsCountQBA();
        [OperationContract]
        long getSetUpReport_RowsCountWBM();
        [OperationContract]
        long getSetUpReport_RowsCountQBM();
        [OperationContract]
        long getSetUpReport_RowsCountWEM();
        [OperationContract]
        long getSetUpReport_RowsCountCUG();
        [OperationContract]
        long getSetUpReport_RowsCountBUG();
        [OperationContract]
        long getSetUpReport_RowsCountFAC();
        [OperationContract]
        long getSetUpReport_RowsCountAT();
        [OperationContract]
        WorkflowEntityMappingLog[] get_WEM_Log_Details(String selectedID);
        [OperationContract]
        WorkflowEntityMappingLog[] get_WEM_Log_Details_ID();
        [OperationContract]
        String get_Log_tables(String tableName, String tableIdHeader, String selectedId);
        [OperationContract]
        String get_uniqueID_Log_Tables(String tableName, String idHeaderColumn);
        /// <summary>
        /// Returns a long rather than a bool; the ids are Int32 and the login is a string.
        /// </summary>
        [OperationContract]
        long get_WorkflowQueueStatistics_WFPermissions(String loginID, Int32 workflowID);
        [OperationContract]
        long get_WorkflowQueueStatistics_Queue_Permissions(String loginID, Int32 queueID, Int32 workflowID);
        [OperationContract]
        WorkflowQueueStatistics[] GetSearchedRef(String refNo);
        /// <summary>
        /// Workflow_Sequence_Master is the MultiEdit type here, and the workflow id is a long.
        /// </summary>
        [OperationContract]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowId);
        [OperationContract]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData_ALL();
        /// <summary>
        /// Returns ContractTypes.Workflow_ID_Name_Combo through the XmlSerializer;
        /// GetAllMappedWorkflows returns the same type in the same way.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Workflow_ID_Name_Combo[] GetWorkflowNames();
        [OperationContract]
        Boolean SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr);
        [OperationContract]
        Boolean DeleteWorkflowSequenceSetting(String WSM_Id);
        /// <summary>
        /// Returns ContractTypes.Usergrp1, a different type from the Usergrp that GetAllUsers
        /// returns through the data-contract serializer.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Usergrp1[] GetAllUsersWSS(String WorkflowCode, String selection_level);
        /// <summary>
        /// wtmid is an Int64, while the other WSS operations take the workflow id as a string.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        WSS_LoadWorkflow[] getWSSWorkflowNames(Int64 wtmid);
        /// <summary>
        /// use_as_filter is a string rather than a bool, and display_Priority and wtm_Id are Int32.
        /// </summary>
        [OperationContract]
        Boolean InsertUpdateWorkflowSequenceSettings(String column_name, Int32 display_Priority, Int32 wtm_Id, String selection_Key, String selection_Level, String use_as_filter);
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        BlotterMetaDataWSS[] getWorkflowBlotterMetaData_WSS(String workflowId, string Selection_level);
        [OperationContract]
        string GetUserId(string LoginID);
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        BlotterMetaData[] getWorkflowBlotterMetaData(String workflowId, string selectionlevel, string selectionkey);
        /// <summary>
        /// SettingsServiceRuleType aliases the same MultiEdit WorkflowBlotterMetaData type the
        /// other metadata operations use, so records from getWorkflowSetupDetails fit here
        /// directly.
        /// </summary>
        [OperationContract]
        void updateMetadataRecords_MultiEdit(SettingsServiceRuleType[] records, string userId, string workflowId);
        /// <summary>
        /// SettingsServiceSequenceType aliases Workflow_Sequence_Master_MultiEdit, a different type
        /// from the Workflow_Sequence_Master used by the other sequence operations. The parameter
        /// has the same name as that type.
        /// </summary>
        [OperationContract]
        long InsertUpdateWorkflowSequenceSettings_MultiEdit(SettingsServiceSequenceType[] Workflow_Sequence_Master_MultiEdit);
        /// <summary>
        /// The workflow id is a long here, while the button save, delete and verify operations
        /// below take it as the string WFId.
        /// </summary>
        [OperationContract]
        SetupWorkflowService.ButtonMasterDetail_Checker[] FillButtonMstDetails_Checker(long WorkflowId, string Mode);
        /// <summary>
        /// Takes the full button array, whereas DeleteButtons identifies what to delete by a single
        /// DelID string.
        /// </summary>
        [OperationContract]
        bool DeleteButtons_Checker(SetupWorkflowService.ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        bool SaveButtonDetailsWFB_Checker(SetupWorkflowService.ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        bool VerifyButtonDetails(SetupWorkflowService.ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login);
        /// <summary>
        /// The checker id is an int here but a string in RejectButtonDetails, the same split as in
        /// the WEM operations.
        /// </summary>
        [OperationContract]
        bool VerifyButtonDetails_Checker(int CheckerID, bool DeleteFlag, string WFId, string Login);
        [OperationContract]
        bool RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login);
        [OperationContract]
        SetupWorkflowService.RequestedBy[] GetRequestedBy(string checkerid);
        /// <summary>
        /// wfType aliases WFTypeMaster_Checker, so this returns the checker type, not the plain
        /// WFTypeMaster.
        /// </summary>
        [OperationContract]
        wfType[] FetchWorkFlowTypeDetails_Checker(string WTMSearch, string mode);
        /// <summary>
        /// wfTypeNA aliases SetupWorkflowService.WFTypeMaster, the same type that SaveWFTypeData
        /// and UpdateWFTypeData take.
        /// </summary>
        [OperationContract]
        bool SaveWFTypeData_Checker(wfTypeNA[] wftypemaster, string Login);
        [OperationContract]
        bool CheckNameDuplicate_Checker(string strName);
        [OperationContract]
        bool UpdateWFTypeData_Checker(wfTypeNA[] wftypemaster, string Login);
        /// <summary>
        /// Both VerifyWFTypeData and RejectWFTypeData take the checker id as an int, unlike the
        /// button and WEM pairs, where the reject operation takes a string.
        /// </summary>
        [OperationContract]
        bool VerifyWFTypeData(int CheckerId, string Login);
        [OperationContract]
        bool RejectWFTypeData(int CheckerId, string Login);
        [OperationContract]
        bool DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType);
        [OperationContract]
        WFLTempMap[] GetTemplateWorkflowDetails_Checker(string Mode);
        /// <summary>
        /// Takes ten strings, including the ids; ActionFlag and objectType are free text.
        /// </summary>
        [OperationContract]
        bool SaveTemplateWorkFlowMapping_Checker(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag);
        /// <summary>
        /// CheckerID is a string here, and the workflow name is sent together with its id.
        /// </summary>
        [OperationContract]
        bool VerifyTemplateWorkFlowMapping(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID, string workflowName);
        [OperationContract]
        bool RejectTemplateWorkFlowMapping(string CheckerID, string Login);
        [OperationContract]
        bool DuplicateMapChecker(string TemplateId, string WorkflowTypeID, string objectType, string Action);
        [OperationContract]
        WFLTempMap[] GetTemplateWorkflowDetails();
        [OperationContract]
        bool FillAccessTypes_Checker(SetupWorkflowService.AccessType[] I_FillStruQueue, string Login);
        [OperationContract]
        SetupWorkflowService.FirstAccessDetail_Checker[] FirstAccessControl_Checker(string Mode);
        [OperationContract]
        bool FillAccessDetails_Checker(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, string Login);
        [OperationContract]
        bool DeleteFirstAccessControl_Checker(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, string Login);
        [OperationContract]
        bool VerifyAccessTypeSetup(SetupWorkflowService.AccessType[] I_FillStruQueue, string Login);
        [OperationContract]
        bool VerifyAccessTypeSetup_Checker(int CheckerId, string userId);
        [OperationContract]
        bool RejectAccessTypeSetup(string CheckerID, string Login);
        [OperationContract]
        RequestedBy[] GetAccessTypeSetupRequestedBy(string checkerid);
        /// <summary>
        /// Boolean, String and Int32 are the same types as bool, string and int, so the wire shape
        /// matches the lower-case signatures.
        /// </summary>
        [OperationContract]
        Boolean VerifySecondAccessControl(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, Boolean DeleteFlag, String Login);
        [OperationContract]
        Boolean VerifySecondAccessControl_Checker(Int32 CheckerID, Boolean DeleteFlag, String Login);
        [OperationContract]
        Boolean RejectSecondAccessControl(String CheckerID, Boolean DeleteFlag, String FAC_ID, String Login);
        [OperationContract]
        RequestedBy[] GetSecondAccessControlRequestedBy(string checkerid);
        [OperationContract]
        QueueDetails_Checker[] FillExistingQueue_Checker(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode);
        [OperationContract]
        Boolean SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, String Login);
        /// <summary>
        /// Despite its prefix, strSchemeID is an int; the colour codes are Int64. The input is
        /// SetupWorkflowService.AddQueueInput, not the MultiEdit type.
        /// </summary>
        [OperationContract]
        Boolean InsertQueue_Checker(SetupWorkflowService.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, Int64 QueueColourCode, Int64 QueueForeColourCode, String Login, string mode);
        [OperationContract]
        Boolean VerifyRejectQueueDesignerData(Int32 CheckerId, Int32 intWFTypeId, String actionName, String Login);
        /// <summary>
        /// Returns ContractTypes.WorkflowBlotterMetaData_Checker through the XmlSerializer, while
        /// the checker insert, update and delete operations below take the MultiEdit
        /// WorkflowBlotterMetaData. A caller has to map between the two types.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        WorkflowBlotterMetaData_Checker[] getWorkflowSetupDetails_Checker(string workflowTypeId, string Mode);
        [OperationContract]
        void insertMetaDatSetupRecord_Checker(WorkflowBlotterMetaData[] records, string userId, string worflowId);
        [OperationContract]
        void updateMetaDataRecords_Checker(WorkflowBlotterMetaData[] records, String userId, String workflowId);
        /// <summary>
        /// Takes whole records and returns nothing, while deleteRowFromWorkflowSetup takes one id
        /// string and returns an int.
        /// </summary>
        [OperationContract]
        void deleteRowFromWorkflowSetup_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId);
        [OperationContract]
        Boolean VerifyMetaDataRecord_Checker(Int32 CheckerId, Boolean deleteFlag, String userId, String workflowId);
        [OperationContract]
        Boolean RejectMetaDataRecord(String CheckerID, Boolean deleteFlag, String WBM_Id, String Login);
        [OperationContract]
        QueueBackgroundActions_Checker[] getQBAdetails_Checker(String workflowtypeid, String mode);
        [OperationContract]
        Boolean iudQBAdetails_Checker(List<QueueBackgroundActions> qbaDetailslist, String dbMode, String user);
        [OperationContract]
        Boolean VerifyRejectQBAData(Int32 CheckerId, String actionName, String user);
        [OperationContract]
        WorkflowEntityMapping_Checker[] getWEMDetails_Checker(String Mode);
        [OperationContract]
        bool SaveWFTypeData(SetupWorkflowService.WFTypeMaster[] wftypemaster, string Login);
        [OperationContract]
        bool CheckCodeDuplicate(string strCode);
        /// <summary>
        /// ActiveYN is a string, so the active flag travels as text rather than as a bool.
        /// </summary>
        [OperationContract]
        bool ActivateWFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login);
        [OperationContract]
        bool UpdateWorkflowUsergroupMap(string WorkflowID, SetupWorkflowService.Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login);
        /// <summary>
        /// mappedWorkflowIDs is a single string, not an array.
        /// </summary>
        [OperationContract]
        bool UpdatePartnerWorkflows(string WorkflowID, string mappedWorkflowIDs);
        [OperationContract]
        bool UpdateWFTypeData(SetupWorkflowService.WFTypeMaster[] wftypemaster, string Login);
        [OperationContract]
        string GetWFTypeSPData(string workflowCode, string Login);
        [OperationContract]
        SetupWorkflowService.TemplateDetail[] FetchTemplates(string TemplateName);
        [OperationContract]
        SetupWorkflowService.WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(string SuperType, string Config);
        [OperationContract]
        SetupWorkflowService.WFLTempMap[] MappedTemplateWorkFlowTypes(string TemplateId,string objectType);
        /// <summary>
        /// The method has the same name as the CommonData type it returns. In the return position
        /// C# resolves the name to the type, and the operation on the wire is named CommonData.
        /// </summary>
        [OperationContract]
        SetupWorkflowService.CommonData[] CommonData(string DataType);
        /// <summary>
        /// Takes an array of workflow type ids in one call, while
        /// SaveTemplateWorkFlowMapping_Checker takes a single id string.
        /// </summary>
        [OperationContract]
        bool SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType);
        [OperationContract]
        SetupWorkflowService.AccessDetail[] AccessTypes();
        [OperationContract]
        SetupWorkflowService.AccessDetail_Checker[] AccessTypes_Checker(string Mode);
        [OperationContract]
        bool FillAccessTypes(SetupWorkflowService.AccessType[] I_FillStruQueue, string Login);
        [OperationContract]
        SetupWorkflowService.FirstAccessDetail[] FirstAccessControl();
        [OperationContract]
        bool DeleteAccessType(string id);
        [OperationContract]
        SetupWorkflowService.WFTypeMaster[] GetWorkflowType();
        [OperationContract]
        bool FillAccessDetails(SetupWorkflowService.FirstAccessControl[] I_FillStruAddQueue, string Login);
        [OperationContract]
        SetupWorkflowService.SecondAccessDetail[] SecondAccessControl();
        /// <summary>
        /// Takes a login, while DeleteAccessType and DeleteSecondAccessControl take only the id.
        /// </summary>
        [OperationContract]
        bool DeleteFirstAccessControl(string id, string Login);
        [OperationContract]
        bool FillSecondAccessDetail(SetupWorkflowService.SecondAccessControl[] I_FillStruAddQueue);
        [OperationContract]
        SetupWorkflowService.FourthAccessDetail[] FourthAccessControl();
        [OperationContract]
        bool DeleteSecondAccessControl(string id);
        [OperationContract]
        bool UpdateMapping(string ID, string U_Id, string U_Id_Mapped);
        /// <summary>
        /// Dates are passed as strings, so their format is not fixed by this contract.
        /// </summary>
        [OperationContract]
        WorkflowQueueStatistics[] get_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText);
        [OperationContract]
        RCADetails[] FetchRightActionData(string ModuleType);
        /// <summary>
        /// As with DeleteUnchecked_ColumnUserGrp, the empty-string default applies only to C# calls
        /// through this interface and is not part of the published contract.
        /// </summary>
        [OperationContract]
        bool InsertRightActionData(string strlable, string strid, string LoginName, string ModuleType = "");
        [OperationContract]
        bool CheckDatainRCA(string strid);
        /// <summary>
        /// Shares its name with the ModuleType type it returns; C# resolves the return type to the
        /// type, not to the method.
        /// </summary>
        [OperationContract]
        ModuleType[] ModuleType();
        [OperationContract]
        bool DeleteRightActionData(string I_Id);
        [OperationContract]
        WFTypeMaster[] FillWFType(string WFType);
        [OperationContract]
        QueueMDetail[] FillQueue(string WFType_Id);
        [OperationContract]
        ButtonMasterDetail[] FillButtonMstDetails(long WorkflowId);
        [OperationContract]
        UserGroup[] GetUserGroup(string UserName);
        [OperationContract]
        bool DeleteButtons(string DelID, string Login);
        [OperationContract]
        CommonData[] FillExecutionObjType();
        [OperationContract]
        bool DeleteAllButtonsAndQueueMapping(long WorkflowId, string Login);
        [OperationContract]
        bool CheckMappingForButtons(string ButtonID, string Login);
        [OperationContract]
        bool InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag);
        [OperationContract]
        bool CheckButtonUserGroup();
        [OperationContract]
        bool UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login);
        [OperationContract]
        bool SaveButtonDetailsWFB(ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        BUGMap[] AllUsersBUG(string BtnID);
        [OperationContract]
        TabDetail[] TabDetails();
        [OperationContract]
        TabDetail[] TabButtonDetails(long BtnId, string TabId);
        [OperationContract]
        WFTypeMaster[] FetchWorkFlowTypeDetails(string WTMSearch);
        [OperationContract]
        CommonData[] WorkflowSuperType();
        [OperationContract]
        Usergrp[] GetAllUsers(string WorkflowCode);
        /// <summary>
        /// Date-times and the AllQueuesYN and AllLoginsYN flags are all strings, and results and
        /// faults are written by the XmlSerializer.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Setup_rpt_Workflow_Actions_Time_Stamp[] Get_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN);
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Queue_ID_Name_Combo[] Get_Queue_ID_Name_Combo();
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        DC_Logins[] Get_LoginIds();
        /// <summary>
        /// Takes one ContractTypes input object rather than separate parameters, so the request
        /// body is also written by the XmlSerializer.
        /// </summary>
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        QueueDensityDC[] GetQueueDensity(QueueDensityInputDC qd);
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        AllProducts[] GetAllTemplates();
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        UserAccessLogDC[] Get_User_Access_Log();
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Boolean Update_User_Access_Log(UserAccessLogDC wfam);
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        Workflow_ID_Name_Combo[] GetAllMappedWorkflows();
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract]
        WFTransactionLog[] Get_WF_Transaction_Log(int workflowId);
        /// <summary>
        /// The data-contract serializer writes each Dictionary as a list of key and value entries,
        /// so the outer int keys and inner string pairs arrive as nested lists.
        /// </summary>
        [OperationContract]
        Dictionary<int, Dictionary<string, string>> WorkflowExportScripts(string workflowCode);
        [OperationContract]
        Boolean DeleteButtonUsersMap(string CreatedBy, string ButtonID);
        [OperationContract]
        Boolean deleteWfUserGroupMap(string WorkflowID, string Login);
        /// <summary>
        /// Returns a long rather than a bool, and names SetupWorkflowService.QueueBackgroundActions
        /// explicitly.
        /// </summary>
        [OperationContract]
        long iudQBAdetails_multiEdit(List<SetupWorkflowService.QueueBackgroundActions> qbaDetails, string user);
        [OperationContract]
        long iudQBAdetails_multiDelete(List<SetupWorkflowService.QueueBackgroundActions> qbaDetails, string user);
        /// <summary>
        /// SetupWorkflowService_MultiEdit.AddQueueInput is a separate type from the
        /// SetupWorkflowService.AddQueueInput that InsertQueue_Checker takes.
        /// </summary>
        [OperationContract]
        Boolean DeleteQueue_MultiEdit(SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, string Login);
        /// <summary>
        /// Returns an int, while InsertQueue with otherwise matching parameters returns a bool.
        /// </summary>
        [OperationContract]
        int InsertQueue_MultiEdit(SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        [OperationContract]
        int SaveButtonDetailsWFB_MultiEdit(SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        long iudWEMdetails_multiEdit(List<SetupWorkflowService.WorkflowEntityMapping> wemDetailslist, string user);
        [OperationContract]
        long iudWEMdetails_multiDelete(List<SetupWorkflowService.WorkflowEntityMapping> wemDetailslist, string user);
        /// <summary>
        /// The explicit MultiEdit Workflow_Sequence_Master is the same type that the
        /// Workflow_Sequence_Master alias names.
        /// </summary>
        [OperationContract]
        long SetWorkflowSequenceSetting_multiEdit(SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr);
        [OperationContract]
        long SaveWFTypeData_MultiEdit(SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        [OperationContract]
        long UpdateWFTypeData_MultiEdit(SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login);
        [OperationContract]
        bool CheckForDuplicateUserGrpMap(string U_Id, string U_Id_Mapped);
        [OperationContract]
        bool InsertMapping(string U_Id, string U_Id_Mapped);
        [OperationContract]
        bool DeleteMapping(string id);
        [OperationContract]
        bool InsertRightClickLabel(InsertRightClick[] QueueInput);
        [OperationContract]
        RightClickLabel[] LoadRightClickLabelDetails(string QM_ID, string StrRCLName);
        [OperationContract]
        bool CheckDuplicateQueueAction(string I_QBID, string I_RCAID, bool chkONGrp);
        [OperationContract]
        bool DeleteRightClickLabel(string _QAID);
        [OperationContract]
        ProductDetail[] FillProductName(string I_ProdNm);
        [OperationContract]
        bool DeleteRCA(string _QA_ID);
        [OperationContract]
        Queue_Button_Detail[] ButtonDetails(string QM_ID);
        [OperationContract]
        bool InsertUpdateButtonDetails(Queue_Button_Detail[] input);
        [OperationContract]
        bool CheckDuplicateButton(string I_QBID, string I_QBQMID);
        [OperationContract]
        bool DeleteButtonDetails(string _QBID);
        /// <summary>
        /// flag_sqfq is also passed to SaveButtonDetails, and QM_ID is a string.
        /// </summary>
        [OperationContract]
        ButtonDetail[] ButtonDetailsCaption(string QM_ID, bool flag_sqfq,string StrRCLName);
        [OperationContract]
        bool GET_Count();
        [OperationContract]
        bool SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login);
        [OperationContract]
        bool DeleteQueue(AddQueueInput[] I_FillStruAddQueue,string Login);
        [OperationContract]
        QueueDetails[] FillExistingQueue(string intProdCode, string intProdName, string intWFTypeID,string I_QueueNm);
        /// <summary>
        /// EntityID is a long, while FillGLAccountNo pairs it with an int product code.
        /// </summary>
        [OperationContract]
        SchemeDetail[] FillProductCode(long EntityID,string I_SchemeNM);
        [OperationContract]
        string FillProductIDSchemeID(string strProdName, string strSchemeName);
        [OperationContract]
        string FillSuccessQueueName(string strSuccessQueue);
        [OperationContract]
        string FillFailQueueName(string strfailQueue);
        [OperationContract]
        GL_Account_MasterDetail[] FillGLAccountNo(int intProdCode, long EntityID);
        [OperationContract]
        bool InsertQueue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID,string Login);
        /// <summary>
        /// All six inputs, including the queue ids, are strings.
        /// </summary>
        [OperationContract]
        QueueDetails[] FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName);
    }
}
