
namespace PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService {
    
    /// <summary>
    /// The client's contract of the workflow blotter service (276's IWorkflowBlotter), in the proxy generator's form, as
    /// WorkflowBlotterClient calls it: each operation and its task-based form.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WorkflowBlotterService.IWorkflowBlotter")]
    public interface IWorkflowBlotter {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/checkNewReqestPopupViewExits", ReplyAction="http://tempuri.org/IWorkflowBlotter/checkNewReqestPopupViewExitsResponse")]
        bool checkNewReqestPopupViewExits();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/checkNewReqestPopupViewExits", ReplyAction="http://tempuri.org/IWorkflowBlotter/checkNewReqestPopupViewExitsResponse")]
        System.Threading.Tasks.Task<bool> checkNewReqestPopupViewExitsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/checkIfRightClickAllowed", ReplyAction="http://tempuri.org/IWorkflowBlotter/checkIfRightClickAllowedResponse")]
        bool checkIfRightClickAllowed(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/checkIfRightClickAllowed", ReplyAction="http://tempuri.org/IWorkflowBlotter/checkIfRightClickAllowedResponse")]
        System.Threading.Tasks.Task<bool> checkIfRightClickAllowedAsync(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationFunctionNameIfExists", ReplyAction="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationFunctionNameIfExistsResponse")]
        string getLeftClickOperationFunctionNameIfExists(string workflowId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationFunctionNameIfExists", ReplyAction="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationFunctionNameIfExistsResponse")]
        System.Threading.Tasks.Task<string> getLeftClickOperationFunctionNameIfExistsAsync(string workflowId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/ispopupPropForButtonEnabled", ReplyAction="http://tempuri.org/IWorkflowBlotter/ispopupPropForButtonEnabledResponse")]
        string ispopupPropForButtonEnabled(string buttonId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/ispopupPropForButtonEnabled", ReplyAction="http://tempuri.org/IWorkflowBlotter/ispopupPropForButtonEnabledResponse")]
        System.Threading.Tasks.Task<string> ispopupPropForButtonEnabledAsync(string buttonId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/showButtonForThisWorkflowType", ReplyAction="http://tempuri.org/IWorkflowBlotter/showButtonForThisWorkflowTypeResponse")]
        bool showButtonForThisWorkflowType(string workflowid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/showButtonForThisWorkflowType", ReplyAction="http://tempuri.org/IWorkflowBlotter/showButtonForThisWorkflowTypeResponse")]
        System.Threading.Tasks.Task<bool> showButtonForThisWorkflowTypeAsync(string workflowid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/checkLastModified", ReplyAction="http://tempuri.org/IWorkflowBlotter/checkLastModifiedResponse")]
        System.DateTime checkLastModified(string tokenid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/checkLastModified", ReplyAction="http://tempuri.org/IWorkflowBlotter/checkLastModifiedResponse")]
        System.Threading.Tasks.Task<System.DateTime> checkLastModifiedAsync(string tokenid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/serverTimeStamp", ReplyAction="http://tempuri.org/IWorkflowBlotter/serverTimeStampResponse")]
        System.DateTime serverTimeStamp();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/serverTimeStamp", ReplyAction="http://tempuri.org/IWorkflowBlotter/serverTimeStampResponse")]
        System.Threading.Tasks.Task<System.DateTime> serverTimeStampAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/isDateFilterApplicableForWorkflow", ReplyAction="http://tempuri.org/IWorkflowBlotter/isDateFilterApplicableForWorkflowResponse")]
        bool isDateFilterApplicableForWorkflow(string workflowTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/isDateFilterApplicableForWorkflow", ReplyAction="http://tempuri.org/IWorkflowBlotter/isDateFilterApplicableForWorkflowResponse")]
        System.Threading.Tasks.Task<bool> isDateFilterApplicableForWorkflowAsync(string workflowTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueues", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueuesResponse")]
        QueueDetails[] getQueues(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueues", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueuesResponse")]
        System.Threading.Tasks.Task<QueueDetails[]> getQueuesAsync(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueuesArchivedData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueuesArchivedDataResponse")]
        QueueDetails[] getQueuesArchivedData(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueuesArchivedData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueuesArchivedDataResponse")]
        System.Threading.Tasks.Task<QueueDetails[]> getQueuesArchivedDataAsync(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDataFromUSP", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDataFromUSPResponse")]
        string getDataFromUSP(Filter[] filter, string login, long rowsPerPage, long pageNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDataFromUSP", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDataFromUSPResponse")]
        System.Threading.Tasks.Task<string> getDataFromUSPAsync(Filter[] filter, string login, long rowsPerPage, long pageNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilter", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilterResponse")]
        string getDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilter", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilterResponse")]
        System.Threading.Tasks.Task<string> getDataFromUSPCustomFilterAsync(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getArchivedDataFromUSPCustomFilter", ReplyAction="http://tempuri.org/IWorkflowBlotter/getArchivedDataFromUSPCustomFilterResponse")]
        string getArchivedDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getArchivedDataFromUSPCustomFilter", ReplyAction="http://tempuri.org/IWorkflowBlotter/getArchivedDataFromUSPCustomFilterResponse")]
        System.Threading.Tasks.Task<string> getArchivedDataFromUSPCustomFilterAsync(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getButtonDetail", ReplyAction="http://tempuri.org/IWorkflowBlotter/getButtonDetailResponse")]
        ButtonDetails[] getButtonDetail(string queueId, string workflowTypeId, string mode, string userId, string callingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getButtonDetail", ReplyAction="http://tempuri.org/IWorkflowBlotter/getButtonDetailResponse")]
        System.Threading.Tasks.Task<ButtonDetails[]> getButtonDetailAsync(string queueId, string workflowTypeId, string mode, string userId, string callingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getMenuDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getMenuDetailsResponse")]
        MenuDetails[] getMenuDetails(string tokneid, string userid, string callingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getMenuDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getMenuDetailsResponse")]
        System.Threading.Tasks.Task<MenuDetails[]> getMenuDetailsAsync(string tokneid, string userid, string callingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getModeButtonDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getModeButtonDetailsResponse")]
        ExeParam[] getModeButtonDetails(string functionName, string tokenid, string entityid, long buttonid, string UserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getModeButtonDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getModeButtonDetailsResponse")]
        System.Threading.Tasks.Task<ExeParam[]> getModeButtonDetailsAsync(string functionName, string tokenid, string entityid, long buttonid, string UserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowTemplateMapping", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowTemplateMappingResponse")]
        WorkflowDetails[] getWorkflowTemplateMapping(string workflowSuperType, string userId, long selectedEntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowTemplateMapping", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowTemplateMappingResponse")]
        System.Threading.Tasks.Task<WorkflowDetails[]> getWorkflowTemplateMappingAsync(string workflowSuperType, string userId, long selectedEntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTemplateDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTemplateDetailsResponse")]
        TemplateDetails[] getTemplateDetails(string workflowSuperType, string wtmid, string wtmCode, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTemplateDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTemplateDetailsResponse")]
        System.Threading.Tasks.Task<TemplateDetails[]> getTemplateDetailsAsync(string workflowSuperType, string wtmid, string wtmCode, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getSearchedTokensDetail", ReplyAction="http://tempuri.org/IWorkflowBlotter/getSearchedTokensDetailResponse")]
        SearchedTokensDetail[] getSearchedTokensDetail(Filter[] filter, string searchedValue, string tokenid, string userid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getSearchedTokensDetail", ReplyAction="http://tempuri.org/IWorkflowBlotter/getSearchedTokensDetailResponse")]
        System.Threading.Tasks.Task<SearchedTokensDetail[]> getSearchedTokensDetailAsync(Filter[] filter, string searchedValue, string tokenid, string userid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getChildTokenDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getChildTokenDetailsResponse")]
        ChildToken[] getChildTokenDetails(string parentTokenid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getChildTokenDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getChildTokenDetailsResponse")]
        System.Threading.Tasks.Task<ChildToken[]> getChildTokenDetailsAsync(string parentTokenid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/processTokenonButtonClick", ReplyAction="http://tempuri.org/IWorkflowBlotter/processTokenonButtonClickResponse")]
        string processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/processTokenonButtonClick", ReplyAction="http://tempuri.org/IWorkflowBlotter/processTokenonButtonClickResponse")]
        System.Threading.Tasks.Task<string> processTokenonButtonClickAsync(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/NotifyBlotterONObjectCreation", ReplyAction="http://tempuri.org/IWorkflowBlotter/NotifyBlotterONObjectCreationResponse")]
        bool NotifyBlotterONObjectCreation(string objectRefNo, string LoginID, string message, string objType, string sourceSystem, long enityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/NotifyBlotterONObjectCreation", ReplyAction="http://tempuri.org/IWorkflowBlotter/NotifyBlotterONObjectCreationResponse")]
        System.Threading.Tasks.Task<bool> NotifyBlotterONObjectCreationAsync(string objectRefNo, string LoginID, string message, string objType, string sourceSystem, long enityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getNewRequest", ReplyAction="http://tempuri.org/IWorkflowBlotter/getNewRequestResponse")]
        NewRequest[] getNewRequest(string userid, string workflowid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getNewRequest", ReplyAction="http://tempuri.org/IWorkflowBlotter/getNewRequestResponse")]
        System.Threading.Tasks.Task<NewRequest[]> getNewRequestAsync(string userid, string workflowid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getNewRequest_withoutwtmid", ReplyAction="http://tempuri.org/IWorkflowBlotter/getNewRequest_withoutwtmidResponse")]
        NewRequest[] getNewRequest_withoutwtmid(string userid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getNewRequest_withoutwtmid", ReplyAction="http://tempuri.org/IWorkflowBlotter/getNewRequest_withoutwtmidResponse")]
        System.Threading.Tasks.Task<NewRequest[]> getNewRequest_withoutwtmidAsync(string userid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowBlotterMetaData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowBlotterMetaDataResponse")]
        BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string loginid, string callIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowBlotterMetaData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowBlotterMetaDataResponse")]
        System.Threading.Tasks.Task<BlotterMetaData[]> getWorkflowBlotterMetaDataAsync(string workflowId, string loginid, string callIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getPaymentTypes", ReplyAction="http://tempuri.org/IWorkflowBlotter/getPaymentTypesResponse")]
        PaymentType[] getPaymentTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getPaymentTypes", ReplyAction="http://tempuri.org/IWorkflowBlotter/getPaymentTypesResponse")]
        System.Threading.Tasks.Task<PaymentType[]> getPaymentTypesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/ActiveYNCheck", ReplyAction="http://tempuri.org/IWorkflowBlotter/ActiveYNCheckResponse")]
        bool ActiveYNCheck(string noteDealID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/ActiveYNCheck", ReplyAction="http://tempuri.org/IWorkflowBlotter/ActiveYNCheckResponse")]
        System.Threading.Tasks.Task<bool> ActiveYNCheckAsync(string noteDealID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/PopupCheck", ReplyAction="http://tempuri.org/IWorkflowBlotter/PopupCheckResponse")]
        DCButtonPopupMessage[] PopupCheck(string buttonID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/PopupCheck", ReplyAction="http://tempuri.org/IWorkflowBlotter/PopupCheckResponse")]
        System.Threading.Tasks.Task<DCButtonPopupMessage[]> PopupCheckAsync(string buttonID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetProductName", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetProductNameResponse")]
        string GetProductName(long noteMasterID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetProductName", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetProductNameResponse")]
        System.Threading.Tasks.Task<string> GetProductNameAsync(long noteMasterID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/UpdateProductName", ReplyAction="http://tempuri.org/IWorkflowBlotter/UpdateProductNameResponse")]
        bool UpdateProductName(long noteMasterID, string productName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/UpdateProductName", ReplyAction="http://tempuri.org/IWorkflowBlotter/UpdateProductNameResponse")]
        System.Threading.Tasks.Task<bool> UpdateProductNameAsync(long noteMasterID, string productName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueTokenCount", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueTokenCountResponse")]
        string getWorkflowQueueTokenCount(string workflowName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueTokenCount", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueTokenCountResponse")]
        System.Threading.Tasks.Task<string> getWorkflowQueueTokenCountAsync(string workflowName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowTokenMovement", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowTokenMovementResponse")]
        string getWorkflowTokenMovement(string noteMasterId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowTokenMovement", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowTokenMovementResponse")]
        System.Threading.Tasks.Task<string> getWorkflowTokenMovementAsync(string noteMasterId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/SetWorkflowCustomSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/SetWorkflowCustomSettingsResponse")]
        bool SetWorkflowCustomSettings(DCWorkflow_Custom_Settings arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/SetWorkflowCustomSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/SetWorkflowCustomSettingsResponse")]
        System.Threading.Tasks.Task<bool> SetWorkflowCustomSettingsAsync(DCWorkflow_Custom_Settings arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowCustomSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowCustomSettingsResponse")]
        DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowCustomSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowCustomSettingsResponse")]
        System.Threading.Tasks.Task<DCWorkflow_Custom_Settings[]> getWorkflowCustomSettingsAsync(string Login_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueueWFCustSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueueWFCustSettingsResponse")]
        DC_WCS_Default_Queue[] getQueueWFCustSettings(string L_Id, int wtm_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueueWFCustSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueueWFCustSettingsResponse")]
        System.Threading.Tasks.Task<DC_WCS_Default_Queue[]> getQueueWFCustSettingsAsync(string L_Id, int wtm_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/InsertWorkflowCustomSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/InsertWorkflowCustomSettingResponse")]
        bool InsertWorkflowCustomSetting(string wfID, string L_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/InsertWorkflowCustomSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/InsertWorkflowCustomSettingResponse")]
        System.Threading.Tasks.Task<bool> InsertWorkflowCustomSettingAsync(string wfID, string L_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowCustomSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowCustomSettingResponse")]
        bool DeleteWorkflowCustomSetting(string wfID, string L_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowCustomSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowCustomSettingResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowCustomSettingAsync(string wfID, string L_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowSequenceMasterData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowSequenceMasterDataResponse")]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowSequenceMasterData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowSequenceMasterDataResponse")]
        System.Threading.Tasks.Task<Workflow_Sequence_Master[]> getWorkflowSequenceMasterDataAsync(long workflowid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetWorkflowNames", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetWorkflowNamesResponse")]
        Workflow_ID_Name_Combo[] GetWorkflowNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetWorkflowNames", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetWorkflowNamesResponse")]
        System.Threading.Tasks.Task<Workflow_ID_Name_Combo[]> GetWorkflowNamesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/SetWorkflowSequenceSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/SetWorkflowSequenceSettingResponse")]
        bool SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/SetWorkflowSequenceSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/SetWorkflowSequenceSettingResponse")]
        System.Threading.Tasks.Task<bool> SetWorkflowSequenceSettingAsync(Workflow_Sequence_Master[] arr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowSequenceSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowSequenceSettingResponse")]
        bool DeleteWorkflowSequenceSetting(string WSM_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowSequenceSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/DeleteWorkflowSequenceSettingResponse")]
        System.Threading.Tasks.Task<bool> DeleteWorkflowSequenceSettingAsync(string WSM_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetAllUsers", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetAllUsersResponse")]
        Usergrp1[] GetAllUsers(string WorkflowCode, string selection_level);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetAllUsers", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetAllUsersResponse")]
        System.Threading.Tasks.Task<Usergrp1[]> GetAllUsersAsync(string WorkflowCode, string selection_level);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWSSWorkflowNames", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWSSWorkflowNamesResponse")]
        WSS_LoadWorkflow[] getWSSWorkflowNames(string Selection_key, string selection_level, int wtm_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWSSWorkflowNames", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWSSWorkflowNamesResponse")]
        System.Threading.Tasks.Task<WSS_LoadWorkflow[]> getWSSWorkflowNamesAsync(string Selection_key, string selection_level, int wtm_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/InsertUpdateWorkflowSequenceSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/InsertUpdateWorkflowSequenceSettingsResponse")]
        bool InsertUpdateWorkflowSequenceSettings(Workflow_Sequence_Setting[] wf_seq_settings_records);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/InsertUpdateWorkflowSequenceSettings", ReplyAction="http://tempuri.org/IWorkflowBlotter/InsertUpdateWorkflowSequenceSettingsResponse")]
        System.Threading.Tasks.Task<bool> InsertUpdateWorkflowSequenceSettingsAsync(Workflow_Sequence_Setting[] wf_seq_settings_records);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetUserId", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetUserIdResponse")]
        string GetUserId(string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetUserId", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetUserIdResponse")]
        System.Threading.Tasks.Task<string> GetUserIdAsync(string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetSearchedRef", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetSearchedRefResponse")]
        WorkflowAdvRefSearch[] GetSearchedRef(string refNo, string login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetSearchedRef", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetSearchedRefResponse")]
        System.Threading.Tasks.Task<WorkflowAdvRefSearch[]> GetSearchedRefAsync(string refNo, string login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilterExportToExcel", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilterExportToExcelResponse")]
        string getDataFromUSPCustomFilterExportToExcel(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilterExportToExcel", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDataFromUSPCustomFilterExportToExcelResponse")]
        System.Threading.Tasks.Task<string> getDataFromUSPCustomFilterExportToExcelAsync(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getModeButtonDetails_AddOn", ReplyAction="http://tempuri.org/IWorkflowBlotter/getModeButtonDetails_AddOnResponse")]
        ExeParam[] getModeButtonDetails_AddOn(string functionName, string tokenid, string entityid, long buttonid, bool noteMasterID, string UserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getModeButtonDetails_AddOn", ReplyAction="http://tempuri.org/IWorkflowBlotter/getModeButtonDetails_AddOnResponse")]
        System.Threading.Tasks.Task<ExeParam[]> getModeButtonDetails_AddOnAsync(string functionName, string tokenid, string entityid, long buttonid, bool noteMasterID, string UserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getFavWorkflowList", ReplyAction="http://tempuri.org/IWorkflowBlotter/getFavWorkflowListResponse")]
        WfIdCodeTitleCombo[] getFavWorkflowList(string loginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getFavWorkflowList", ReplyAction="http://tempuri.org/IWorkflowBlotter/getFavWorkflowListResponse")]
        System.Threading.Tasks.Task<WfIdCodeTitleCombo[]> getFavWorkflowListAsync(string loginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWfPersDateRange", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWfPersDateRangeResponse")]
        CommonData[] getWfPersDateRange();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWfPersDateRange", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWfPersDateRangeResponse")]
        System.Threading.Tasks.Task<CommonData[]> getWfPersDateRangeAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWfStatusAlertTypes", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWfStatusAlertTypesResponse")]
        CommonData[] getWfStatusAlertTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWfStatusAlertTypes", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWfStatusAlertTypesResponse")]
        System.Threading.Tasks.Task<CommonData[]> getWfStatusAlertTypesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueuesforToken", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueuesforTokenResponse")]
        TokenQueueStatus[] getQueuesforToken(string TokenId, string loginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getQueuesforToken", ReplyAction="http://tempuri.org/IWorkflowBlotter/getQueuesforTokenResponse")]
        System.Threading.Tasks.Task<TokenQueueStatus[]> getQueuesforTokenAsync(string TokenId, string loginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/pushTokenQueue", ReplyAction="http://tempuri.org/IWorkflowBlotter/pushTokenQueueResponse")]
        TokenQueueStatus[] pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/pushTokenQueue", ReplyAction="http://tempuri.org/IWorkflowBlotter/pushTokenQueueResponse")]
        System.Threading.Tasks.Task<TokenQueueStatus[]> pushTokenQueueAsync(string tokenId, string QI_ID_Current, string login, string remark);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/CheckQueueDuplicate", ReplyAction="http://tempuri.org/IWorkflowBlotter/CheckQueueDuplicateResponse")]
        bool CheckQueueDuplicate(string strQueue, string tokenid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/CheckQueueDuplicate", ReplyAction="http://tempuri.org/IWorkflowBlotter/CheckQueueDuplicateResponse")]
        System.Threading.Tasks.Task<bool> CheckQueueDuplicateAsync(string strQueue, string tokenid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/deletePersonalSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/deletePersonalSettingResponse")]
        bool deletePersonalSetting(string loginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/deletePersonalSetting", ReplyAction="http://tempuri.org/IWorkflowBlotter/deletePersonalSettingResponse")]
        System.Threading.Tasks.Task<bool> deletePersonalSettingAsync(string loginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_Details", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_DetailsResponse")]
        SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Details(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_Details", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_DetailsResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Queue_Background_Action_Execution_Trail[]> getDB_QBA_Execution_Trail_DetailsAsync(long pageNumber, long rowsPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_Particular_Ref_No", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_Particular_Ref_NoResponse")]
        SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Particular_Ref_No(string refNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_Particular_Ref_No", ReplyAction="http://tempuri.org/IWorkflowBlotter/getDB_QBA_Execution_Trail_Particular_Ref_NoResponse")]
        System.Threading.Tasks.Task<SetUp_Report_Queue_Background_Action_Execution_Trail[]> getDB_QBA_Execution_Trail_Particular_Ref_NoAsync(string refNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetAllProductButtons", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetAllProductButtonsResponse")]
        ProductButtons[] GetAllProductButtons(string LoginId, string PelroRioRefNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetAllProductButtons", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetAllProductButtonsResponse")]
        System.Threading.Tasks.Task<ProductButtons[]> GetAllProductButtonsAsync(string LoginId, string PelroRioRefNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getCustomViewData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getCustomViewDataResponse")]
        CustomSettingView[] getCustomViewData(int wtmId, string loginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getCustomViewData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getCustomViewDataResponse")]
        System.Threading.Tasks.Task<CustomSettingView[]> getCustomViewDataAsync(int wtmId, string loginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/setCustomSettingView", ReplyAction="http://tempuri.org/IWorkflowBlotter/setCustomSettingViewResponse")]
        bool setCustomSettingView(int wtmId, string ViewName, string LoginId, string filterString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/setCustomSettingView", ReplyAction="http://tempuri.org/IWorkflowBlotter/setCustomSettingViewResponse")]
        System.Threading.Tasks.Task<bool> setCustomSettingViewAsync(int wtmId, string ViewName, string LoginId, string filterString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetSetWFQueuesToHide", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetSetWFQueuesToHideResponse")]
        WorkflowQueues[] GetSetWFQueuesToHide(string LoginId, string Operation, string queueIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/GetSetWFQueuesToHide", ReplyAction="http://tempuri.org/IWorkflowBlotter/GetSetWFQueuesToHideResponse")]
        System.Threading.Tasks.Task<WorkflowQueues[]> GetSetWFQueuesToHideAsync(string LoginId, string Operation, string queueIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/deleteCsutomView", ReplyAction="http://tempuri.org/IWorkflowBlotter/deleteCsutomViewResponse")]
        bool deleteCsutomView(int wtmId, string ViewName, string LoginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/deleteCsutomView", ReplyAction="http://tempuri.org/IWorkflowBlotter/deleteCsutomViewResponse")]
        System.Threading.Tasks.Task<bool> deleteCsutomViewAsync(int wtmId, string ViewName, string LoginId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getSearchFilterToolTip", ReplyAction="http://tempuri.org/IWorkflowBlotter/getSearchFilterToolTipResponse")]
        CommonData[] getSearchFilterToolTip();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getSearchFilterToolTip", ReplyAction="http://tempuri.org/IWorkflowBlotter/getSearchFilterToolTipResponse")]
        System.Threading.Tasks.Task<CommonData[]> getSearchFilterToolTipAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopPayoffs", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopPayoffsResponse")]
        Payoffs[] getTopPayoffs(string EntityID, string LoginID, string DateFilter, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopPayoffs", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopPayoffsResponse")]
        System.Threading.Tasks.Task<Payoffs[]> getTopPayoffsAsync(string EntityID, string LoginID, string DateFilter, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqBySource", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqBySourceResponse")]
        RFQSource[] getRfqBySource(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqBySource", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqBySourceResponse")]
        System.Threading.Tasks.Task<RFQSource[]> getRfqBySourceAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopCurrencies", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopCurrenciesResponse")]
        TopCurrencies[] getTopCurrencies(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopCurrencies", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopCurrenciesResponse")]
        System.Threading.Tasks.Task<TopCurrencies[]> getTopCurrenciesAsync(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopUnderlyings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopUnderlyingsResponse")]
        TopUnderlyings[] getTopUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopUnderlyings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopUnderlyingsResponse")]
        System.Threading.Tasks.Task<TopUnderlyings[]> getTopUnderlyingsAsync(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqsPerHour", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqsPerHourResponse")]
        RfqsPerHour[] getRfqsPerHour(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqsPerHour", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqsPerHourResponse")]
        System.Threading.Tasks.Task<RfqsPerHour[]> getRfqsPerHourAsync(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqsPerMin", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqsPerMinResponse")]
        RfqsPerMin[] getRfqsPerMin(string EntityID, string LoginID, string CurrentDate, string WTM_Code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqsPerMin", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqsPerMinResponse")]
        System.Threading.Tasks.Task<RfqsPerMin[]> getRfqsPerMinAsync(string EntityID, string LoginID, string CurrentDate, string WTM_Code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqOrderTicketCount", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqOrderTicketCountResponse")]
        RfqOrderTicketCount[] getRfqOrderTicketCount(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRfqOrderTicketCount", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRfqOrderTicketCountResponse")]
        System.Threading.Tasks.Task<RfqOrderTicketCount[]> getRfqOrderTicketCountAsync(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getFranchiseAmt", ReplyAction="http://tempuri.org/IWorkflowBlotter/getFranchiseAmtResponse")]
        FranchiseAmtDetails[] getFranchiseAmt(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getFranchiseAmt", ReplyAction="http://tempuri.org/IWorkflowBlotter/getFranchiseAmtResponse")]
        System.Threading.Tasks.Task<FranchiseAmtDetails[]> getFranchiseAmtAsync(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRecentActivities", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRecentActivitiesResponse")]
        RecentActivitiesDetails[] getRecentActivities(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getRecentActivities", ReplyAction="http://tempuri.org/IWorkflowBlotter/getRecentActivitiesResponse")]
        System.Threading.Tasks.Task<RecentActivitiesDetails[]> getRecentActivitiesAsync(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTileDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTileDetailsResponse")]
        TilesList[] getTileDetails(string UserName, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTileDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTileDetailsResponse")]
        System.Threading.Tasks.Task<TilesList[]> getTileDetailsAsync(string UserName, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTileUserMapping", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTileUserMappingResponse")]
        TilesUserMapping[] getTileUserMapping(string UserName, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTileUserMapping", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTileUserMappingResponse")]
        System.Threading.Tasks.Task<TilesUserMapping[]> getTileUserMappingAsync(string UserName, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/mapTileToUser", ReplyAction="http://tempuri.org/IWorkflowBlotter/mapTileToUserResponse")]
        bool mapTileToUser(string UserName, string Sequence, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/mapTileToUser", ReplyAction="http://tempuri.org/IWorkflowBlotter/mapTileToUserResponse")]
        System.Threading.Tasks.Task<bool> mapTileToUserAsync(string UserName, string Sequence, string EntityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getClientDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getClientDetailsResponse")]
        ClientDetails[] getClientDetails(string EntityId, string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getClientDetails", ReplyAction="http://tempuri.org/IWorkflowBlotter/getClientDetailsResponse")]
        System.Threading.Tasks.Task<ClientDetails[]> getClientDetailsAsync(string EntityId, string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getStatisticsData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getStatisticsDataResponse")]
        WorkflowStats[] getStatisticsData(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getStatisticsData", ReplyAction="http://tempuri.org/IWorkflowBlotter/getStatisticsDataResponse")]
        System.Threading.Tasks.Task<WorkflowStats[]> getStatisticsDataAsync(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getErrorsPerHour", ReplyAction="http://tempuri.org/IWorkflowBlotter/getErrorsPerHourResponse")]
        ErrorsPerHour[] getErrorsPerHour(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getErrorsPerHour", ReplyAction="http://tempuri.org/IWorkflowBlotter/getErrorsPerHourResponse")]
        System.Threading.Tasks.Task<ErrorsPerHour[]> getErrorsPerHourAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopBasketsList", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopBasketsListResponse")]
        TopBaskets[] getTopBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopBasketsList", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopBasketsListResponse")]
        System.Threading.Tasks.Task<TopBaskets[]> getTopBasketsListAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopActiveClients", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopActiveClientsResponse")]
        TopActiveClients[] getTopActiveClients(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopActiveClients", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopActiveClientsResponse")]
        System.Threading.Tasks.Task<TopActiveClients[]> getTopActiveClientsAsync(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopTradedBasketsList", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopTradedBasketsListResponse")]
        TopBaskets[] getTopTradedBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopTradedBasketsList", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopTradedBasketsListResponse")]
        System.Threading.Tasks.Task<TopBaskets[]> getTopTradedBasketsListAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopTradedUnderlyings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopTradedUnderlyingsResponse")]
        TopUnderlyings[] getTopTradedUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getTopTradedUnderlyings", ReplyAction="http://tempuri.org/IWorkflowBlotter/getTopTradedUnderlyingsResponse")]
        System.Threading.Tasks.Task<TopUnderlyings[]> getTopTradedUnderlyingsAsync(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationurl", ReplyAction="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationurlResponse")]
        ExeParam[] getLeftClickOperationurl(string workflow, string userId, string EntityID, string refID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationurl", ReplyAction="http://tempuri.org/IWorkflowBlotter/getLeftClickOperationurlResponse")]
        System.Threading.Tasks.Task<ExeParam[]> getLeftClickOperationurlAsync(string workflow, string userId, string EntityID, string refID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueCounts", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueCountsResponse")]
        WorkflowQueueCount[] getWorkflowQueueCounts(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, string WTMCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueCounts", ReplyAction="http://tempuri.org/IWorkflowBlotter/getWorkflowQueueCountsResponse")]
        System.Threading.Tasks.Task<WorkflowQueueCount[]> getWorkflowQueueCountsAsync(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, string WTMCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getStatisticsData_RFQ", ReplyAction="http://tempuri.org/IWorkflowBlotter/getStatisticsData_RFQResponse")]
        StatisticsData_RFQ[] getStatisticsData_RFQ(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowBlotter/getStatisticsData_RFQ", ReplyAction="http://tempuri.org/IWorkflowBlotter/getStatisticsData_RFQResponse")]
        System.Threading.Tasks.Task<StatisticsData_RFQ[]> getStatisticsData_RFQAsync(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID);
    }
}
