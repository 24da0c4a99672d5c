namespace PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WorkflowBlotterClient : System.ServiceModel.ClientBase<IWorkflowBlotter>, IWorkflowBlotter {
        
        public WorkflowBlotterClient() {
        }
        
        public WorkflowBlotterClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WorkflowBlotterClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WorkflowBlotterClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WorkflowBlotterClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool checkNewReqestPopupViewExits() {
            return base.Channel.checkNewReqestPopupViewExits();
        }
        
        public System.Threading.Tasks.Task<bool> checkNewReqestPopupViewExitsAsync() {
            return base.Channel.checkNewReqestPopupViewExitsAsync();
        }
        
        public bool checkIfRightClickAllowed(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId) {
            return base.Channel.checkIfRightClickAllowed(tokenind, workflowTypeId, right_Click_Label, buttonId, userId);
        }
        
        public System.Threading.Tasks.Task<bool> checkIfRightClickAllowedAsync(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId) {
            return base.Channel.checkIfRightClickAllowedAsync(tokenind, workflowTypeId, right_Click_Label, buttonId, userId);
        }
        
        public string getLeftClickOperationFunctionNameIfExists(string workflowId, string userId) {
            return base.Channel.getLeftClickOperationFunctionNameIfExists(workflowId, userId);
        }
        
        public System.Threading.Tasks.Task<string> getLeftClickOperationFunctionNameIfExistsAsync(string workflowId, string userId) {
            return base.Channel.getLeftClickOperationFunctionNameIfExistsAsync(workflowId, userId);
        }
        
        public string ispopupPropForButtonEnabled(string buttonId) {
            return base.Channel.ispopupPropForButtonEnabled(buttonId);
        }
        
        public System.Threading.Tasks.Task<string> ispopupPropForButtonEnabledAsync(string buttonId) {
            return base.Channel.ispopupPropForButtonEnabledAsync(buttonId);
        }
        
        public bool showButtonForThisWorkflowType(string workflowid) {
            return base.Channel.showButtonForThisWorkflowType(workflowid);
        }
        
        public System.Threading.Tasks.Task<bool> showButtonForThisWorkflowTypeAsync(string workflowid) {
            return base.Channel.showButtonForThisWorkflowTypeAsync(workflowid);
        }
        
        public System.DateTime checkLastModified(string tokenid) {
            return base.Channel.checkLastModified(tokenid);
        }
        
        public System.Threading.Tasks.Task<System.DateTime> checkLastModifiedAsync(string tokenid) {
            return base.Channel.checkLastModifiedAsync(tokenid);
        }
        
        public System.DateTime serverTimeStamp() {
            return base.Channel.serverTimeStamp();
        }
        
        public System.Threading.Tasks.Task<System.DateTime> serverTimeStampAsync() {
            return base.Channel.serverTimeStampAsync();
        }
        
        public bool isDateFilterApplicableForWorkflow(string workflowTypeId) {
            return base.Channel.isDateFilterApplicableForWorkflow(workflowTypeId);
        }
        
        public System.Threading.Tasks.Task<bool> isDateFilterApplicableForWorkflowAsync(string workflowTypeId) {
            return base.Channel.isDateFilterApplicableForWorkflowAsync(workflowTypeId);
        }
        
        public QueueDetails[] getQueues(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate) {
            return base.Channel.getQueues(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
        }
        
        public System.Threading.Tasks.Task<QueueDetails[]> getQueuesAsync(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate) {
            return base.Channel.getQueuesAsync(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
        }
        
        public QueueDetails[] getQueuesArchivedData(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter) {
            return base.Channel.getQueuesArchivedData(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter);
        }
        
        public System.Threading.Tasks.Task<QueueDetails[]> getQueuesArchivedDataAsync(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter) {
            return base.Channel.getQueuesArchivedDataAsync(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter);
        }
        
        public string getDataFromUSP(Filter[] filter, string login, long rowsPerPage, long pageNo) {
            return base.Channel.getDataFromUSP(filter, login, rowsPerPage, pageNo);
        }
        
        public System.Threading.Tasks.Task<string> getDataFromUSPAsync(Filter[] filter, string login, long rowsPerPage, long pageNo) {
            return base.Channel.getDataFromUSPAsync(filter, login, rowsPerPage, pageNo);
        }
        
        public string getDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate) {
            return base.Channel.getDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
        }
        
        public System.Threading.Tasks.Task<string> getDataFromUSPCustomFilterAsync(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate) {
            return base.Channel.getDataFromUSPCustomFilterAsync(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
        }
        
        public string getArchivedDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter) {
            return base.Channel.getArchivedDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter);
        }
        
        public System.Threading.Tasks.Task<string> getArchivedDataFromUSPCustomFilterAsync(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter) {
            return base.Channel.getArchivedDataFromUSPCustomFilterAsync(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter);
        }
        
        public ButtonDetails[] getButtonDetail(string queueId, string workflowTypeId, string mode, string userId, string callingMode) {
            return base.Channel.getButtonDetail(queueId, workflowTypeId, mode, userId, callingMode);
        }
        
        public System.Threading.Tasks.Task<ButtonDetails[]> getButtonDetailAsync(string queueId, string workflowTypeId, string mode, string userId, string callingMode) {
            return base.Channel.getButtonDetailAsync(queueId, workflowTypeId, mode, userId, callingMode);
        }
        
        public MenuDetails[] getMenuDetails(string tokneid, string userid, string callingMode) {
            return base.Channel.getMenuDetails(tokneid, userid, callingMode);
        }
        
        public System.Threading.Tasks.Task<MenuDetails[]> getMenuDetailsAsync(string tokneid, string userid, string callingMode) {
            return base.Channel.getMenuDetailsAsync(tokneid, userid, callingMode);
        }
        
        public ExeParam[] getModeButtonDetails(string functionName, string tokenid, string entityid, long buttonid, string UserID) {
            return base.Channel.getModeButtonDetails(functionName, tokenid, entityid, buttonid, UserID);
        }
        
        public System.Threading.Tasks.Task<ExeParam[]> getModeButtonDetailsAsync(string functionName, string tokenid, string entityid, long buttonid, string UserID) {
            return base.Channel.getModeButtonDetailsAsync(functionName, tokenid, entityid, buttonid, UserID);
        }
        
        public WorkflowDetails[] getWorkflowTemplateMapping(string workflowSuperType, string userId, long selectedEntityId) {
            return base.Channel.getWorkflowTemplateMapping(workflowSuperType, userId, selectedEntityId);
        }
        
        public System.Threading.Tasks.Task<WorkflowDetails[]> getWorkflowTemplateMappingAsync(string workflowSuperType, string userId, long selectedEntityId) {
            return base.Channel.getWorkflowTemplateMappingAsync(workflowSuperType, userId, selectedEntityId);
        }
        
        public TemplateDetails[] getTemplateDetails(string workflowSuperType, string wtmid, string wtmCode, string userId) {
            return base.Channel.getTemplateDetails(workflowSuperType, wtmid, wtmCode, userId);
        }
        
        public System.Threading.Tasks.Task<TemplateDetails[]> getTemplateDetailsAsync(string workflowSuperType, string wtmid, string wtmCode, string userId) {
            return base.Channel.getTemplateDetailsAsync(workflowSuperType, wtmid, wtmCode, userId);
        }
        
        public SearchedTokensDetail[] getSearchedTokensDetail(Filter[] filter, string searchedValue, string tokenid, string userid) {
            return base.Channel.getSearchedTokensDetail(filter, searchedValue, tokenid, userid);
        }
        
        public System.Threading.Tasks.Task<SearchedTokensDetail[]> getSearchedTokensDetailAsync(Filter[] filter, string searchedValue, string tokenid, string userid) {
            return base.Channel.getSearchedTokensDetailAsync(filter, searchedValue, tokenid, userid);
        }
        
        public ChildToken[] getChildTokenDetails(string parentTokenid) {
            return base.Channel.getChildTokenDetails(parentTokenid);
        }
        
        public System.Threading.Tasks.Task<ChildToken[]> getChildTokenDetailsAsync(string parentTokenid) {
            return base.Channel.getChildTokenDetailsAsync(parentTokenid);
        }
        
        public string processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark) {
            return base.Channel.processTokenonButtonClick(tokenid, dealRefNo, processName, userid, action, buttonId, remark);
        }
        
        public System.Threading.Tasks.Task<string> processTokenonButtonClickAsync(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark) {
            return base.Channel.processTokenonButtonClickAsync(tokenid, dealRefNo, processName, userid, action, buttonId, remark);
        }
        
        public bool NotifyBlotterONObjectCreation(string objectRefNo, string LoginID, string message, string objType, string sourceSystem, long enityId) {
            return base.Channel.NotifyBlotterONObjectCreation(objectRefNo, LoginID, message, objType, sourceSystem, enityId);
        }
        
        public System.Threading.Tasks.Task<bool> NotifyBlotterONObjectCreationAsync(string objectRefNo, string LoginID, string message, string objType, string sourceSystem, long enityId) {
            return base.Channel.NotifyBlotterONObjectCreationAsync(objectRefNo, LoginID, message, objType, sourceSystem, enityId);
        }
        
        public NewRequest[] getNewRequest(string userid, string workflowid) {
            return base.Channel.getNewRequest(userid, workflowid);
        }
        
        public System.Threading.Tasks.Task<NewRequest[]> getNewRequestAsync(string userid, string workflowid) {
            return base.Channel.getNewRequestAsync(userid, workflowid);
        }
        
        public NewRequest[] getNewRequest_withoutwtmid(string userid) {
            return base.Channel.getNewRequest_withoutwtmid(userid);
        }
        
        public System.Threading.Tasks.Task<NewRequest[]> getNewRequest_withoutwtmidAsync(string userid) {
            return base.Channel.getNewRequest_withoutwtmidAsync(userid);
        }
        
        public BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string loginid, string callIdentifier) {
            return base.Channel.getWorkflowBlotterMetaData(workflowId, loginid, callIdentifier);
        }
        
        public System.Threading.Tasks.Task<BlotterMetaData[]> getWorkflowBlotterMetaDataAsync(string workflowId, string loginid, string callIdentifier) {
            return base.Channel.getWorkflowBlotterMetaDataAsync(workflowId, loginid, callIdentifier);
        }
        
        public PaymentType[] getPaymentTypes() {
            return base.Channel.getPaymentTypes();
        }
        
        public System.Threading.Tasks.Task<PaymentType[]> getPaymentTypesAsync() {
            return base.Channel.getPaymentTypesAsync();
        }
        
        public bool ActiveYNCheck(string noteDealID) {
            return base.Channel.ActiveYNCheck(noteDealID);
        }
        
        public System.Threading.Tasks.Task<bool> ActiveYNCheckAsync(string noteDealID) {
            return base.Channel.ActiveYNCheckAsync(noteDealID);
        }
        
        public DCButtonPopupMessage[] PopupCheck(string buttonID) {
            return base.Channel.PopupCheck(buttonID);
        }
        
        public System.Threading.Tasks.Task<DCButtonPopupMessage[]> PopupCheckAsync(string buttonID) {
            return base.Channel.PopupCheckAsync(buttonID);
        }
        
        public string GetProductName(long noteMasterID) {
            return base.Channel.GetProductName(noteMasterID);
        }
        
        public System.Threading.Tasks.Task<string> GetProductNameAsync(long noteMasterID) {
            return base.Channel.GetProductNameAsync(noteMasterID);
        }
        
        public bool UpdateProductName(long noteMasterID, string productName) {
            return base.Channel.UpdateProductName(noteMasterID, productName);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateProductNameAsync(long noteMasterID, string productName) {
            return base.Channel.UpdateProductNameAsync(noteMasterID, productName);
        }
        
        public string getWorkflowQueueTokenCount(string workflowName) {
            return base.Channel.getWorkflowQueueTokenCount(workflowName);
        }
        
        public System.Threading.Tasks.Task<string> getWorkflowQueueTokenCountAsync(string workflowName) {
            return base.Channel.getWorkflowQueueTokenCountAsync(workflowName);
        }
        
        public string getWorkflowTokenMovement(string noteMasterId) {
            return base.Channel.getWorkflowTokenMovement(noteMasterId);
        }
        
        public System.Threading.Tasks.Task<string> getWorkflowTokenMovementAsync(string noteMasterId) {
            return base.Channel.getWorkflowTokenMovementAsync(noteMasterId);
        }
        
        public bool SetWorkflowCustomSettings(DCWorkflow_Custom_Settings arr) {
            return base.Channel.SetWorkflowCustomSettings(arr);
        }
        
        public System.Threading.Tasks.Task<bool> SetWorkflowCustomSettingsAsync(DCWorkflow_Custom_Settings arr) {
            return base.Channel.SetWorkflowCustomSettingsAsync(arr);
        }
        
        public DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id) {
            return base.Channel.getWorkflowCustomSettings(Login_Id);
        }
        
        public System.Threading.Tasks.Task<DCWorkflow_Custom_Settings[]> getWorkflowCustomSettingsAsync(string Login_Id) {
            return base.Channel.getWorkflowCustomSettingsAsync(Login_Id);
        }
        
        public DC_WCS_Default_Queue[] getQueueWFCustSettings(string L_Id, int wtm_id) {
            return base.Channel.getQueueWFCustSettings(L_Id, wtm_id);
        }
        
        public System.Threading.Tasks.Task<DC_WCS_Default_Queue[]> getQueueWFCustSettingsAsync(string L_Id, int wtm_id) {
            return base.Channel.getQueueWFCustSettingsAsync(L_Id, wtm_id);
        }
        
        public bool InsertWorkflowCustomSetting(string wfID, string L_Id) {
            return base.Channel.InsertWorkflowCustomSetting(wfID, L_Id);
        }
        
        public System.Threading.Tasks.Task<bool> InsertWorkflowCustomSettingAsync(string wfID, string L_Id) {
            return base.Channel.InsertWorkflowCustomSettingAsync(wfID, L_Id);
        }
        
        public bool DeleteWorkflowCustomSetting(string wfID, string L_Id) {
            return base.Channel.DeleteWorkflowCustomSetting(wfID, L_Id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteWorkflowCustomSettingAsync(string wfID, string L_Id) {
            return base.Channel.DeleteWorkflowCustomSettingAsync(wfID, L_Id);
        }
        
        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowid) {
            return base.Channel.getWorkflowSequenceMasterData(workflowid);
        }
        
        public System.Threading.Tasks.Task<Workflow_Sequence_Master[]> getWorkflowSequenceMasterDataAsync(long workflowid) {
            return base.Channel.getWorkflowSequenceMasterDataAsync(workflowid);
        }
        
        public Workflow_ID_Name_Combo[] GetWorkflowNames() {
            return base.Channel.GetWorkflowNames();
        }
        
        public System.Threading.Tasks.Task<Workflow_ID_Name_Combo[]> GetWorkflowNamesAsync() {
            return base.Channel.GetWorkflowNamesAsync();
        }
        
        public bool SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr) {
            return base.Channel.SetWorkflowSequenceSetting(arr);
        }
        
        public System.Threading.Tasks.Task<bool> SetWorkflowSequenceSettingAsync(Workflow_Sequence_Master[] arr) {
            return base.Channel.SetWorkflowSequenceSettingAsync(arr);
        }
        
        public bool DeleteWorkflowSequenceSetting(string WSM_Id) {
            return base.Channel.DeleteWorkflowSequenceSetting(WSM_Id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteWorkflowSequenceSettingAsync(string WSM_Id) {
            return base.Channel.DeleteWorkflowSequenceSettingAsync(WSM_Id);
        }
        
        public Usergrp1[] GetAllUsers(string WorkflowCode, string selection_level) {
            return base.Channel.GetAllUsers(WorkflowCode, selection_level);
        }
        
        public System.Threading.Tasks.Task<Usergrp1[]> GetAllUsersAsync(string WorkflowCode, string selection_level) {
            return base.Channel.GetAllUsersAsync(WorkflowCode, selection_level);
        }
        
        public WSS_LoadWorkflow[] getWSSWorkflowNames(string Selection_key, string selection_level, int wtm_id) {
            return base.Channel.getWSSWorkflowNames(Selection_key, selection_level, wtm_id);
        }
        
        public System.Threading.Tasks.Task<WSS_LoadWorkflow[]> getWSSWorkflowNamesAsync(string Selection_key, string selection_level, int wtm_id) {
            return base.Channel.getWSSWorkflowNamesAsync(Selection_key, selection_level, wtm_id);
        }
        
        public bool InsertUpdateWorkflowSequenceSettings(Workflow_Sequence_Setting[] wf_seq_settings_records) {
            return base.Channel.InsertUpdateWorkflowSequenceSettings(wf_seq_settings_records);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateWorkflowSequenceSettingsAsync(Workflow_Sequence_Setting[] wf_seq_settings_records) {
            return base.Channel.InsertUpdateWorkflowSequenceSettingsAsync(wf_seq_settings_records);
        }
        
        public string GetUserId(string LoginID) {
            return base.Channel.GetUserId(LoginID);
        }
        
        public System.Threading.Tasks.Task<string> GetUserIdAsync(string LoginID) {
            return base.Channel.GetUserIdAsync(LoginID);
        }
        
        public WorkflowAdvRefSearch[] GetSearchedRef(string refNo, string login) {
            return base.Channel.GetSearchedRef(refNo, login);
        }
        
        public System.Threading.Tasks.Task<WorkflowAdvRefSearch[]> GetSearchedRefAsync(string refNo, string login) {
            return base.Channel.GetSearchedRefAsync(refNo, login);
        }
        
        public string getDataFromUSPCustomFilterExportToExcel(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate) {
            return base.Channel.getDataFromUSPCustomFilterExportToExcel(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
        }
        
        public System.Threading.Tasks.Task<string> getDataFromUSPCustomFilterExportToExcelAsync(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate) {
            return base.Channel.getDataFromUSPCustomFilterExportToExcelAsync(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
        }
        
        public ExeParam[] getModeButtonDetails_AddOn(string functionName, string tokenid, string entityid, long buttonid, bool noteMasterID, string UserID) {
            return base.Channel.getModeButtonDetails_AddOn(functionName, tokenid, entityid, buttonid, noteMasterID, UserID);
        }
        
        public System.Threading.Tasks.Task<ExeParam[]> getModeButtonDetails_AddOnAsync(string functionName, string tokenid, string entityid, long buttonid, bool noteMasterID, string UserID) {
            return base.Channel.getModeButtonDetails_AddOnAsync(functionName, tokenid, entityid, buttonid, noteMasterID, UserID);
        }
        
        public WfIdCodeTitleCombo[] getFavWorkflowList(string loginId) {
            return base.Channel.getFavWorkflowList(loginId);
        }
        
        public System.Threading.Tasks.Task<WfIdCodeTitleCombo[]> getFavWorkflowListAsync(string loginId) {
            return base.Channel.getFavWorkflowListAsync(loginId);
        }
        
        public CommonData[] getWfPersDateRange() {
            return base.Channel.getWfPersDateRange();
        }
        
        public System.Threading.Tasks.Task<CommonData[]> getWfPersDateRangeAsync() {
            return base.Channel.getWfPersDateRangeAsync();
        }
        
        public CommonData[] getWfStatusAlertTypes() {
            return base.Channel.getWfStatusAlertTypes();
        }
        
        public System.Threading.Tasks.Task<CommonData[]> getWfStatusAlertTypesAsync() {
            return base.Channel.getWfStatusAlertTypesAsync();
        }
        
        public TokenQueueStatus[] getQueuesforToken(string TokenId, string loginID) {
            return base.Channel.getQueuesforToken(TokenId, loginID);
        }
        
        public System.Threading.Tasks.Task<TokenQueueStatus[]> getQueuesforTokenAsync(string TokenId, string loginID) {
            return base.Channel.getQueuesforTokenAsync(TokenId, loginID);
        }
        
        public TokenQueueStatus[] pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark) {
            return base.Channel.pushTokenQueue(tokenId, QI_ID_Current, login, remark);
        }
        
        public System.Threading.Tasks.Task<TokenQueueStatus[]> pushTokenQueueAsync(string tokenId, string QI_ID_Current, string login, string remark) {
            return base.Channel.pushTokenQueueAsync(tokenId, QI_ID_Current, login, remark);
        }
        
        public bool CheckQueueDuplicate(string strQueue, string tokenid) {
            return base.Channel.CheckQueueDuplicate(strQueue, tokenid);
        }
        
        public System.Threading.Tasks.Task<bool> CheckQueueDuplicateAsync(string strQueue, string tokenid) {
            return base.Channel.CheckQueueDuplicateAsync(strQueue, tokenid);
        }
        
        public bool deletePersonalSetting(string loginID) {
            return base.Channel.deletePersonalSetting(loginID);
        }
        
        public System.Threading.Tasks.Task<bool> deletePersonalSettingAsync(string loginID) {
            return base.Channel.deletePersonalSettingAsync(loginID);
        }
        
        public SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Details(long pageNumber, long rowsPerPage) {
            return base.Channel.getDB_QBA_Execution_Trail_Details(pageNumber, rowsPerPage);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Queue_Background_Action_Execution_Trail[]> getDB_QBA_Execution_Trail_DetailsAsync(long pageNumber, long rowsPerPage) {
            return base.Channel.getDB_QBA_Execution_Trail_DetailsAsync(pageNumber, rowsPerPage);
        }
        
        public SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Particular_Ref_No(string refNo) {
            return base.Channel.getDB_QBA_Execution_Trail_Particular_Ref_No(refNo);
        }
        
        public System.Threading.Tasks.Task<SetUp_Report_Queue_Background_Action_Execution_Trail[]> getDB_QBA_Execution_Trail_Particular_Ref_NoAsync(string refNo) {
            return base.Channel.getDB_QBA_Execution_Trail_Particular_Ref_NoAsync(refNo);
        }
        
        public ProductButtons[] GetAllProductButtons(string LoginId, string PelroRioRefNo) {
            return base.Channel.GetAllProductButtons(LoginId, PelroRioRefNo);
        }
        
        public System.Threading.Tasks.Task<ProductButtons[]> GetAllProductButtonsAsync(string LoginId, string PelroRioRefNo) {
            return base.Channel.GetAllProductButtonsAsync(LoginId, PelroRioRefNo);
        }
        
        public CustomSettingView[] getCustomViewData(int wtmId, string loginId) {
            return base.Channel.getCustomViewData(wtmId, loginId);
        }
        
        public System.Threading.Tasks.Task<CustomSettingView[]> getCustomViewDataAsync(int wtmId, string loginId) {
            return base.Channel.getCustomViewDataAsync(wtmId, loginId);
        }
        
        public bool setCustomSettingView(int wtmId, string ViewName, string LoginId, string filterString) {
            return base.Channel.setCustomSettingView(wtmId, ViewName, LoginId, filterString);
        }
        
        public System.Threading.Tasks.Task<bool> setCustomSettingViewAsync(int wtmId, string ViewName, string LoginId, string filterString) {
            return base.Channel.setCustomSettingViewAsync(wtmId, ViewName, LoginId, filterString);
        }
        
        public WorkflowQueues[] GetSetWFQueuesToHide(string LoginId, string Operation, string queueIds) {
            return base.Channel.GetSetWFQueuesToHide(LoginId, Operation, queueIds);
        }
        
        public System.Threading.Tasks.Task<WorkflowQueues[]> GetSetWFQueuesToHideAsync(string LoginId, string Operation, string queueIds) {
            return base.Channel.GetSetWFQueuesToHideAsync(LoginId, Operation, queueIds);
        }
        
        public bool deleteCsutomView(int wtmId, string ViewName, string LoginId) {
            return base.Channel.deleteCsutomView(wtmId, ViewName, LoginId);
        }
        
        public System.Threading.Tasks.Task<bool> deleteCsutomViewAsync(int wtmId, string ViewName, string LoginId) {
            return base.Channel.deleteCsutomViewAsync(wtmId, ViewName, LoginId);
        }
        
        public CommonData[] getSearchFilterToolTip() {
            return base.Channel.getSearchFilterToolTip();
        }
        
        public System.Threading.Tasks.Task<CommonData[]> getSearchFilterToolTipAsync() {
            return base.Channel.getSearchFilterToolTipAsync();
        }
        
        public Payoffs[] getTopPayoffs(string EntityID, string LoginID, string DateFilter, string CustomerID) {
            return base.Channel.getTopPayoffs(EntityID, LoginID, DateFilter, CustomerID);
        }
        
        public System.Threading.Tasks.Task<Payoffs[]> getTopPayoffsAsync(string EntityID, string LoginID, string DateFilter, string CustomerID) {
            return base.Channel.getTopPayoffsAsync(EntityID, LoginID, DateFilter, CustomerID);
        }
        
        public RFQSource[] getRfqBySource(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID) {
            return base.Channel.getRfqBySource(EntityID, LoginID, FromDate, ToDate, CustomerID);
        }
        
        public System.Threading.Tasks.Task<RFQSource[]> getRfqBySourceAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID) {
            return base.Channel.getRfqBySourceAsync(EntityID, LoginID, FromDate, ToDate, CustomerID);
        }
        
        public TopCurrencies[] getTopCurrencies(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID) {
            return base.Channel.getTopCurrencies(EntityID, LoginID, DateFilter, CustomerID, TemplateID);
        }
        
        public System.Threading.Tasks.Task<TopCurrencies[]> getTopCurrenciesAsync(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID) {
            return base.Channel.getTopCurrenciesAsync(EntityID, LoginID, DateFilter, CustomerID, TemplateID);
        }
        
        public TopUnderlyings[] getTopUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID) {
            return base.Channel.getTopUnderlyings(EntityID, LoginID, DateFilter, TemplateID, CustomerID);
        }
        
        public System.Threading.Tasks.Task<TopUnderlyings[]> getTopUnderlyingsAsync(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID) {
            return base.Channel.getTopUnderlyingsAsync(EntityID, LoginID, DateFilter, TemplateID, CustomerID);
        }
        
        public RfqsPerHour[] getRfqsPerHour(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID) {
            return base.Channel.getRfqsPerHour(EntityID, LoginID, CurrentDate, CustomerID, TemplateID);
        }
        
        public System.Threading.Tasks.Task<RfqsPerHour[]> getRfqsPerHourAsync(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID) {
            return base.Channel.getRfqsPerHourAsync(EntityID, LoginID, CurrentDate, CustomerID, TemplateID);
        }
        
        public RfqsPerMin[] getRfqsPerMin(string EntityID, string LoginID, string CurrentDate, string WTM_Code) {
            return base.Channel.getRfqsPerMin(EntityID, LoginID, CurrentDate, WTM_Code);
        }
        
        public System.Threading.Tasks.Task<RfqsPerMin[]> getRfqsPerMinAsync(string EntityID, string LoginID, string CurrentDate, string WTM_Code) {
            return base.Channel.getRfqsPerMinAsync(EntityID, LoginID, CurrentDate, WTM_Code);
        }
        
        public RfqOrderTicketCount[] getRfqOrderTicketCount(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID) {
            return base.Channel.getRfqOrderTicketCount(EntityID, LoginID, FromDate, ToDate, WTM_Code, CustomerID);
        }
        
        public System.Threading.Tasks.Task<RfqOrderTicketCount[]> getRfqOrderTicketCountAsync(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID) {
            return base.Channel.getRfqOrderTicketCountAsync(EntityID, LoginID, FromDate, ToDate, WTM_Code, CustomerID);
        }
        
        public FranchiseAmtDetails[] getFranchiseAmt(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter) {
            return base.Channel.getFranchiseAmt(EntityID, LoginID, MonthOrWeekFilter, CustomerFilter);
        }
        
        public System.Threading.Tasks.Task<FranchiseAmtDetails[]> getFranchiseAmtAsync(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter) {
            return base.Channel.getFranchiseAmtAsync(EntityID, LoginID, MonthOrWeekFilter, CustomerFilter);
        }
        
        public RecentActivitiesDetails[] getRecentActivities(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID) {
            return base.Channel.getRecentActivities(LoginId, EntityId, DayFilter, TileName, CustomerID);
        }
        
        public System.Threading.Tasks.Task<RecentActivitiesDetails[]> getRecentActivitiesAsync(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID) {
            return base.Channel.getRecentActivitiesAsync(LoginId, EntityId, DayFilter, TileName, CustomerID);
        }
        
        public TilesList[] getTileDetails(string UserName, string EntityId) {
            return base.Channel.getTileDetails(UserName, EntityId);
        }
        
        public System.Threading.Tasks.Task<TilesList[]> getTileDetailsAsync(string UserName, string EntityId) {
            return base.Channel.getTileDetailsAsync(UserName, EntityId);
        }
        
        public TilesUserMapping[] getTileUserMapping(string UserName, string EntityId) {
            return base.Channel.getTileUserMapping(UserName, EntityId);
        }
        
        public System.Threading.Tasks.Task<TilesUserMapping[]> getTileUserMappingAsync(string UserName, string EntityId) {
            return base.Channel.getTileUserMappingAsync(UserName, EntityId);
        }
        
        public bool mapTileToUser(string UserName, string Sequence, string EntityId) {
            return base.Channel.mapTileToUser(UserName, Sequence, EntityId);
        }
        
        public System.Threading.Tasks.Task<bool> mapTileToUserAsync(string UserName, string Sequence, string EntityId) {
            return base.Channel.mapTileToUserAsync(UserName, Sequence, EntityId);
        }
        
        public ClientDetails[] getClientDetails(string EntityId, string LoginID) {
            return base.Channel.getClientDetails(EntityId, LoginID);
        }
        
        public System.Threading.Tasks.Task<ClientDetails[]> getClientDetailsAsync(string EntityId, string LoginID) {
            return base.Channel.getClientDetailsAsync(EntityId, LoginID);
        }
        
        public WorkflowStats[] getStatisticsData(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID) {
            return base.Channel.getStatisticsData(EntityID, LoginID, FromDate, ToDate, TemplateID, TileName, CustomerID);
        }
        
        public System.Threading.Tasks.Task<WorkflowStats[]> getStatisticsDataAsync(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID) {
            return base.Channel.getStatisticsDataAsync(EntityID, LoginID, FromDate, ToDate, TemplateID, TileName, CustomerID);
        }
        
        public ErrorsPerHour[] getErrorsPerHour(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID) {
            return base.Channel.getErrorsPerHour(EntityID, LoginID, FromDate, ToDate, CustomerID);
        }
        
        public System.Threading.Tasks.Task<ErrorsPerHour[]> getErrorsPerHourAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID) {
            return base.Channel.getErrorsPerHourAsync(EntityID, LoginID, FromDate, ToDate, CustomerID);
        }
        
        public TopBaskets[] getTopBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID) {
            return base.Channel.getTopBasketsList(EntityID, LoginID, FromDate, ToDate, CustomerID);
        }
        
        public System.Threading.Tasks.Task<TopBaskets[]> getTopBasketsListAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID) {
            return base.Channel.getTopBasketsListAsync(EntityID, LoginID, FromDate, ToDate, CustomerID);
        }
        
        public TopActiveClients[] getTopActiveClients(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID) {
            return base.Channel.getTopActiveClients(EntityID, LoginID, FromDate, ToDate, withError, CustomerID, TemplateID);
        }
        
        public System.Threading.Tasks.Task<TopActiveClients[]> getTopActiveClientsAsync(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID) {
            return base.Channel.getTopActiveClientsAsync(EntityID, LoginID, FromDate, ToDate, withError, CustomerID, TemplateID);
        }
        
        public TopBaskets[] getTopTradedBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID) {
            return base.Channel.getTopTradedBasketsList(EntityID, LoginID, FromDate, ToDate, CustomerID, TemplateID);
        }
        
        public System.Threading.Tasks.Task<TopBaskets[]> getTopTradedBasketsListAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID) {
            return base.Channel.getTopTradedBasketsListAsync(EntityID, LoginID, FromDate, ToDate, CustomerID, TemplateID);
        }
        
        public TopUnderlyings[] getTopTradedUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID) {
            return base.Channel.getTopTradedUnderlyings(EntityID, LoginID, DateFilter, TemplateID, CustomerID);
        }
        
        public System.Threading.Tasks.Task<TopUnderlyings[]> getTopTradedUnderlyingsAsync(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID) {
            return base.Channel.getTopTradedUnderlyingsAsync(EntityID, LoginID, DateFilter, TemplateID, CustomerID);
        }
        
        public ExeParam[] getLeftClickOperationurl(string workflow, string userId, string EntityID, string refID) {
            return base.Channel.getLeftClickOperationurl(workflow, userId, EntityID, refID);
        }
        
        public System.Threading.Tasks.Task<ExeParam[]> getLeftClickOperationurlAsync(string workflow, string userId, string EntityID, string refID) {
            return base.Channel.getLeftClickOperationurlAsync(workflow, userId, EntityID, refID);
        }
        
        public WorkflowQueueCount[] getWorkflowQueueCounts(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, string WTMCode) {
            return base.Channel.getWorkflowQueueCounts(EntityID, LoginID, FromDate, ToDate, CustomerID, WTMCode);
        }
        
        public System.Threading.Tasks.Task<WorkflowQueueCount[]> getWorkflowQueueCountsAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, string WTMCode) {
            return base.Channel.getWorkflowQueueCountsAsync(EntityID, LoginID, FromDate, ToDate, CustomerID, WTMCode);
        }
        
        public StatisticsData_RFQ[] getStatisticsData_RFQ(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID) {
            return base.Channel.getStatisticsData_RFQ(EntityID, LoginID, FromDate, ToDate, TemplateID, CustomerID);
        }
        
        public System.Threading.Tasks.Task<StatisticsData_RFQ[]> getStatisticsData_RFQAsync(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID) {
            return base.Channel.getStatisticsData_RFQAsync(EntityID, LoginID, FromDate, ToDate, TemplateID, CustomerID);
        }
    }
}
