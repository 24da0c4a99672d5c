/*
 * Declares a WCF service contract: each method marked as an operation is one request the setup
 * service answers, and the interface itself keeps no state and requires no call order. Operations
 * are grouped by region and take plain strings, numbers or data-contract arrays, usually returning
 * an array of data contracts, a bool, a count or a string. Many features come in a plain form and
 * a _Checker form. Every Reject operation, and every _Checker Verify, picks its pending entry by a
 * checker id. Paged report reads take a page number and a page size, and parameterless row-count
 * operations sit beside them.
 */
using System.Collections.Generic;
using System.ServiceModel;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.DataContracts.WorkflowBlotterMetadata;

using static System.Net.Mime.MediaTypeNames;

namespace PelroRio.Services.SetupWorkflow
{	
	[ServiceContract]
	public partial interface ISetupWorkflow
	{
        #region RightClickAction
        /// <summary>
        /// The parameter named ModuleType is a plain string. It only shares its spelling with the
        /// ModuleType type and the ModuleType() operation below, so inside this signature it means
        /// the argument.
        /// </summary>
        [OperationContract]
        RCADetails[] FetchRightActionData(string ModuleType);
        /// <summary>
        /// The empty-string default is filled in by the C# compiler at each call site. Only callers
        /// compiled against this interface type get it. Clients generated from service metadata see
        /// no default and must pass a value.
        /// </summary>
        [OperationContract]
        bool InsertRightActionData(string strlable, string strid, string LoginName, string ModuleType = "");
        [OperationContract]
        bool CheckDatainRCA(string strid);
        /// <summary>
        /// The operation has the same name as its element type. In type positions C# resolves the
        /// name to the data contract, so the signature reads as a method ModuleType returning
        /// ModuleType[].
        /// </summary>
        [OperationContract]
        ModuleType[] ModuleType();
        [OperationContract]
        bool DeleteRightActionData(string I_Id);

        #endregion

        #region ButtonMaster
        [OperationContract]
        WFTypeMaster[] FillWFType(string WFType);
        [OperationContract]
        QueueMDetail[] FillQueue(string WFType_Id);
        /// <summary>
        /// The workflow id travels as a long here. The save, delete and verify operations below
        /// take the same id as a string WFId, so a caller holding 42L must send "42" to those.
        /// </summary>
        [OperationContract]
        ButtonMasterDetail[] FillButtonMstDetails(long WorkflowId);
        /// <summary>
        /// Unlike FillButtonMstDetails, this read also takes a Mode string that selects what is
        /// returned. The contract fixes no set of values for it, so caller and service must agree
        /// on them.
        /// </summary>
        [OperationContract]
        ButtonMasterDetail_Checker[] FillButtonMstDetails_Checker(long WorkflowId, string Mode);
        [OperationContract]
        UserGroup[] GetUserGroup(string UserName);
        [OperationContract]
        bool DeleteButtons(string DelID, string Login);
        /// <summary>
        /// The parameter list is the same as SaveButtonDetailsWFB_Checker's. A caller can pass the
        /// same button array, workflow id and login to either operation.
        /// </summary>
        [OperationContract]
        bool DeleteButtons_Checker(ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        CommonData[] FillExecutionObjType();
        [OperationContract]
        bool DeleteAllButtonsAndQueueMapping(long WorkflowId, string Login);
        [OperationContract]
        bool CheckMappingForButtons(string ButtonID, string Login);
        [OperationContract]
        bool InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag);
        [OperationContract]
        bool DeleteButtonUsersMap(string CreatedBy, string ButtonID);
        [OperationContract]
        bool CheckButtonUserGroup();
        [OperationContract]
        bool UpdateTabButtonDetails(long BtnID, string ObjectType, string ObjectSubType, string ObjectSubTypeSec, string Login);
        [OperationContract]
        bool SaveButtonDetailsWFB(ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        bool SaveButtonDetailsWFB_Checker(ButtonMaster[] buttonmaster, string WFId, string Login);
        [OperationContract]
        BUGMap[] AllUsersBUG(string BtnID);
        [OperationContract]
        TabDetail[] TabDetails();
        [OperationContract]
        TabDetail[] TabButtonDetails(long BtnId, string TabId);
        /// <summary>
        /// The plain verify carries the button array itself. VerifyButtonDetails_Checker carries
        /// only an int checker id, and RejectButtonDetails takes that id as a string. An entry with
        /// checker id 17 is verified with 17 but rejected with "17".
        /// </summary>
        [OperationContract]
        bool VerifyButtonDetails(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login);
        [OperationContract]
        bool VerifyButtonDetails_Checker(int CheckerID, bool DeleteFlag, string WFId, string Login);
        [OperationContract]
        bool RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login);
        /// <summary>
        /// GetRequestedBy takes the checker id as a string, the same form RejectButtonDetails uses.
        /// </summary>
        [OperationContract]
        RequestedBy[] GetRequestedBy(string checkerid);
        #endregion

        #region WFTypeSetup
        [OperationContract]
        WFTypeMaster[] FetchWorkFlowTypeDetails(string WTMSearch);
        [OperationContract]
        WFTypeMaster_Checker[] FetchWorkFlowTypeDetails_Checker(string WTMSearch, string mode);
        [OperationContract]
        CommonData[] WorkflowSuperType();
        [OperationContract]
        Usergrp[] GetAllUsers(string WorkflowCode);
        /// <summary>
        /// Save and Update, in both plain and _Checker forms, share one shape: an array of
        /// WFTypeMaster plus the login. A single record is sent as a one-element array.
        /// </summary>
        [OperationContract]
        bool SaveWFTypeData(WFTypeMaster[] wftypemaster, string Login);
        [OperationContract]
        bool SaveWFTypeData_Checker(WFTypeMaster[] wftypemaster, string Login);
        [OperationContract]
        bool CheckCodeDuplicate(string strCode);
        [OperationContract]
        bool CheckNameDuplicate_Checker(string strName);
        [OperationContract]
        bool ActivateWFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login);
        [OperationContract]
        bool UpdateWorkflowUsergroupMap(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, string Login);
        [OperationContract]
        bool deleteWfUserGroupMap(string WorkflowID, string Login);
        [OperationContract]
        bool UpdatePartnerWorkflows(string WorkflowID, string mappedWorkflowIDs);
        [OperationContract]
        bool UpdateWFTypeData(WFTypeMaster[] wftypemaster, string Login);
        [OperationContract]
        bool UpdateWFTypeData_Checker(WFTypeMaster[] wftypemaster, string Login);
        /// <summary>
        /// Verify and Reject here both take the checker id as an int. Most other Reject operations
        /// in this contract take it as a string.
        /// </summary>
        [OperationContract]
        bool VerifyWFTypeData(int CheckerId, string Login);
        [OperationContract]
        bool RejectWFTypeData(int CheckerId, string Login);
        [OperationContract]
        string GetWFTypeSPData(string workflowCode, string Login);
        #endregion

        #region WFLAutomationMap
        [OperationContract]
        TemplateDetail[] FetchTemplates(string TemplateName);
        [OperationContract]
        WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(string SuperType, string Config);
        [OperationContract]
        WFLTempMap[] MappedTemplateWorkFlowTypes(string TemplateId, string objectType);
        [OperationContract]
        CommonData[] CommonData(string DataType);
        /// <summary>
        /// The plain save takes an array of workflow type ids, so one call can map several at once.
        /// SaveTemplateWorkFlowMapping_Checker takes a single WorkflowTypeID string per call.
        /// </summary>
        [OperationContract]
        bool SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName);
        [OperationContract]
        bool DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType);
        [OperationContract]
        WFLTempMap[] GetTemplateWorkflowDetails_Checker(string Mode);
        /// <summary>
        /// All ten parameters are strings. Passing TemplateName where TemplateId belongs still
        /// compiles, so named arguments are the way to catch a swap.
        /// </summary>
        [OperationContract]
        bool SaveTemplateWorkFlowMapping_Checker(string WTid, string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag);
        /// <summary>
        /// VerifyTemplateWorkFlowMapping repeats the mapping fields and adds the checker id as a
        /// string. The caller must send the same values that were staged, because the contract does
        /// not tie them together.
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
        AccessDetail[] AccessTypes();
        [OperationContract]
        AccessDetail_Checker[] AccessTypes_Checker(string Mode);
        /// <summary>
        /// The plain and _Checker fill operations take the same AccessType array and login.
        /// Verifying uses VerifyAccessTypeSetup with that array, or VerifyAccessTypeSetup_Checker
        /// with an int id.
        /// </summary>
        [OperationContract]
        bool FillAccessTypes(AccessType[] I_FillStruQueue, string Login);
        [OperationContract]
        bool FillAccessTypes_Checker(AccessType[] I_FillStruQueue, string Login);
        [OperationContract]
        FirstAccessDetail[] FirstAccessControl();
        [OperationContract]
        FirstAccessDetail_Checker[] FirstAccessControl_Checker(string Mode);
        [OperationContract]
        bool DeleteAccessType(string id);
        [OperationContract]
        WFTypeMaster[] GetWorkflowType();
        [OperationContract]
        bool FillAccessDetails(FirstAccessControl[] I_FillStruAddQueue, string Login);
        [OperationContract]
        bool FillAccessDetails_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login);
        [OperationContract]
        SecondAccessDetail[] SecondAccessControl();
        [OperationContract]
        bool DeleteFirstAccessControl(string id, string Login);
        [OperationContract]
        bool DeleteFirstAccessControl_Checker(FirstAccessControl[] I_FillStruAddQueue, string Login);
        [OperationContract]
        bool FillSecondAccessDetail(SecondAccessControl[] I_FillStruAddQueue);
        [OperationContract]
        FourthAccessDetail[] FourthAccessControl();
        [OperationContract]
        bool DeleteSecondAccessControl(string id);
        [OperationContract]
        bool UpdateMapping(string ID, string U_Id, string U_Id_Mapped);
        [OperationContract]
        bool CheckForDuplicateUserGrpMap(string U_Id, string U_Id_Mapped);
        [OperationContract]
        bool InsertMapping(string U_Id, string U_Id_Mapped);
        [OperationContract]
        bool DeleteMapping(string id);
        [OperationContract]
        bool VerifyAccessTypeSetup(AccessType[] I_FillStruQueue, string Login);
        [OperationContract]
        bool VerifyAccessTypeSetup_Checker(int CheckerId, string userId);
        /// <summary>
        /// Reject takes the checker id as a string and the login. VerifyAccessTypeSetup_Checker
        /// takes the same id as an int plus a userId.
        /// </summary>
        [OperationContract]
        bool RejectAccessTypeSetup(string CheckerID, string Login);
        [OperationContract]
        RequestedBy[] GetAccessTypeSetupRequestedBy(string checkerid);
        /// <summary>
        /// DeleteFlag lets one verify call cover both staged saves and staged deletes.
        /// RejectSecondAccessControl carries the same flag and adds the FAC_ID string.
        /// </summary>
        [OperationContract]
        bool VerifySecondAccessControl(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login);
        [OperationContract]
        bool VerifySecondAccessControl_Checker(int CheckerID, bool DeleteFlag, string Login);
        [OperationContract]
        bool RejectSecondAccessControl(string CheckerID, bool DeleteFlag, string FAC_ID, string Login);
        [OperationContract]
        RequestedBy[] GetSecondAccessControlRequestedBy(string checkerid);
        #endregion

        #region RightClickAction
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


        #endregion

        #region ButtonAction
        [OperationContract]
        Queue_Button_Detail[] ButtonDetails(string QM_ID);
        /// <summary>
        /// One array parameter takes both new and existing rows. How each row is inserted or
        /// updated is left to the implementing service.
        /// </summary>
        [OperationContract]
        bool InsertUpdateButtonDetails(Queue_Button_Detail[] input);
        [OperationContract]
        bool CheckDuplicateButton(string I_QBID, string I_QBQMID);
        [OperationContract]
        bool DeleteButtonDetails(string _QBID);
        [OperationContract]
        ButtonDetail[] ButtonDetailsCaption(string QM_ID, bool flag_sqfq, string StrRCLName);
        [OperationContract]
        bool GET_Count();
        [OperationContract]
        bool SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login);
        [OperationContract]
        bool DeleteQueue(AddQueueInput[] I_FillStruAddQueue, string Login);
        #endregion

        #region `QueueMaster
        /// <summary>
        /// Despite their prefixes, intProdCode and intWFTypeID are strings here. FillGLAccountNo
        /// takes an int product code, and InsertQueue takes an int workflow type id.
        /// </summary>
        [OperationContract]
        QueueDetails[] FillExistingQueue(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm);
        [OperationContract]
        SchemeDetail[] FillProductCode(long EntityID, string I_SchemeNM);
        [OperationContract]
        string FillProductIDSchemeID(string strProdName, string strSchemeName);
        [OperationContract]
        string FillSuccessQueueName(string strSuccessQueue);
        [OperationContract]
        string FillFailQueueName(string strfailQueue);
        [OperationContract]
        GL_Account_MasterDetail[] FillGLAccountNo(int intProdCode, long EntityID);
        /// <summary>
        /// The _Checker insert adds two long colour codes and a mode string on top of this
        /// parameter list. Callers that move to it must supply colours here rather than through
        /// UpdateQueueColour.
        /// </summary>
        [OperationContract]
        bool InsertQueue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login);
        [OperationContract]
        QueueDetails[] FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName);
        [OperationContract]
        bool SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        #endregion

        #region QueueUserGroup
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
        [OperationContract]
        bool UpdateEditedQueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login);
        [OperationContract]
        bool CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId);
        /// <summary>
        /// The blank line between the attribute and the split declaration does not detach them: the
        /// attribute still applies to InsertFromExcelQueue, which returns a string rather than a
        /// bool.
        /// </summary>
        [OperationContract]

        string InsertFromExcelQueue
            (ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId);

        /// <summary>
        /// Eleven positional parameters, most of them strings. The product code and name arrive as
        /// strings here, while InsertFromExcelQueue takes a scheme code and a product id instead.
        /// </summary>
        [OperationContract]

        bool UpdateFromExcelQueue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode);
        [OperationContract]
        QueueUserGrp[] UserGroupDetailsForExport(string Int_QueueID);
        [OperationContract]
        QueueActionRC[] RightClicklabelDetailsForExport(string QueueID);
        [OperationContract]
        bool ChkUserGroupExist(string StrUserNM);
        [OperationContract]
        RCADetails[] ChkRCALabelExist(string StrRCALabel);
        [OperationContract]
        string NextStepQID(string StrUserNM, string QName, string I_SchemeNM, string I_ProductNM, string I_WorkFlowTypeNM);
        [OperationContract]
        bool ImportQUserGroup(string I_NewQ_ID, string StrUserGrp, string Login);
        [OperationContract]
        bool ImportButtonsDetails(string Button_Title, string Button_Execute_SP, string I_NewQ_ID, string I_NextStepQID, string I_MODE);
        [OperationContract]
        bool ImportRCLDetails(string RCA_Label, string App_Name, string QA_Display_Sequence, string I_NewQ_ID, int IntRCA_Id, string Login);
        [OperationContract]
        bool ImportAllowedQDetails(string QM_ID, string QCS_Allowed_Queue_ID, string I_NewQ_ID, string Login, string IUFlag);
        [OperationContract]
        bool DeleteExstingData(string I_Q_ID, string Login);
        [OperationContract]
        bool CheckQMStatus(string intProdCode, string intProdName, string intWFTypeID, string strStatus);
        [OperationContract]
        AllowedQueueDetails[] AllowQueueDetails(string I_strQName, int Int_QueueID, string I_StrWFType_Id_);

        [OperationContract]
        AllowedQueueDetails[] AllowedQueueDetailsForExport(string Int_QueueID);
        /// <summary>
        /// Both colour operations take long ids and long codes. An int colour value widens
        /// implicitly, so it can be passed without a cast.
        /// </summary>
        [OperationContract]
        bool UpdateQueueColour(long QueueID, long QueueColourCode);
        [OperationContract]
        bool UpdateQueueForeColour(long QueueID, long QueueForeColourCode);
        #endregion

        #region QueueMaster_Checker
        [OperationContract]
        QueueDetails_Checker[] FillExistingQueue_Checker(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm, string mode);
        [OperationContract]
        bool SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login);
        [OperationContract]
        bool InsertQueue_Checker(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string mode);
        /// <summary>
        /// One operation handles both verify and reject, chosen by the actionName string. The
        /// contract does not list the accepted names.
        /// </summary>
        [OperationContract]
        bool VerifyRejectQueueDesignerData(int CheckerId, int intWFTypeId, string actionName, string Login);
        [OperationContract]
        bool DeleteQueueUserGroup(string queueId);
        #endregion

        #region Cron

        [OperationContract]
        CronSchedulerDetail[] getCronSchedule(string WorkflowID);
        [OperationContract]
        bool InsertCronEntry(CronSchedulerDetail[] CronData, string Mode);
        [OperationContract]
        bool CheckDatainCron(string CronID);
        [OperationContract]
        bool DeleteCronEntry(string CronID);
        [OperationContract]
        ProcessMetaData[] GetCronMetaData(string loginID, string strBatchRunAt);
        /// <summary>
        /// Returning void does not make this operation one-way, because IsOneWay is not set. The
        /// caller still waits for the reply, and a service-side exception reaches it as a fault.
        /// </summary>
        [OperationContract]
        void ProcessData(string CSID, string loginID, string SPName);


        #endregion

        #region WorkflowBlotterMetadata



        [OperationContract]
        WorkflowCombo[] getWorkflows();
        [OperationContract]
        Database[] getDataBases();

        [OperationContract]
        Table[] getTable(string dbName);
        [OperationContract]
        Column[] getColumns(string dbName, string tableName);
        [OperationContract]
        WorkflowBlotterMetaData[] getWorkflowSetupDetails(string workflowTypeId);
        [OperationContract]
        WorkflowBlotterMetaData_Checker[] getWorkflowSetupDetails_Checker(string workflowTypeId, string Mode);
        /// <summary>
        /// This is the only delete here that returns an int. Its _Checker counterpart returns
        /// nothing and takes the records array, not a single id string.
        /// </summary>
        [OperationContract]
        int deleteRowFromWorkflowSetup(string workfolwSetup_Wbm_Id, string Logins);
        /// <summary>
        /// These void operations are request-reply as well. A client learns of a failure only
        /// through a fault, not through a return value.
        /// </summary>
        [OperationContract]
        void insertMetaDatSetupRecord(WorkflowBlotterMetaData[] records, string userId, string worflowId);
        [OperationContract]
        void insertMetaDatSetupRecord_Checker(WorkflowBlotterMetaData[] records, string userId, string worflowId);
        [OperationContract]
        void updateMetaDataRecords_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId);
        [OperationContract]
        void deleteRowFromWorkflowSetup_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId);
        [OperationContract]
        bool VerifyMetaDataRecord_Checker(int CheckerId, bool deleteFlag, string userId, string workflowId);
        [OperationContract]
        bool RejectMetaDataRecord(string CheckerID, bool deleteFlag, string WBM_Id, string Login);
        [OperationContract]
        void updateMetaDataRecords(WorkflowBlotterMetaData[] records, string userId);
        [OperationContract]
        string getViewForWorkflow(string wtm_id);
        /// <summary>
        /// The record count comes back as an int. The report row counts below come back as long.
        /// </summary>
        [OperationContract]
        int get_Workflow_maxRecordCount(string workflowId);
        [OperationContract]
        ColumnUserGrp[] ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export);

        [OperationContract]
        bool Check_DuplicateColumnUser(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn);
        /// <summary>
        /// Both trailing defaults are empty strings and work only for callers compiled against this
        /// interface. A metadata-generated client must send all three values.
        /// </summary>
        [OperationContract]
        bool DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID = "", string I_forAllowedQueue = "");

        [OperationContract]
        bool Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login);
        [OperationContract]
        bool DeleteColumnUserGroup(string columnId);
        #endregion

        #region QueueBackgroundActions

        [OperationContract]
        QueueBackgroundActions[] getQBAdetails(string workflowtypeid);

        /// <summary>
        /// A List parameter goes over the wire as a plain sequence. A proxy generated from metadata
        /// may present it as an array unless collection mapping is configured, so client code may
        /// hold an array.
        /// </summary>
        [OperationContract]
        bool iudQBAdetails(List<QueueBackgroundActions> qbaDetailslist, string dbMode, string user);

        [OperationContract]
        QueueBackgroundActions_Checker[] getQBAdetails_Checker(string workflowtypeid, string mode);

        [OperationContract]
        bool iudQBAdetails_Checker(List<QueueBackgroundActions> qbaDetailslist, string dbMode, string user);

        /// <summary>
        /// The checker id is an int and the action is chosen by name, the same pattern as the queue
        /// designer and sequence-master verify-or-reject operations.
        /// </summary>
        [OperationContract]
        bool VerifyRejectQBAData(int CheckerId, string actionName, string user);
        #endregion

        #region workflowEntityMapping

        [OperationContract]
        WorkflowEntityMapping[] getWEMDetails();
        [OperationContract]
        WorkflowEntityMapping_Checker[] getWEMDetails_Checker(string Mode);

        [OperationContract]
        bool iudWEMdetails(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user);

        [OperationContract]
        bool iudWEMdetails_Checker(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user);
        /// <summary>
        /// The plain verify takes the entity list with DeleteFlag. The _Checker verify takes an int
        /// id, while RejectWEMDetails takes a string id plus WEM_Id.
        /// </summary>
        [OperationContract]
        bool VerifyWEMDetails(List<WorkflowEntityMapping> wemDetailslist,bool DeleteFlag, string user);
        [OperationContract]
        bool VerifyWEMDetails_Checker(int CheckerId,bool DeleteFlag, string user);
        [OperationContract]
        bool RejectWEMDetails(string CheckerID,bool deleteFlag, string WEM_Id, string Login);
        [OperationContract]
        WEM_EntityNames[] get_WEM_EntityNames();
        [OperationContract]
        WorkflowEntityMasterMapping[] getEMdetails();
        #endregion

        #region SetupReport
        /// <summary>
        /// Paging parameters are int for some reports and long for others. The row counts below are
        /// long, so they must be narrowed before use with the int-paged operations. For example, 95
        /// rows at 20 per page gives five pages of 20, 20, 20, 20 and 15.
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
        #endregion


        #region total count in setup report
        /// <summary>
        /// Each count takes no arguments and returns a long total. Dividing it by the rows-per-page
        /// value sent to the matching report read, and rounding up, gives the page count.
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
        #endregion
        
        #region Log

        [OperationContract]
        WorkflowEntityMappingLog[] get_WEM_Log_Details(string selectedID);
        [OperationContract]
        WorkflowEntityMappingLog[] get_WEM_Log_Details_ID();
        /// <summary>
        /// The table name and the id column are passed as plain strings, and the result comes back
        /// as one string rather than typed rows.
        /// </summary>
        [OperationContract]
        string get_Log_tables(string tableName, string tableIdHeader, string selectedId);
        [OperationContract]
        string get_uniqueID_Log_Tables(string tableName, string idHeaderColumn);

        #endregion

        #region workflowQueueStatistics

        /// <summary>
        /// Dates and filters travel as strings. The contract fixes no date format, so caller and
        /// service must use the same one.
        /// </summary>
        [OperationContract]
        WorkflowQueueStatistics[] get_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText);
        /// <summary>
        /// Permission results come back as long values, and the workflow and queue ids go in as
        /// int.
        /// </summary>
        [OperationContract]
        long get_WorkflowQueueStatistics_WFPermissions(string loginID, int workflowID);
        [OperationContract]
        long get_WorkflowQueueStatistics_Queue_Permissions(string loginID, int queueID, int workflowID);
        [OperationContract]
        WorkflowQueueStatistics[] GetSearchedRef(string refNo);
        #endregion

        #region WFTypeCalendar

        [OperationContract]
        CommonData[] getFromDateOffset();

        #endregion

        #region WorkflowSequenceMaster
        [OperationContract]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowId);
        [OperationContract]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData_ALL();
        [OperationContract]
        Workflow_Sequence_Master_Checker[] getWorkflowSequenceMasterData_Checker(long workflowId, string mode);

        [OperationContract]
        bool SetWorkflowSequenceSetting_Checker(Workflow_Sequence_Master[] arr, string mode, string user);

        [OperationContract]
        bool VerifyRejectWSMData(int CheckerId, string actionName, string user);

        [OperationContract]
        Workflow_ID_Name_Combo[] GetWorkflowNames();

        [OperationContract]
        bool SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr);
        [OperationContract]
        bool DeleteWorkflowSequenceSetting(string WSM_Id);
        [OperationContract]
        Usergrp1[] GetAllUsersWSS(string WorkflowCode, string selection_level);
        [OperationContract]
        WSS_LoadWorkflow[] getWSSWorkflowNames(long wtmid);
        /// <summary>
        /// The workflow id is an int here. getWSSWorkflowNames takes the same kind of id as a long
        /// wtmid, so a long id must be narrowed before it is passed here.
        /// </summary>
        [OperationContract]
        bool InsertUpdateWorkflowSequenceSettings(string column_name, int display_Priority, int wtm_Id, string selection_Key, string selection_Level, string use_as_filter);
        [OperationContract]
        BlotterMetaDataWSS[] getWorkflowBlotterMetaData_WSS(string workflowId, string Selection_level);
        [OperationContract]
        string GetUserId(string LoginID);
        [OperationContract]
        BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string selectionlevel, string selectionkey);
        #endregion

        #region d_setup_rpt_Workflow_Actions_Time_Stamp
        [OperationContract]
        Setup_rpt_Workflow_Actions_Time_Stamp[] Get_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN);
        #endregion

        #region  WorkflowActions
        [OperationContract]
        Queue_ID_Name_Combo[] Get_Queue_ID_Name_Combo();
        [OperationContract]
        DC_Logins[] Get_LoginIds();
        #endregion

        #region  d_QueueDensity
        [OperationContract]
        QueueDensityDC[] GetQueueDensity(QueueDensityInputDC qd);

        #endregion

        #region d_All_Templates
        [OperationContract]
        AllProducts[] GetAllTemplates();
        #endregion
               
        #region WorkflowActionsMonitoring
        [OperationContract]
        UserAccessLogDC[] Get_User_Access_Log();

        [OperationContract]
        bool Update_User_Access_Log(UserAccessLogDC wfam);
        #endregion

        #region WF_Transaction_Log

        [OperationContract]
        Workflow_ID_Name_Combo[] GetAllMappedWorkflows();

        [OperationContract]
        WFTransactionLog[] Get_WF_Transaction_Log(int workflowId);

        #endregion

        #region WorkflowObjectMapping

        /// <summary>
        /// The nested dictionary is keyed by int and holds string pairs. DataContractSerializer
        /// sends each level as a list of key-value entries, and key order is not guaranteed after
        /// the round trip.
        /// </summary>
        [OperationContract]
        Dictionary<int, Dictionary<string, string>> WorkflowExportScripts(string workflowCode);

        #endregion WorkflowObjectMapping
        #region WorkflowObjectMapping
        /// <summary>
        /// Repeating the region name only groups lines. Operation names must be unique in a WCF
        /// contract, so any overload added here needs its own OperationContract Name or the service
        /// host fails to open.
        /// </summary>
        [OperationContract]
        WorkflowObjectMapping GetWorkflowObjectMapping(string mappingCode, string workflowCode, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter, string isStandAlonePage);

        /// <summary>
        /// Whether the call maps or unmaps is chosen by the operation string. The affected cell is
        /// given by the row and column identifier strings.
        /// </summary>
        [OperationContract]
        bool MapUnmap(string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier);

        #endregion WorkflowObjectMapping

        #region MAPLEContractGetData
        [OperationContract]
        MAPLEContractGetData[] GetMapleIconData(string Wtm_code);
        #endregion

        #region DocumentSubTypeSetup
        [OperationContract]
        WBPelriVoData[] GetWBPelriVoData(int wbId);

        /// <summary>
        /// The id is an int, like the one GetWBPelriVoData takes. The three paths and expressions
        /// are sent as strings without any check by this contract.
        /// </summary>
        [OperationContract]
        bool SetWBPelriVoData(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression);

        #endregion DocumentSubTypeSetup

    }

}
