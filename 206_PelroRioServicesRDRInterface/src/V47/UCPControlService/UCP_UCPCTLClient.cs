#pragma warning disable 1591

namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UCP_UCPCTLClient : System.ServiceModel.ClientBase<IUCP_UCPCTL>, IUCP_UCPCTL {
        public UCP_UCPCTLClient() {
        }
        
        public UCP_UCPCTLClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UCP_UCPCTLClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UCP_UCPCTLClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UCP_UCPCTLClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Dropdowns[] NullFunction() {
            return base.Channel.NullFunction();
        }
        
        public System.Threading.Tasks.Task<Dropdowns[]> NullFunctionAsync() {
            return base.Channel.NullFunctionAsync();
        }
        
        public Mod_Schem_Template_StaticData[] GetStaticData_dropdown(string EntityID, string UserGroup, string LoginId, string Application, string UCPMode) {
            return base.Channel.GetStaticData_dropdown(EntityID, UserGroup, LoginId, Application, UCPMode);
        }
        
        public System.Threading.Tasks.Task<Mod_Schem_Template_StaticData[]> GetStaticData_dropdownAsync(string EntityID, string UserGroup, string LoginId, string Application, string UCPMode) {
            return base.Channel.GetStaticData_dropdownAsync(EntityID, UserGroup, LoginId, Application, UCPMode);
        }
        
        public string GetTotalNominalAmount(string notemasterid) {
            return base.Channel.GetTotalNominalAmount(notemasterid);
        }
        
        public System.Threading.Tasks.Task<string> GetTotalNominalAmountAsync(string notemasterid) {
            return base.Channel.GetTotalNominalAmountAsync(notemasterid);
        }
        
        public ZoneDetails[] GetUCPZoneDetails(string templateid, string Application_Type, string LayoutStyle) {
            return base.Channel.GetUCPZoneDetails(templateid, Application_Type, LayoutStyle);
        }
        
        public System.Threading.Tasks.Task<ZoneDetails[]> GetUCPZoneDetailsAsync(string templateid, string Application_Type, string LayoutStyle) {
            return base.Channel.GetUCPZoneDetailsAsync(templateid, Application_Type, LayoutStyle);
        }
        
        public string GetQueueName(long iQueueId, long iNoteMasterId, long iTokenId) {
            return base.Channel.GetQueueName(iQueueId, iNoteMasterId, iTokenId);
        }
        
        public System.Threading.Tasks.Task<string> GetQueueNameAsync(long iQueueId, long iNoteMasterId, long iTokenId) {
            return base.Channel.GetQueueNameAsync(iQueueId, iNoteMasterId, iTokenId);
        }
        
        public WFLDynamicButtons[] GetUCPWFLDynamicButtons(string QueueId, string QueueName, string UserGroup) {
            return base.Channel.GetUCPWFLDynamicButtons(QueueId, QueueName, UserGroup);
        }
        
        public System.Threading.Tasks.Task<WFLDynamicButtons[]> GetUCPWFLDynamicButtonsAsync(string QueueId, string QueueName, string UserGroup) {
            return base.Channel.GetUCPWFLDynamicButtonsAsync(QueueId, QueueName, UserGroup);
        }
        
        public string CheckAmendStatus(long iNoteMasterId, string Type, long TokenId, System.DateTime TranchOpenTime) {
            return base.Channel.CheckAmendStatus(iNoteMasterId, Type, TokenId, TranchOpenTime);
        }
        
        public System.Threading.Tasks.Task<string> CheckAmendStatusAsync(long iNoteMasterId, string Type, long TokenId, System.DateTime TranchOpenTime) {
            return base.Channel.CheckAmendStatusAsync(iNoteMasterId, Type, TokenId, TranchOpenTime);
        }
        
        public string ConvertJSONToXML(string inputJSONStr, string templateCode, string loginId) {
            return base.Channel.ConvertJSONToXML(inputJSONStr, templateCode, loginId);
        }
        
        public System.Threading.Tasks.Task<string> ConvertJSONToXMLAsync(string inputJSONStr, string templateCode, string loginId) {
            return base.Channel.ConvertJSONToXMLAsync(inputJSONStr, templateCode, loginId);
        }
        
        public DCMergedTemplateRelatedMappingResponse GetTemplateRelatedMappingMergedDataContract(DCTemplateRelatedMapping oDCTemplateRelatedMapping) {
            return base.Channel.GetTemplateRelatedMappingMergedDataContract(oDCTemplateRelatedMapping);
        }
        
        public System.Threading.Tasks.Task<DCMergedTemplateRelatedMappingResponse> GetTemplateRelatedMappingMergedDataContractAsync(DCTemplateRelatedMapping oDCTemplateRelatedMapping) {
            return base.Channel.GetTemplateRelatedMappingMergedDataContractAsync(oDCTemplateRelatedMapping);
        }
        
        public EntityData[] GetEntity(string StrUserID) {
            return base.Channel.GetEntity(StrUserID);
        }
        
        public System.Threading.Tasks.Task<EntityData[]> GetEntityAsync(string StrUserID) {
            return base.Channel.GetEntityAsync(StrUserID);
        }
        
        public string GetUserGroup(string sLogin) {
            return base.Channel.GetUserGroup(sLogin);
        }
        
        public System.Threading.Tasks.Task<string> GetUserGroupAsync(string sLogin) {
            return base.Channel.GetUserGroupAsync(sLogin);
        }
        
        public ProductClassData[] GetProductClass(string sUserGroup, string sUCPMode, string LoginID, string iEntityId) {
            return base.Channel.GetProductClass(sUserGroup, sUCPMode, LoginID, iEntityId);
        }
        
        public System.Threading.Tasks.Task<ProductClassData[]> GetProductClassAsync(string sUserGroup, string sUCPMode, string LoginID, string iEntityId) {
            return base.Channel.GetProductClassAsync(sUserGroup, sUCPMode, LoginID, iEntityId);
        }
        
        public SchemeData[] GetScheme(string getLoginFvtsTemplates, string StrMode, string StrUserID, string sModuleId, string sUserGroup, string iEntityId) {
            return base.Channel.GetScheme(getLoginFvtsTemplates, StrMode, StrUserID, sModuleId, sUserGroup, iEntityId);
        }
        
        public System.Threading.Tasks.Task<SchemeData[]> GetSchemeAsync(string getLoginFvtsTemplates, string StrMode, string StrUserID, string sModuleId, string sUserGroup, string iEntityId) {
            return base.Channel.GetSchemeAsync(getLoginFvtsTemplates, StrMode, StrUserID, sModuleId, sUserGroup, iEntityId);
        }
        
        public TemplateData[] GetTemplate(string getLogInFvtsTemplate, long I_lngScheme_ID, string StrMode, string StrUserID, string sUserGroup, string sControlType, string iEntityId) {
            return base.Channel.GetTemplate(getLogInFvtsTemplate, I_lngScheme_ID, StrMode, StrUserID, sUserGroup, sControlType, iEntityId);
        }
        
        public System.Threading.Tasks.Task<TemplateData[]> GetTemplateAsync(string getLogInFvtsTemplate, long I_lngScheme_ID, string StrMode, string StrUserID, string sUserGroup, string sControlType, string iEntityId) {
            return base.Channel.GetTemplateAsync(getLogInFvtsTemplate, I_lngScheme_ID, StrMode, StrUserID, sUserGroup, sControlType, iEntityId);
        }
        
        public MappedTabsDetails[] GetMappedTabsDetails(string sTemplateId, string sQueueId, string sMode, string sUserGroup, string User_ID) {
            return base.Channel.GetMappedTabsDetails(sTemplateId, sQueueId, sMode, sUserGroup, User_ID);
        }
        
        public System.Threading.Tasks.Task<MappedTabsDetails[]> GetMappedTabsDetailsAsync(string sTemplateId, string sQueueId, string sMode, string sUserGroup, string User_ID) {
            return base.Channel.GetMappedTabsDetailsAsync(sTemplateId, sQueueId, sMode, sUserGroup, User_ID);
        }
        
        public EditRights[] GetEditRightsInfo(long iTemplateId, long iQueueId, string sEditGroups, string sUserGroupName, string g_strMode, string Type, string LoginID, string iEntityId, string iSubTemplateId) {
            return base.Channel.GetEditRightsInfo(iTemplateId, iQueueId, sEditGroups, sUserGroupName, g_strMode, Type, LoginID, iEntityId, iSubTemplateId);
        }
        
        public System.Threading.Tasks.Task<EditRights[]> GetEditRightsInfoAsync(long iTemplateId, long iQueueId, string sEditGroups, string sUserGroupName, string g_strMode, string Type, string LoginID, string iEntityId, string iSubTemplateId) {
            return base.Channel.GetEditRightsInfoAsync(iTemplateId, iQueueId, sEditGroups, sUserGroupName, g_strMode, Type, LoginID, iEntityId, iSubTemplateId);
        }
        
        public FieldDetails[] ReadFieldDetails(ReadDataRequest iDataRequest) {
            return base.Channel.ReadFieldDetails(iDataRequest);
        }
        
        public System.Threading.Tasks.Task<FieldDetails[]> ReadFieldDetailsAsync(ReadDataRequest iDataRequest) {
            return base.Channel.ReadFieldDetailsAsync(iDataRequest);
        }
        
        public FunctionData[] GetFunctionDetails(long iTemplateId) {
            return base.Channel.GetFunctionDetails(iTemplateId);
        }
        
        public System.Threading.Tasks.Task<FunctionData[]> GetFunctionDetailsAsync(long iTemplateId) {
            return base.Channel.GetFunctionDetailsAsync(iTemplateId);
        }
        
        public InterSectionMapping[] GetIntersectionMappingDetails(long iTemplateId) {
            return base.Channel.GetIntersectionMappingDetails(iTemplateId);
        }
        
        public System.Threading.Tasks.Task<InterSectionMapping[]> GetIntersectionMappingDetailsAsync(long iTemplateId) {
            return base.Channel.GetIntersectionMappingDetailsAsync(iTemplateId);
        }
        
        public CustGridDynamicColumnDetails[] GetCustomerGridDynamicColumnDetails(long iTemplateId) {
            return base.Channel.GetCustomerGridDynamicColumnDetails(iTemplateId);
        }
        
        public System.Threading.Tasks.Task<CustGridDynamicColumnDetails[]> GetCustomerGridDynamicColumnDetailsAsync(long iTemplateId) {
            return base.Channel.GetCustomerGridDynamicColumnDetailsAsync(iTemplateId);
        }
        
        public CustGridDynamicColumnDetails[] GetCustomerGridColumnDetails(long iTemplateId) {
            return base.Channel.GetCustomerGridColumnDetails(iTemplateId);
        }
        
        public System.Threading.Tasks.Task<CustGridDynamicColumnDetails[]> GetCustomerGridColumnDetailsAsync(long iTemplateId) {
            return base.Channel.GetCustomerGridColumnDetailsAsync(iTemplateId);
        }
        
        public UDFData[] GetCustomerNames(string iEntityId, string QueryString, string LoginID) {
            return base.Channel.GetCustomerNames(iEntityId, QueryString, LoginID);
        }
        
        public System.Threading.Tasks.Task<UDFData[]> GetCustomerNamesAsync(string iEntityId, string QueryString, string LoginID) {
            return base.Channel.GetCustomerNamesAsync(iEntityId, QueryString, LoginID);
        }
        
        public UDFData[] GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId, string sLoginID) {
            return base.Channel.GetUDFFieldDropdownValues(iEntityId, iNoteMasterId, sLoginID);
        }
        
        public System.Threading.Tasks.Task<UDFData[]> GetUDFFieldDropdownValuesAsync(long iEntityId, long iNoteMasterId, string sLoginID) {
            return base.Channel.GetUDFFieldDropdownValuesAsync(iEntityId, iNoteMasterId, sLoginID);
        }
        
        public UDFDataForUNWIND[] GetUDFFieldDropdownValuesForUNWIND(long iEntityId, long iNoteMasterId) {
            return base.Channel.GetUDFFieldDropdownValuesForUNWIND(iEntityId, iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<UDFDataForUNWIND[]> GetUDFFieldDropdownValuesForUNWINDAsync(long iEntityId, long iNoteMasterId) {
            return base.Channel.GetUDFFieldDropdownValuesForUNWINDAsync(iEntityId, iNoteMasterId);
        }
        
        public UDFData[] GetCommonDataDropdownValues() {
            return base.Channel.GetCommonDataDropdownValues();
        }
        
        public System.Threading.Tasks.Task<UDFData[]> GetCommonDataDropdownValuesAsync() {
            return base.Channel.GetCommonDataDropdownValuesAsync();
        }
        
        public RuleScheduleDetails[] GetRuleSchedule(long iTemplateId, string sActionType, System.Data.DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRuleSchedule(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public System.Threading.Tasks.Task<RuleScheduleDetails[]> GetRuleScheduleAsync(long iTemplateId, string sActionType, System.Data.DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRuleScheduleAsync(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public RuleScheduleDetails[] GetRuleScheduleWrapper(long iTemplateId, string sActionType, UCPAppTablesData[] dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRuleScheduleWrapper(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public System.Threading.Tasks.Task<RuleScheduleDetails[]> GetRuleScheduleWrapperAsync(long iTemplateId, string sActionType, UCPAppTablesData[] dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRuleScheduleWrapperAsync(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public ProductScheduleDetails[] GetProductScheduleWrapper(long iTemplateId, string sActionType, UCPAppTablesData[] dtAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetProductScheduleWrapper(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public System.Threading.Tasks.Task<ProductScheduleDetails[]> GetProductScheduleWrapperAsync(long iTemplateId, string sActionType, UCPAppTablesData[] dtAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetProductScheduleWrapperAsync(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public System.Data.DataTable GetRevisedRuleMasterDetails(long iTemplateId, string sActionType, System.Data.DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRevisedRuleMasterDetails(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataTable> GetRevisedRuleMasterDetailsAsync(long iTemplateId, string sActionType, System.Data.DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRevisedRuleMasterDetailsAsync(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public RevisedRuleMasterDetails[] GetRevisedRuleMasterDetailsWrapper(long iTemplateId, string sActionType, UCPAppTablesData[] dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRevisedRuleMasterDetailsWrapper(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public System.Threading.Tasks.Task<RevisedRuleMasterDetails[]> GetRevisedRuleMasterDetailsWrapperAsync(long iTemplateId, string sActionType, UCPAppTablesData[] dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID) {
            return base.Channel.GetRevisedRuleMasterDetailsWrapperAsync(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID);
        }
        
        public StaticData[] GetStaticData(long NotMasterId) {
            return base.Channel.GetStaticData(NotMasterId);
        }
        
        public System.Threading.Tasks.Task<StaticData[]> GetStaticDataAsync(long NotMasterId) {
            return base.Channel.GetStaticDataAsync(NotMasterId);
        }
        
        public PushTokenResponse PushToken(PushTokenRequest iPushTokenRequest) {
            return base.Channel.PushToken(iPushTokenRequest);
        }
        
        public System.Threading.Tasks.Task<PushTokenResponse> PushTokenAsync(PushTokenRequest iPushTokenRequest) {
            return base.Channel.PushTokenAsync(iPushTokenRequest);
        }
        
        public PushTokenResponse PushToken_Schedule(PushTokenRequest iPushTokenRequest) {
            return base.Channel.PushToken_Schedule(iPushTokenRequest);
        }
        
        public System.Threading.Tasks.Task<PushTokenResponse> PushToken_ScheduleAsync(PushTokenRequest iPushTokenRequest) {
            return base.Channel.PushToken_ScheduleAsync(iPushTokenRequest);
        }
        
        public bool PushTokenInterface(PushTokenRequest iPushTokenRequest, string iButtonID) {
            return base.Channel.PushTokenInterface(iPushTokenRequest, iButtonID);
        }
        
        public System.Threading.Tasks.Task<bool> PushTokenInterfaceAsync(PushTokenRequest iPushTokenRequest, string iButtonID) {
            return base.Channel.PushTokenInterfaceAsync(iPushTokenRequest, iButtonID);
        }
        
        public PushTokenResponse WFLButtonSPAction(PushTokenRequest iPushTokenRequest) {
            return base.Channel.WFLButtonSPAction(iPushTokenRequest);
        }
        
        public System.Threading.Tasks.Task<PushTokenResponse> WFLButtonSPActionAsync(PushTokenRequest iPushTokenRequest) {
            return base.Channel.WFLButtonSPActionAsync(iPushTokenRequest);
        }
        
        public bool InsertToken(int iNoteMasterID, string sUserID) {
            return base.Channel.InsertToken(iNoteMasterID, sUserID);
        }
        
        public System.Threading.Tasks.Task<bool> InsertTokenAsync(int iNoteMasterID, string sUserID) {
            return base.Channel.InsertTokenAsync(iNoteMasterID, sUserID);
        }
        
        public bool InsertMutationSchedule(long iNoteMasterId, MutatingSchedule[] oMutation, string sUserName) {
            return base.Channel.InsertMutationSchedule(iNoteMasterId, oMutation, sUserName);
        }
        
        public System.Threading.Tasks.Task<bool> InsertMutationScheduleAsync(long iNoteMasterId, MutatingSchedule[] oMutation, string sUserName) {
            return base.Channel.InsertMutationScheduleAsync(iNoteMasterId, oMutation, sUserName);
        }
        
        public StaticData[] GetSchemeCodeFromTemplateCode(string sTemplateCode) {
            return base.Channel.GetSchemeCodeFromTemplateCode(sTemplateCode);
        }
        
        public System.Threading.Tasks.Task<StaticData[]> GetSchemeCodeFromTemplateCodeAsync(string sTemplateCode) {
            return base.Channel.GetSchemeCodeFromTemplateCodeAsync(sTemplateCode);
        }
        
        public string GetLatestTokenId(string NoteMasterID, string UserID) {
            return base.Channel.GetLatestTokenId(NoteMasterID, UserID);
        }
        
        public System.Threading.Tasks.Task<string> GetLatestTokenIdAsync(string NoteMasterID, string UserID) {
            return base.Channel.GetLatestTokenIdAsync(NoteMasterID, UserID);
        }
        
        public string GetLatestQueueId(string NoteMasterID, string UserID, string TokenID) {
            return base.Channel.GetLatestQueueId(NoteMasterID, UserID, TokenID);
        }
        
        public System.Threading.Tasks.Task<string> GetLatestQueueIdAsync(string NoteMasterID, string UserID, string TokenID) {
            return base.Channel.GetLatestQueueIdAsync(NoteMasterID, UserID, TokenID);
        }
        
        public RMDetails[] GetRMListFromLogin(int iEntityID, int iCustId, string strUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID) {
            return base.Channel.GetRMListFromLogin(iEntityID, iCustId, strUCPEnableLRCMapping, sUCPAllowCrossEntityLRMapping, sUserID);
        }
        
        public System.Threading.Tasks.Task<RMDetails[]> GetRMListFromLoginAsync(int iEntityID, int iCustId, string strUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID) {
            return base.Channel.GetRMListFromLoginAsync(iEntityID, iCustId, strUCPEnableLRCMapping, sUCPAllowCrossEntityLRMapping, sUserID);
        }
        
        public BookData[] GetBooks(int iEntityId, int iRMId, string sUCPAllowCrossEntityLRMapping) {
            return base.Channel.GetBooks(iEntityId, iRMId, sUCPAllowCrossEntityLRMapping);
        }
        
        public System.Threading.Tasks.Task<BookData[]> GetBooksAsync(int iEntityId, int iRMId, string sUCPAllowCrossEntityLRMapping) {
            return base.Channel.GetBooksAsync(iEntityId, iRMId, sUCPAllowCrossEntityLRMapping);
        }
        
        public SubTemplateData[] GetSubTemplate(string strTemplateId) {
            return base.Channel.GetSubTemplate(strTemplateId);
        }
        
        public System.Threading.Tasks.Task<SubTemplateData[]> GetSubTemplateAsync(string strTemplateId) {
            return base.Channel.GetSubTemplateAsync(strTemplateId);
        }
        
        public string GetMappedGroup(string strQueueId, string strTemplateId) {
            return base.Channel.GetMappedGroup(strQueueId, strTemplateId);
        }
        
        public System.Threading.Tasks.Task<string> GetMappedGroupAsync(string strQueueId, string strTemplateId) {
            return base.Channel.GetMappedGroupAsync(strQueueId, strTemplateId);
        }
        
        public DealDetails[] GetDealDetails(string NoteMasterId, string NoteDealId, string strPageNo) {
            return base.Channel.GetDealDetails(NoteMasterId, NoteDealId, strPageNo);
        }
        
        public System.Threading.Tasks.Task<DealDetails[]> GetDealDetailsAsync(string NoteMasterId, string NoteDealId, string strPageNo) {
            return base.Channel.GetDealDetailsAsync(NoteMasterId, NoteDealId, strPageNo);
        }
        
        public ConfigDataMember[] ReadConfigs(int iEntityId) {
            return base.Channel.ReadConfigs(iEntityId);
        }
        
        public System.Threading.Tasks.Task<ConfigDataMember[]> ReadConfigsAsync(int iEntityId) {
            return base.Channel.ReadConfigsAsync(iEntityId);
        }
        
        public bool InsertRuleSchedule(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule, string sUserName, string sInsertUpdateMode) {
            return base.Channel.InsertRuleSchedule(iNoteMasterId, oRuleSchedule, sUserName, sInsertUpdateMode);
        }
        
        public System.Threading.Tasks.Task<bool> InsertRuleScheduleAsync(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule, string sUserName, string sInsertUpdateMode) {
            return base.Channel.InsertRuleScheduleAsync(iNoteMasterId, oRuleSchedule, sUserName, sInsertUpdateMode);
        }
        
        public string GetDynamicNoteDealsValues(long iNoteMasterID, string sNoteDealId) {
            return base.Channel.GetDynamicNoteDealsValues(iNoteMasterID, sNoteDealId);
        }
        
        public System.Threading.Tasks.Task<string> GetDynamicNoteDealsValuesAsync(long iNoteMasterID, string sNoteDealId) {
            return base.Channel.GetDynamicNoteDealsValuesAsync(iNoteMasterID, sNoteDealId);
        }
        
        public ProductDetailsResponse[] InsertALL(ProductDetailsRequest[] oProductData, UCPAppTablesData[] oAppTableData, DynamicCustGridData[] odynamicCustGridData, LegDetails[] oLegDetails, SubscriptionData[] oSubScription, MutatingSchedule[] oMutatingSchedule, RuleScheduleDetails[] oRuleSchedule, PackageSchedule[] oPackageSchedule, string sEntryMode, string sInsertUpdate, string isScheduleChanged, string sUserID, ProductScheduleDetails[] oProductSchedule, PushTokenRequest[] oPushTokenRequest, System.Data.DataTable dtScheduleExcel) {
            return base.Channel.InsertALL(oProductData, oAppTableData, odynamicCustGridData, oLegDetails, oSubScription, oMutatingSchedule, oRuleSchedule, oPackageSchedule, sEntryMode, sInsertUpdate, isScheduleChanged, sUserID, oProductSchedule, oPushTokenRequest, dtScheduleExcel);
        }
        
        public System.Threading.Tasks.Task<ProductDetailsResponse[]> InsertALLAsync(ProductDetailsRequest[] oProductData, UCPAppTablesData[] oAppTableData, DynamicCustGridData[] odynamicCustGridData, LegDetails[] oLegDetails, SubscriptionData[] oSubScription, MutatingSchedule[] oMutatingSchedule, RuleScheduleDetails[] oRuleSchedule, PackageSchedule[] oPackageSchedule, string sEntryMode, string sInsertUpdate, string isScheduleChanged, string sUserID, ProductScheduleDetails[] oProductSchedule, PushTokenRequest[] oPushTokenRequest, System.Data.DataTable dtScheduleExcel) {
            return base.Channel.InsertALLAsync(oProductData, oAppTableData, odynamicCustGridData, oLegDetails, oSubScription, oMutatingSchedule, oRuleSchedule, oPackageSchedule, sEntryMode, sInsertUpdate, isScheduleChanged, sUserID, oProductSchedule, oPushTokenRequest, dtScheduleExcel);
        }
        
        public string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam) {
            return base.Channel.ExecuteFunction(strFunctionName, strDBName, strFunctionOutputForm, strParam);
        }
        
        public System.Threading.Tasks.Task<string> ExecuteFunctionAsync(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam) {
            return base.Channel.ExecuteFunctionAsync(strFunctionName, strDBName, strFunctionOutputForm, strParam);
        }
        
        public WFLDynamicButtons[] GetQueueButtonDetails(string QueueId, string QueueName, string UserGroup) {
            return base.Channel.GetQueueButtonDetails(QueueId, QueueName, UserGroup);
        }
        
        public System.Threading.Tasks.Task<WFLDynamicButtons[]> GetQueueButtonDetailsAsync(string QueueId, string QueueName, string UserGroup) {
            return base.Channel.GetQueueButtonDetailsAsync(QueueId, QueueName, UserGroup);
        }
        
        public CustomerGridProperties[] GetCustGridDetails(int itemplateID, string strMode) {
            return base.Channel.GetCustGridDetails(itemplateID, strMode);
        }
        
        public System.Threading.Tasks.Task<CustomerGridProperties[]> GetCustGridDetailsAsync(int itemplateID, string strMode) {
            return base.Channel.GetCustGridDetailsAsync(itemplateID, strMode);
        }
        
        public InterSectionFieldsStaticData[] GetInterSectionStaticData(string sMode) {
            return base.Channel.GetInterSectionStaticData(sMode);
        }
        
        public System.Threading.Tasks.Task<InterSectionFieldsStaticData[]> GetInterSectionStaticDataAsync(string sMode) {
            return base.Channel.GetInterSectionStaticDataAsync(sMode);
        }
        
        public MutatingSchedule[] GetMutationHistory(int iNoteMasterId) {
            return base.Channel.GetMutationHistory(iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<MutatingSchedule[]> GetMutationHistoryAsync(int iNoteMasterId) {
            return base.Channel.GetMutationHistoryAsync(iNoteMasterId);
        }
        
        public FieldTabMapping[] GetFieldTabMapping(int iTemplateID) {
            return base.Channel.GetFieldTabMapping(iTemplateID);
        }
        
        public System.Threading.Tasks.Task<FieldTabMapping[]> GetFieldTabMappingAsync(int iTemplateID) {
            return base.Channel.GetFieldTabMappingAsync(iTemplateID);
        }
        
        public DSNFunctionExecution[] FunctionExecution() {
            return base.Channel.FunctionExecution();
        }
        
        public System.Threading.Tasks.Task<DSNFunctionExecution[]> FunctionExecutionAsync() {
            return base.Channel.FunctionExecutionAsync();
        }
        
        public FieldDetails[] ReadCustomTabDetails(long iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId, string LoginID, string iEntityId, string iSubTemplateId) {
            return base.Channel.ReadCustomTabDetails(iTemplateId, UCPMODE, sEditModeMappedTOWFBMST, sUserGroup, sQueueId, LoginID, iEntityId, iSubTemplateId);
        }
        
        public System.Threading.Tasks.Task<FieldDetails[]> ReadCustomTabDetailsAsync(long iTemplateId, string UCPMODE, string sEditModeMappedTOWFBMST, string sUserGroup, long sQueueId, string LoginID, string iEntityId, string iSubTemplateId) {
            return base.Channel.ReadCustomTabDetailsAsync(iTemplateId, UCPMODE, sEditModeMappedTOWFBMST, sUserGroup, sQueueId, LoginID, iEntityId, iSubTemplateId);
        }
        
        public CustomTabCount[] GetCustomTabCount(long iTemplateId) {
            return base.Channel.GetCustomTabCount(iTemplateId);
        }
        
        public System.Threading.Tasks.Task<CustomTabCount[]> GetCustomTabCountAsync(long iTemplateId) {
            return base.Channel.GetCustomTabCountAsync(iTemplateId);
        }
        
        public string GetMaxCountForLegCount(string iNoteMasterId) {
            return base.Channel.GetMaxCountForLegCount(iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<string> GetMaxCountForLegCountAsync(string iNoteMasterId) {
            return base.Channel.GetMaxCountForLegCountAsync(iNoteMasterId);
        }
        
        public string GetRFQDetails(long iRFQID) {
            return base.Channel.GetRFQDetails(iRFQID);
        }
        
        public System.Threading.Tasks.Task<string> GetRFQDetailsAsync(long iRFQID) {
            return base.Channel.GetRFQDetailsAsync(iRFQID);
        }
        
        public StaticData[] GetStaticDetailsFromTemplate(string TemplateCode) {
            return base.Channel.GetStaticDetailsFromTemplate(TemplateCode);
        }
        
        public System.Threading.Tasks.Task<StaticData[]> GetStaticDetailsFromTemplateAsync(string TemplateCode) {
            return base.Channel.GetStaticDetailsFromTemplateAsync(TemplateCode);
        }
        
        public UCPAppTablesData[] GetAppTableDetails(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID) {
            return base.Channel.GetAppTableDetails(iTemplateSrNo, sTemplateCode, iTemplateId, sEntityID);
        }
        
        public System.Threading.Tasks.Task<UCPAppTablesData[]> GetAppTableDetailsAsync(long iTemplateSrNo, string sTemplateCode, int iTemplateId, long sEntityID) {
            return base.Channel.GetAppTableDetailsAsync(iTemplateSrNo, sTemplateCode, iTemplateId, sEntityID);
        }
        
        public InterSectionMapping[] GetUCPToOtherControlIntersectionMapping(int TemplateId, string ApplicationControlType) {
            return base.Channel.GetUCPToOtherControlIntersectionMapping(TemplateId, ApplicationControlType);
        }
        
        public System.Threading.Tasks.Task<InterSectionMapping[]> GetUCPToOtherControlIntersectionMappingAsync(int TemplateId, string ApplicationControlType) {
            return base.Channel.GetUCPToOtherControlIntersectionMappingAsync(TemplateId, ApplicationControlType);
        }
        
        public string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters) {
            return base.Channel.ExecuteStoredProc(sFunctionName, sDBname, sParameters);
        }
        
        public System.Threading.Tasks.Task<string> ExecuteStoredProcAsync(string sFunctionName, string sDBname, string sParameters) {
            return base.Channel.ExecuteStoredProcAsync(sFunctionName, sDBname, sParameters);
        }
        
        public ProductRecipeDetails[] GetRecipeMapping(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType) {
            return base.Channel.GetRecipeMapping(iParentTemplateId, iChildTemplateId, iTemplateSeq, sRecipeType);
        }
        
        public System.Threading.Tasks.Task<ProductRecipeDetails[]> GetRecipeMappingAsync(int iParentTemplateId, int iChildTemplateId, int iTemplateSeq, string sRecipeType) {
            return base.Channel.GetRecipeMappingAsync(iParentTemplateId, iChildTemplateId, iTemplateSeq, sRecipeType);
        }
        
        public string GetAppTableDatainXMLFormat(int iTemplateSrNo, string sTemplateCode, long sEntityID) {
            return base.Channel.GetAppTableDatainXMLFormat(iTemplateSrNo, sTemplateCode, sEntityID);
        }
        
        public System.Threading.Tasks.Task<string> GetAppTableDatainXMLFormatAsync(int iTemplateSrNo, string sTemplateCode, long sEntityID) {
            return base.Channel.GetAppTableDatainXMLFormatAsync(iTemplateSrNo, sTemplateCode, sEntityID);
        }
        
        public string GetRecipeFlag(int iNoteMasterId) {
            return base.Channel.GetRecipeFlag(iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<string> GetRecipeFlagAsync(int iNoteMasterId) {
            return base.Channel.GetRecipeFlagAsync(iNoteMasterId);
        }
        
        public bool UpdateRecipeFlagAfterChildCreation(int iNoteMasterId) {
            return base.Channel.UpdateRecipeFlagAfterChildCreation(iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateRecipeFlagAfterChildCreationAsync(int iNoteMasterId) {
            return base.Channel.UpdateRecipeFlagAfterChildCreationAsync(iNoteMasterId);
        }
        
        public bool UpdatePricingFlag() {
            return base.Channel.UpdatePricingFlag();
        }
        
        public System.Threading.Tasks.Task<bool> UpdatePricingFlagAsync() {
            return base.Channel.UpdatePricingFlagAsync();
        }
        
        public string GenerateFilesFromByte(byte[] FileData, long ientity, string name, string strTemplateCode) {
            return base.Channel.GenerateFilesFromByte(FileData, ientity, name, strTemplateCode);
        }
        
        public System.Threading.Tasks.Task<string> GenerateFilesFromByteAsync(byte[] FileData, long ientity, string name, string strTemplateCode) {
            return base.Channel.GenerateFilesFromByteAsync(FileData, ientity, name, strTemplateCode);
        }
        
        public StaticAccessMatrix[] GetStaticAccessMatrixData(string UserGroup, string LoginID, string EntityID) {
            return base.Channel.GetStaticAccessMatrixData(UserGroup, LoginID, EntityID);
        }
        
        public System.Threading.Tasks.Task<StaticAccessMatrix[]> GetStaticAccessMatrixDataAsync(string UserGroup, string LoginID, string EntityID) {
            return base.Channel.GetStaticAccessMatrixDataAsync(UserGroup, LoginID, EntityID);
        }
        
        public ProductRecipeInstance[] GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode, string sRecipeType, string sDealSavingMode, string sWFButton) {
            return base.Channel.GetChildTemplates(iTemplateId, sFieldType, sROHMode, sRecipeType, sDealSavingMode, sWFButton);
        }
        
        public System.Threading.Tasks.Task<ProductRecipeInstance[]> GetChildTemplatesAsync(int iTemplateId, string sFieldType, string sROHMode, string sRecipeType, string sDealSavingMode, string sWFButton) {
            return base.Channel.GetChildTemplatesAsync(iTemplateId, sFieldType, sROHMode, sRecipeType, sDealSavingMode, sWFButton);
        }
        
        public PayoffData[] getPayoffData(int itemplateID) {
            return base.Channel.getPayoffData(itemplateID);
        }
        
        public System.Threading.Tasks.Task<PayoffData[]> getPayoffDataAsync(int itemplateID) {
            return base.Channel.getPayoffDataAsync(itemplateID);
        }
        
        public PayOfDataContract[] GetPayOfPdf(int TemplateId, int iEntityID) {
            return base.Channel.GetPayOfPdf(TemplateId, iEntityID);
        }
        
        public System.Threading.Tasks.Task<PayOfDataContract[]> GetPayOfPdfAsync(int TemplateId, int iEntityID) {
            return base.Channel.GetPayOfPdfAsync(TemplateId, iEntityID);
        }
        
        public FunctionNameProtoType[] GetFunctionNameProtoType(string sFunctionName, string sDBName) {
            return base.Channel.GetFunctionNameProtoType(sFunctionName, sDBName);
        }
        
        public System.Threading.Tasks.Task<FunctionNameProtoType[]> GetFunctionNameProtoTypeAsync(string sFunctionName, string sDBName) {
            return base.Channel.GetFunctionNameProtoTypeAsync(sFunctionName, sDBName);
        }
        
        public string GetELNOrderDetails(long iQuoteRequestId) {
            return base.Channel.GetELNOrderDetails(iQuoteRequestId);
        }
        
        public System.Threading.Tasks.Task<string> GetELNOrderDetailsAsync(long iQuoteRequestId) {
            return base.Channel.GetELNOrderDetailsAsync(iQuoteRequestId);
        }
        
        public string GetELNOrderDetailsPool(long iQuoteRequestId) {
            return base.Channel.GetELNOrderDetailsPool(iQuoteRequestId);
        }
        
        public System.Threading.Tasks.Task<string> GetELNOrderDetailsPoolAsync(long iQuoteRequestId) {
            return base.Channel.GetELNOrderDetailsPoolAsync(iQuoteRequestId);
        }
        
        public int GetRecipeMappingForOrderMode(int parentTemplateID) {
            return base.Channel.GetRecipeMappingForOrderMode(parentTemplateID);
        }
        
        public System.Threading.Tasks.Task<int> GetRecipeMappingForOrderModeAsync(int parentTemplateID) {
            return base.Channel.GetRecipeMappingForOrderModeAsync(parentTemplateID);
        }

        public InterfaceLinkData[] GetInterfaceLinkFieldName(int Template_ID)
        {
            return base.Channel.GetInterfaceLinkFieldName(Template_ID);
        }

        public System.Threading.Tasks.Task<InterfaceLinkData[]> GetInterfaceLinkFieldNameAsync(int Template_ID)
        {
            return base.Channel.GetInterfaceLinkFieldNameAsync(Template_ID);
        }
        
        public long IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID) {
            return base.Channel.IsMigrationAmendMode(FieldName, Values, Template_ID, Template_Code, sEntityID);
        }
        
        public System.Threading.Tasks.Task<long> IsMigrationAmendModeAsync(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID) {
            return base.Channel.IsMigrationAmendModeAsync(FieldName, Values, Template_ID, Template_Code, sEntityID);
        }
        
        public string GetSimulationData(int iNoteMasterId) {
            return base.Channel.GetSimulationData(iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<string> GetSimulationDataAsync(int iNoteMasterId) {
            return base.Channel.GetSimulationDataAsync(iNoteMasterId);
        }
        
        public bool Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO) {
            return base.Channel.Insert_MGR_control_Summary(UMCSDTO);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_MGR_control_SummaryAsync(UCP_MGR_control_SummaryDTO UMCSDTO) {
            return base.Channel.Insert_MGR_control_SummaryAsync(UMCSDTO);
        }
        
        public bool Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency) {
            return base.Channel.Insert_MGR_Failed_Summary(UMFCDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_MGR_Failed_SummaryAsync(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency) {
            return base.Channel.Insert_MGR_Failed_SummaryAsync(UMFCDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
        }
        
        public bool Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency) {
            return base.Channel.Insert_MGR_Control_Summary_breakdown(UMCSBDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_MGR_Control_Summary_breakdownAsync(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency) {
            return base.Channel.Insert_MGR_Control_Summary_breakdownAsync(UMCSBDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
        }
        
        public Common_Data[] Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID) {
            return base.Channel.Get_CommonData_For_ControlSummaryBreakdown(TELVODEX_Template_Code, NoteMasterID);
        }
        
        public System.Threading.Tasks.Task<Common_Data[]> Get_CommonData_For_ControlSummaryBreakdownAsync(string TELVODEX_Template_Code, string NoteMasterID) {
            return base.Channel.Get_CommonData_For_ControlSummaryBreakdownAsync(TELVODEX_Template_Code, NoteMasterID);
        }
        
        public bool TruncateDealData() {
            return base.Channel.TruncateDealData();
        }
        
        public System.Threading.Tasks.Task<bool> TruncateDealDataAsync() {
            return base.Channel.TruncateDealDataAsync();
        }
        
        public string GetAmendedUnverifiedRecords(int iNoteMasterId) {
            return base.Channel.GetAmendedUnverifiedRecords(iNoteMasterId);
        }
        
        public System.Threading.Tasks.Task<string> GetAmendedUnverifiedRecordsAsync(int iNoteMasterId) {
            return base.Channel.GetAmendedUnverifiedRecordsAsync(iNoteMasterId);
        }

        public ProductDetailsResponse[] SaveUCP(string sXMLExcel, string sUserID, string sTemplateCode, string sMode, string sNoteMasterId, string migrationMode, string entryType)
        {
            return base.Channel.SaveUCP(sXMLExcel, sUserID, sTemplateCode, sMode, sNoteMasterId, migrationMode, entryType);
        }
        
        public System.Threading.Tasks.Task<ProductDetailsResponse[]> SaveUCPAsync(string sXMLExcel, string sUserID, string sTemplateCode, string sMode, string sNoteMasterId, string migrationMode, string entryType)
        {
            return base.Channel.SaveUCPAsync(sXMLExcel, sUserID, sTemplateCode, sMode, sNoteMasterId, migrationMode, entryType);
        }

        public ProductDetailsResponse[] SaveUCP_Migration(SaveUCPRequest[] orequest)
        {
            return base.Channel.SaveUCP_Migration(orequest);
        }
        
        public System.Threading.Tasks.Task<ProductDetailsResponse[]> SaveUCP_MigrationAsync(SaveUCPRequest[] orequest)
        {
            return base.Channel.SaveUCP_MigrationAsync(orequest);
        }
        
        public ProductDetailsResponse[] UCP_BULKProductCreation(int iChunkCount, string sTemplateCode, string sHedging_Type, int sEntityID, string sUserID, string sIUMode, string sEntryMode) {
            return base.Channel.UCP_BULKProductCreation(iChunkCount, sTemplateCode, sHedging_Type, sEntityID, sUserID, sIUMode, sEntryMode);
        }
        
        public System.Threading.Tasks.Task<ProductDetailsResponse[]> UCP_BULKProductCreationAsync(int iChunkCount, string sTemplateCode, string sHedging_Type, int sEntityID, string sUserID, string sIUMode, string sEntryMode) {
            return base.Channel.UCP_BULKProductCreationAsync(iChunkCount, sTemplateCode, sHedging_Type, sEntityID, sUserID, sIUMode, sEntryMode);
        }

        public ProductDetailsResponse[] SaveGenericUCP(string sXMLExcel, string sTemplateCode, string sSubTemplateCode, string hedgingType, string sUserID, string entityID)
        {
            return base.Channel.SaveGenericUCP(sXMLExcel, sTemplateCode, sSubTemplateCode, hedgingType, sUserID, entityID);
        }
        
        public System.Threading.Tasks.Task<ProductDetailsResponse[]> SaveGenericUCPAsync(string sXMLExcel, string sTemplateCode, string sSubTemplateCode, string hedgingType, string sUserID, string entityID)
        {
            return base.Channel.SaveGenericUCPAsync(sXMLExcel, sTemplateCode, sSubTemplateCode, hedgingType, sUserID, entityID);
        }
        
        public ProductDetailsResponse[] SaveGenericUCPFromRFQ(int iRFQid, string loginId) {
            return base.Channel.SaveGenericUCPFromRFQ(iRFQid, loginId);
        }
        
        public System.Threading.Tasks.Task<ProductDetailsResponse[]> SaveGenericUCPFromRFQAsync(int iRFQid, string loginId) {
            return base.Channel.SaveGenericUCPFromRFQAsync(iRFQid, loginId);
        }
        
        public TemplateData[] GetTemplateAll(string getLogInFvtsTemplate, string StrMode, string StrUserID, string sUserGroup) {
            return base.Channel.GetTemplateAll(getLogInFvtsTemplate, StrMode, StrUserID, sUserGroup);
        }
        
        public System.Threading.Tasks.Task<TemplateData[]> GetTemplateAllAsync(string getLogInFvtsTemplate, string StrMode, string StrUserID, string sUserGroup) {
            return base.Channel.GetTemplateAllAsync(getLogInFvtsTemplate, StrMode, StrUserID, sUserGroup);
        }
        
        public TemplateApplicationLayoutMapping[] GetTemplateapplicationLayoutMapping(long iTemplateID, string sApplicationType, string LoginId, string sUserGroup, long EntityID, string UCPMODE) {
            return base.Channel.GetTemplateapplicationLayoutMapping(iTemplateID, sApplicationType, LoginId, sUserGroup, EntityID, UCPMODE);
        }
        
        public System.Threading.Tasks.Task<TemplateApplicationLayoutMapping[]> GetTemplateapplicationLayoutMappingAsync(long iTemplateID, string sApplicationType, string LoginId, string sUserGroup, long EntityID, string UCPMODE) {
            return base.Channel.GetTemplateapplicationLayoutMappingAsync(iTemplateID, sApplicationType, LoginId, sUserGroup, EntityID, UCPMODE);
        }
        
        public int GetCustomerGridRowCount(int iNoteMasterID) {
            return base.Channel.GetCustomerGridRowCount(iNoteMasterID);
        }
        
        public System.Threading.Tasks.Task<int> GetCustomerGridRowCountAsync(int iNoteMasterID) {
            return base.Channel.GetCustomerGridRowCountAsync(iNoteMasterID);
        }
        
        public string GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId, string ButtonId) {
            return base.Channel.GetLastModifiedBy(NoteMasterID, LoginId, TokenId, ButtonId);
        }
        
        public System.Threading.Tasks.Task<string> GetLastModifiedByAsync(string NoteMasterID, string LoginId, string TokenId, string ButtonId) {
            return base.Channel.GetLastModifiedByAsync(NoteMasterID, LoginId, TokenId, ButtonId);
        }
        
        public string GetLastModifiedAt(string TokenId) {
            return base.Channel.GetLastModifiedAt(TokenId);
        }
        
        public System.Threading.Tasks.Task<string> GetLastModifiedAtAsync(string TokenId) {
            return base.Channel.GetLastModifiedAtAsync(TokenId);
        }
        
        public UCPConditionData[] GetUCPConditionData(string sNoteMasterID) {
            return base.Channel.GetUCPConditionData(sNoteMasterID);
        }
        
        public System.Threading.Tasks.Task<UCPConditionData[]> GetUCPConditionDataAsync(string sNoteMasterID) {
            return base.Channel.GetUCPConditionDataAsync(sNoteMasterID);
        }
        
        public string GetDealEntryControlSequence(int TemplateId) {
            return base.Channel.GetDealEntryControlSequence(TemplateId);
        }
        
        public System.Threading.Tasks.Task<string> GetDealEntryControlSequenceAsync(int TemplateId) {
            return base.Channel.GetDealEntryControlSequenceAsync(TemplateId);
        }
        
        public ProductData[] GetSchemeAndTemplateIdForProduct(string sProductID) {
            return base.Channel.GetSchemeAndTemplateIdForProduct(sProductID);
        }
        
        public System.Threading.Tasks.Task<ProductData[]> GetSchemeAndTemplateIdForProductAsync(string sProductID) {
            return base.Channel.GetSchemeAndTemplateIdForProductAsync(sProductID);
        }

        public LockStatus[] DB_Check_Lock_Status(string inttokenID, string sUserId)
        {
            return base.Channel.DB_Check_Lock_Status(inttokenID, sUserId);
        }

        public System.Threading.Tasks.Task<LockStatus[]> DB_Check_Lock_StatusAsync(string inttokenID, string sUserId)
        {
            return base.Channel.DB_Check_Lock_StatusAsync(inttokenID, sUserId);
        }
        
        public bool DB_Insert_Lock_Status(string inttokenID, string sUserId, string sHostName)
        {
            return base.Channel.DB_Insert_Lock_Status(inttokenID, sUserId, sHostName);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Insert_Lock_StatusAsync(string inttokenID, string sUserId, string sHostName)
        {
            return base.Channel.DB_Insert_Lock_StatusAsync(inttokenID, sUserId, sHostName);
        }

        public bool DB_Delete_Lock_Status(string inttokenID, string userID)
        {
            return base.Channel.DB_Delete_Lock_Status(inttokenID, userID);
        }

        public System.Threading.Tasks.Task<bool> DB_Delete_Lock_StatusAsync(string inttokenID, string userID)
        {
            return base.Channel.DB_Delete_Lock_StatusAsync(inttokenID, userID);
        }

        public AllProducts[] GetAllTemplates(string usergroup, string loginId, string entityId, bool StaticList, string Application)
        {
            return base.Channel.GetAllTemplates(usergroup, loginId, entityId, StaticList, Application);
        }

        public System.Threading.Tasks.Task<AllProducts[]> GetAllTemplatesAsync(string usergroup, string loginId, string entityId, bool StaticList, string Application)
        {
            return base.Channel.GetAllTemplatesAsync(usergroup, loginId, entityId, StaticList, Application);
        }

        public string ExecuteScalarSQL(string sSql)
        {
            return base.Channel.ExecuteScalarSQL(sSql);
        }

        public System.Threading.Tasks.Task<string> ExecuteScalarSQLAsync(string sSql)
        {
            return base.Channel.ExecuteScalarSQLAsync(sSql);
        }

        public string getRMIDfromRMName(string sRMName)
        {
            return base.Channel.getRMIDfromRMName(sRMName);
        }

        public System.Threading.Tasks.Task<string> getRMIDfromRMNameAsync(string sRMName)
        {
            return base.Channel.getRMIDfromRMNameAsync(sRMName);
        }

        public string getBookIDfromBookName(string sCustID)
        {
            return base.Channel.getBookIDfromBookName(sCustID);
        }

        public System.Threading.Tasks.Task<string> getBookIDfromBookNameAsync(string sCustID)
        {
            return base.Channel.getBookIDfromBookNameAsync(sCustID);
        }

        public ScheduleCSV[] GetScheduleCSVS(string sTemplateID)
        {
            return base.Channel.GetScheduleCSVS(sTemplateID);
        }

        public System.Threading.Tasks.Task<ScheduleCSV[]> GetScheduleCSVSAsync(string sTemplateID)
        {
            return base.Channel.GetScheduleCSVSAsync(sTemplateID);
        }

        public void SaveSchedule(MutatingSchedule[] oMutatingSchedule, RuleScheduleDetails[] oRuleSchedule, PackageSchedule[] oPackageSchedule, UCPAppTablesData[] oAppTableData, int iNoteMasterId, int iTemplateID, int iEntityId, string sUCPMode, string sIUMode, string sUserID, ProductScheduleDetails[] oProductSchedule, System.Data.DataTable dtScheduleExcel) {
            base.Channel.SaveSchedule(oMutatingSchedule, oRuleSchedule, oPackageSchedule, oAppTableData, iNoteMasterId, iTemplateID, iEntityId, sUCPMode, sIUMode, sUserID, oProductSchedule, dtScheduleExcel);
        }

        public System.Threading.Tasks.Task SaveScheduleAsync(MutatingSchedule[] oMutatingSchedule, RuleScheduleDetails[] oRuleSchedule, PackageSchedule[] oPackageSchedule, UCPAppTablesData[] oAppTableData, int iNoteMasterId, int iTemplateID, int iEntityId, string sUCPMode, string sIUMode, string sUserID, ProductScheduleDetails[] oProductSchedule, System.Data.DataTable dtScheduleExcel) {
            return base.Channel.SaveScheduleAsync(oMutatingSchedule, oRuleSchedule, oPackageSchedule, oAppTableData, iNoteMasterId, iTemplateID, iEntityId, sUCPMode, sIUMode, sUserID, oProductSchedule, dtScheduleExcel);
        }

        public FunctionData[] GetBasketArrayFunctionDetails(long iTemplateId)
        {
            return base.Channel.GetBasketArrayFunctionDetails(iTemplateId);
        }

        public System.Threading.Tasks.Task<FunctionData[]> GetBasketArrayFunctionDetailsAsync(long iTemplateId)
        {
            return base.Channel.GetBasketArrayFunctionDetailsAsync(iTemplateId);
        }

        public CustomTabDetails[] GetCustomTabDetails(int intTemplateId)
        {
            return base.Channel.GetCustomTabDetails(intTemplateId);
        }

        public System.Threading.Tasks.Task<CustomTabDetails[]> GetCustomTabDetailsAsync(int intTemplateId)
        {
            return base.Channel.GetCustomTabDetailsAsync(intTemplateId);
        }

        public int GetCurrencyPairRounding_RateDecimalPlaces(string CurrencyPair) {
            return base.Channel.GetCurrencyPairRounding_RateDecimalPlaces(CurrencyPair);
        }
        
        public System.Threading.Tasks.Task<int> GetCurrencyPairRounding_RateDecimalPlacesAsync(string CurrencyPair) {
            return base.Channel.GetCurrencyPairRounding_RateDecimalPlacesAsync(CurrencyPair);
        }
        
        public int GetCurrencyRounding_RateDecimalPlaces(string Currency) {
            return base.Channel.GetCurrencyRounding_RateDecimalPlaces(Currency);
        }
        
        public System.Threading.Tasks.Task<int> GetCurrencyRounding_RateDecimalPlacesAsync(string Currency) {
            return base.Channel.GetCurrencyRounding_RateDecimalPlacesAsync(Currency);
        }
        
        public int GetCurrencyRounding_AmountDecimalPlaces(string Currency) {
            return base.Channel.GetCurrencyRounding_AmountDecimalPlaces(Currency);
        }
        
        public System.Threading.Tasks.Task<int> GetCurrencyRounding_AmountDecimalPlacesAsync(string Currency) {
            return base.Channel.GetCurrencyRounding_AmountDecimalPlacesAsync(Currency);
        }
        
        public string GetNoteMasterIDFromRFQID(string sRFQID) {
            return base.Channel.GetNoteMasterIDFromRFQID(sRFQID);
        }
        
        public System.Threading.Tasks.Task<string> GetNoteMasterIDFromRFQIDAsync(string sRFQID) {
            return base.Channel.GetNoteMasterIDFromRFQIDAsync(sRFQID);
        }
        
        public string GetWorkFlowID(string sWorkFlowName) {
            return base.Channel.GetWorkFlowID(sWorkFlowName);
        }
        
        public System.Threading.Tasks.Task<string> GetWorkFlowIDAsync(string sWorkFlowName) {
            return base.Channel.GetWorkFlowIDAsync(sWorkFlowName);
        }
        
        public string GetTemplateSequence(string templateName) {
            return base.Channel.GetTemplateSequence(templateName);
        }
        
        public System.Threading.Tasks.Task<string> GetTemplateSequenceAsync(string templateName) {
            return base.Channel.GetTemplateSequenceAsync(templateName);
        }
        
        public int TokenIDForDirectWFL(int noteMasterID, bool fetchLatest) {
            return base.Channel.TokenIDForDirectWFL(noteMasterID, fetchLatest);
        }
        
        public System.Threading.Tasks.Task<int> TokenIDForDirectWFLAsync(int noteMasterID, bool fetchLatest) {
            return base.Channel.TokenIDForDirectWFLAsync(noteMasterID, fetchLatest);
        }
        
        public string GetCustomerCountFromROH(int iNoteMasterId, string sRuleLevel, string sActionClass) {
            return base.Channel.GetCustomerCountFromROH(iNoteMasterId, sRuleLevel, sActionClass);
        }
        
        public System.Threading.Tasks.Task<string> GetCustomerCountFromROHAsync(int iNoteMasterId, string sRuleLevel, string sActionClass) {
            return base.Channel.GetCustomerCountFromROHAsync(iNoteMasterId, sRuleLevel, sActionClass);
        }
        
        public string GetParentValuesFromROH(int iNoteMasterId, int iCustId, string RuleLevel, string ActionClass, int RSId) {
            return base.Channel.GetParentValuesFromROH(iNoteMasterId, iCustId, RuleLevel, ActionClass, RSId);
        }
        
        public System.Threading.Tasks.Task<string> GetParentValuesFromROHAsync(int iNoteMasterId, int iCustId, string RuleLevel, string ActionClass, int RSId) {
            return base.Channel.GetParentValuesFromROHAsync(iNoteMasterId, iCustId, RuleLevel, ActionClass, RSId);
        }
        
        public ProductScheduleDetails[] GetProductSchedule(long iTemplateId, string sActionType, System.Data.DataTable dtAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID, System.Data.DataTable dtScheduleExcel) {
            return base.Channel.GetProductSchedule(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID, dtScheduleExcel);
        }
        
        public System.Threading.Tasks.Task<ProductScheduleDetails[]> GetProductScheduleAsync(long iTemplateId, string sActionType, System.Data.DataTable dtAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID, System.Data.DataTable dtScheduleExcel) {
            return base.Channel.GetProductScheduleAsync(iTemplateId, sActionType, dtAppTableData, IsUserFacing, oEditedSchedule, IsPackagedSchedule, sSchedulePackagedCSV, iEntityId, sUCPMode, iNoteMasterId, sUserID, dtScheduleExcel);
        }
        
        public ProductScheduleDetails[] GetProductSchedulefromDB(long note_master_id) {
            return base.Channel.GetProductSchedulefromDB(note_master_id);
        }
        
        public System.Threading.Tasks.Task<ProductScheduleDetails[]> GetProductSchedulefromDBAsync(long note_master_id) {
            return base.Channel.GetProductSchedulefromDBAsync(note_master_id);
        }

        public bool InsertProdSchedule(long iNoteMasterId, ProductScheduleDetails[] oProdSchedule, string sUserName, string sInsertUpdateMode, string sGenerateAmendedTradeConfo, MutatingSchedule[] oMutation) {
            return base.Channel.InsertProdSchedule(iNoteMasterId, oProdSchedule, sUserName, sInsertUpdateMode, sGenerateAmendedTradeConfo, oMutation);
        }

        public System.Threading.Tasks.Task<bool> InsertProdScheduleAsync(long iNoteMasterId, ProductScheduleDetails[] oProdSchedule, string sUserName, string sInsertUpdateMode, string sGenerateAmendedTradeConfo, MutatingSchedule[] oMutation) {
            return base.Channel.InsertProdScheduleAsync(iNoteMasterId, oProdSchedule, sUserName, sInsertUpdateMode, sGenerateAmendedTradeConfo, oMutation);
        }
        
        public string GetProductNamebyNMID(string NotemasterID) {
            return base.Channel.GetProductNamebyNMID(NotemasterID);
        }
        
        public System.Threading.Tasks.Task<string> GetProductNamebyNMIDAsync(string NotemasterID) {
            return base.Channel.GetProductNamebyNMIDAsync(NotemasterID);
        }
        
        public ProductScheduleDetails_for_Wiki[] GetProductSchedulefromDB_for_wiki(long note_master_id) {
            return base.Channel.GetProductSchedulefromDB_for_wiki(note_master_id);
        }
        
        public System.Threading.Tasks.Task<ProductScheduleDetails_for_Wiki[]> GetProductSchedulefromDB_for_wikiAsync(long note_master_id) {
            return base.Channel.GetProductSchedulefromDB_for_wikiAsync(note_master_id);
        }
        
        public object InvokeWCFServiceMigration(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters) {
            return base.Channel.InvokeWCFServiceMigration(wcfServiceUrl, contractName, operationName, operationParameters);
        }
        
        public System.Threading.Tasks.Task<object> InvokeWCFServiceMigrationAsync(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters) {
            return base.Channel.InvokeWCFServiceMigrationAsync(wcfServiceUrl, contractName, operationName, operationParameters);
        }
        
        public Note_Master_MultiUCP_Response[] UpdateMiscDataFromMultiUCP(Note_Master_MultiUCP[] note_master_csv) {
            return base.Channel.UpdateMiscDataFromMultiUCP(note_master_csv);
        }
        
        public System.Threading.Tasks.Task<Note_Master_MultiUCP_Response[]> UpdateMiscDataFromMultiUCPAsync(Note_Master_MultiUCP[] note_master_csv) {
            return base.Channel.UpdateMiscDataFromMultiUCPAsync(note_master_csv);
        }

        public long GetNMIDforRecipeAmendMode(string UpdateModeCheckSQL, string Template_Code, string TM_AppUserName)
        {
            return base.Channel.GetNMIDforRecipeAmendMode(UpdateModeCheckSQL, Template_Code, TM_AppUserName);
        }

        public System.Threading.Tasks.Task<long> GetNMIDforRecipeAmendModeAsync(string UpdateModeCheckSQL, string Template_Code, string TM_AppUserName)
        {
            return base.Channel.GetNMIDforRecipeAmendModeAsync(UpdateModeCheckSQL, Template_Code, TM_AppUserName);
        }
        
        public void SaveOrderMigration(string sXMLExcel, string sUserID) {
            base.Channel.SaveOrderMigration(sXMLExcel, sUserID);
        }
        
        public System.Threading.Tasks.Task SaveOrderMigrationAsync(string sXMLExcel, string sUserID) {
            return base.Channel.SaveOrderMigrationAsync(sXMLExcel, sUserID);
        }
        
        public void SaveScheduleMigration(string sXMLExcel) {
            base.Channel.SaveScheduleMigration(sXMLExcel);
        }
        
        public System.Threading.Tasks.Task SaveScheduleMigrationAsync(string sXMLExcel) {
            return base.Channel.SaveScheduleMigrationAsync(sXMLExcel);
        }
        
        public UCPOrderMigration[] GetSuccessfullOrderMigrations() {
            return base.Channel.GetSuccessfullOrderMigrations();
        }
        
        public System.Threading.Tasks.Task<UCPOrderMigration[]> GetSuccessfullOrderMigrationsAsync() {
            return base.Channel.GetSuccessfullOrderMigrationsAsync();
        }
        
        public UCPScheduleMigration[] GetSuccessfullScheduleMigrations() {
            return base.Channel.GetSuccessfullScheduleMigrations();
        }
        
        public System.Threading.Tasks.Task<UCPScheduleMigration[]> GetSuccessfullScheduleMigrationsAsync() {
            return base.Channel.GetSuccessfullScheduleMigrationsAsync();
        }
        
        public bool Check_DCDDealSaveYN(string ProductID, string EntityID, string ProductCode, string TemplateID, string TemplateCode, string NoteMaster) {
            return base.Channel.Check_DCDDealSaveYN(ProductID, EntityID, ProductCode, TemplateID, TemplateCode, NoteMaster);
        }
        
        public System.Threading.Tasks.Task<bool> Check_DCDDealSaveYNAsync(string ProductID, string EntityID, string ProductCode, string TemplateID, string TemplateCode, string NoteMaster) {
            return base.Channel.Check_DCDDealSaveYNAsync(ProductID, EntityID, ProductCode, TemplateID, TemplateCode, NoteMaster);
        }
        
        public string GetScheduleLogicFlag(long iTemplateId) {
            return base.Channel.GetScheduleLogicFlag(iTemplateId);
        }
        
        public System.Threading.Tasks.Task<string> GetScheduleLogicFlagAsync(long iTemplateId) {
            return base.Channel.GetScheduleLogicFlagAsync(iTemplateId);
        }
        
        public bool VerifyWorkflowButtonPreCheck(string NoteMasterId, string iButtonID) {
            return base.Channel.VerifyWorkflowButtonPreCheck(NoteMasterId, iButtonID);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyWorkflowButtonPreCheckAsync(string NoteMasterId, string iButtonID) {
            return base.Channel.VerifyWorkflowButtonPreCheckAsync(NoteMasterId, iButtonID);
        }
        
        public string InvokeRestJSON(string restjsonUrl, string jsonObjString, string token) {
            return base.Channel.InvokeRestJSON(restjsonUrl, jsonObjString, token);
        }
        
        public System.Threading.Tasks.Task<string> InvokeRestJSONAsync(string restjsonUrl, string jsonObjString, string token) {
            return base.Channel.InvokeRestJSONAsync(restjsonUrl, jsonObjString, token);
        }

        public ReadFieldDetails ReadFieldDetails_Wrapper_Angular(ReadDataRequest iDataRequest, string sHedging_Type, string NoteMasterId)
        {
            return base.Channel.ReadFieldDetails_Wrapper_Angular(iDataRequest, sHedging_Type, NoteMasterId);
        }

        public System.Threading.Tasks.Task<ReadFieldDetails> ReadFieldDetails_Wrapper_AngularAsync(ReadDataRequest iDataRequest, string sHedging_Type, string NoteMasterId)
        {
            return base.Channel.ReadFieldDetails_Wrapper_AngularAsync(iDataRequest, sHedging_Type, NoteMasterId);
        }
    }
}
