/*
 * Declares the WCF request-reply contract for the workflow blotter service. Every member is an
 * OperationContract without IsOneWay, so each call waits for a reply or a fault. Callers pass
 * identifiers, logins, filters and dates, mostly as strings and sometimes as long or int values.
 * They get back arrays of data contract types from PelroRio.DataContracts.Workflow.Blotter, or
 * plain strings, bools and DateTime values. The contract sets no SessionMode and declares no
 * callback contract, so it fixes no order in which calls must be made.
 */
using PelroRio.DataContracts.Workflow.Blotter;
using System;

namespace PelroRio.Services.WorkflowBlotter
{
    /// <summary>
    /// With no Name or Namespace set, WCF takes the interface name and its default tempuri
    /// namespace, and each SOAP action is built from them plus the method name. Renaming the
    /// interface, any method or any parameter therefore changes the messages existing clients send
    /// and expect.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IWorkflowBlotter
    {
        /// <summary>
        /// No operation sets a Name, so two methods with the same name would clash and WCF would
        /// reject the contract. Variants such as getModeButtonDetails_AddOn and
        /// getNewRequest_withoutwtmid keep distinct names for this reason.
        /// </summary>
        [System.ServiceModel.OperationContract]
        bool checkNewReqestPopupViewExits();

        [System.ServiceModel.OperationContract]
        bool checkIfRightClickAllowed(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId);

        [System.ServiceModel.OperationContract]
        string getLeftClickOperationFunctionNameIfExists(string workflowId, string userId);

        [System.ServiceModel.OperationContract]
        string ispopupPropForButtonEnabled(string buttonId);

        [System.ServiceModel.OperationContract]
        bool showButtonForThisWorkflowType(string workflowid);

        /// <summary>
        /// DateTime results are serialized together with their DateTimeKind. Whether a client sees
        /// a UTC, local or unspecified time depends on how the service builds the value, not on
        /// this signature.
        /// </summary>
        [System.ServiceModel.OperationContract]
        DateTime checkLastModified(string tokenid);

        [System.ServiceModel.OperationContract]
        DateTime serverTimeStamp();

        [System.ServiceModel.OperationContract]
        bool isDateFilterApplicableForWorkflow(string workflowTypeId);


        /// <summary>
        /// getQueues and getQueuesArchivedData take the same first seven parameters. Only getQueues
        /// also takes IncludeAllDate.
        /// </summary>
        [System.ServiceModel.OperationContract]
        QueueDetails[] getQueues(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);

        [System.ServiceModel.OperationContract]
        QueueDetails[] getQueuesArchivedData(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter);
        /// <summary>
        /// Paging arrives as rowsPerPage and pageNo, both long. The reply is a single string rather
        /// than typed records, so its layout is not fixed by this contract.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string getDataFromUSP(Filter[] filter, string login, long rowsPerPage, long pageNo);
        /// <summary>
        /// This operation, its archived counterpart and getDataFromUSPCustomFilterExportToExcel
        /// share the same paging and filter parameters. As with the queue operations, the archived
        /// variant lacks IncludeAllDate.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string getDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        [System.ServiceModel.OperationContract]
        string getArchivedDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter);
        [System.ServiceModel.OperationContract]
        ButtonDetails[] getButtonDetail(string queueId, string workflowTypeId, string mode, string userId, string callingMode);

        [System.ServiceModel.OperationContract]
        MenuDetails[] getMenuDetails(string tokneid, string userid, string callingMode);

        /// <summary>
        /// UserID has a C# default of an empty string, but WCF metadata carries no default values.
        /// Only in-process callers of the interface get that default; clients generated from
        /// metadata see an ordinary parameter and must supply it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ExeParam[] getModeButtonDetails(string functionName, string tokenid, string entityid, long buttonid, string UserID = "");

        [System.ServiceModel.OperationContract]
        WorkflowDetails[] getWorkflowTemplateMapping(string workflowSuperType, string userId, long selectedEntityId);

        [System.ServiceModel.OperationContract]
        TemplateDetails[] getTemplateDetails(string workflowSuperType, string wtmid, string wtmCode, string userId);

        [System.ServiceModel.OperationContract]
        SearchedTokensDetail[] getSearchedTokensDetail(Filter[] filter, string searchedValue, string tokenid, string userid);

        [System.ServiceModel.OperationContract]
        ChildToken[] getChildTokenDetails(string parentTokenid);
        
        /// <summary>
        /// Token ids and deal reference numbers arrive as two separate arrays, and nothing in the
        /// contract ties their lengths together. The whole outcome comes back as one string.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark);

        /// <summary>
        /// WSWFCallBackClientProvider.NotifyBlotterONObjectCreation has the same name but takes a
        /// ready-built WSWFResponseDTO. This operation takes the fields as separate parameters
        /// instead, with enityId as a long.
        /// </summary>
        [System.ServiceModel.OperationContract]
        bool NotifyBlotterONObjectCreation(string objectRefNo, string LoginID, string message, string objType, string sourceSystem, long enityId);

        [System.ServiceModel.OperationContract]
        NewRequest[] getNewRequest(string userid, string workflowid);

        [System.ServiceModel.OperationContract]
        NewRequest[] getNewRequest_withoutwtmid(string userid);


        [System.ServiceModel.OperationContract]
        BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string loginid, string callIdentifier);

        [System.ServiceModel.OperationContract]
        PaymentType[] getPaymentTypes();

        [System.ServiceModel.OperationContract]
        bool ActiveYNCheck(string noteDealID);

        [System.ServiceModel.OperationContract]
        DCButtonPopupMessage[] PopupCheck(string buttonID);
        [System.ServiceModel.OperationContract]
        string GetProductName(long noteMasterID);

        [System.ServiceModel.OperationContract]
        bool UpdateProductName(long noteMasterID, string productName);

        [System.ServiceModel.OperationContract]
        string getWorkflowQueueTokenCount(string workflowName);
        [System.ServiceModel.OperationContract]
        string getWorkflowTokenMovement(string noteMasterId);



        /// <summary>
        /// Writes take a single DCWorkflow_Custom_Settings object, while getWorkflowCustomSettings
        /// returns an array of them.
        /// </summary>
        [System.ServiceModel.OperationContract]
        bool SetWorkflowCustomSettings(DCWorkflow_Custom_Settings arr);

        [System.ServiceModel.OperationContract]
        DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id);

        [System.ServiceModel.OperationContract]
        DC_WCS_Default_Queue[] getQueueWFCustSettings(string L_Id, int wtm_id);

        [System.ServiceModel.OperationContract]
        bool InsertWorkflowCustomSetting(string wfID, string L_Id);

        [System.ServiceModel.OperationContract]
        bool DeleteWorkflowCustomSetting(string wfID, string L_Id);

        [System.ServiceModel.OperationContract]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowid);

        [System.ServiceModel.OperationContract]
        Workflow_ID_Name_Combo[] GetWorkflowNames();

        /// <summary>
        /// Sequence settings have two write operations: SetWorkflowSequenceSetting takes
        /// Workflow_Sequence_Master records and InsertUpdateWorkflowSequenceSettings takes
        /// Workflow_Sequence_Setting records. Both reply with only a bool, so a client cannot tell
        /// from the reply which record failed.
        /// </summary>
        [System.ServiceModel.OperationContract]
        bool SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr); 

        [System.ServiceModel.OperationContract]
        bool DeleteWorkflowSequenceSetting(string WSM_Id);

        [System.ServiceModel.OperationContract]
        Usergrp1[] GetAllUsers(string WorkflowCode, string selection_level);

        [System.ServiceModel.OperationContract]
        WSS_LoadWorkflow[] getWSSWorkflowNames(string Selection_key, string  selection_level, int wtm_id);

        [System.ServiceModel.OperationContract]
        bool InsertUpdateWorkflowSequenceSettings(Workflow_Sequence_Setting[] wf_seq_settings_records);

        [System.ServiceModel.OperationContract]
        string GetUserId(string LoginID);

        [System.ServiceModel.OperationContract]
        WorkflowAdvRefSearch[] GetSearchedRef(string refNo, string login);

        [System.ServiceModel.OperationContract]
        string getDataFromUSPCustomFilterExportToExcel(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);
        /// <summary>
        /// Takes the same parameters as getModeButtonDetails plus a bool named noteMasterID. Its
        /// defaulted UserID has the same limit: clients built from metadata must pass it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ExeParam[] getModeButtonDetails_AddOn(string functionName, string tokenid, string entityid, long buttonid, bool noteMasterID, string UserID = "");

        [System.ServiceModel.OperationContract]
        WfIdCodeTitleCombo[] getFavWorkflowList(string loginId);
        [System.ServiceModel.OperationContract]
        CommonData[] getWfPersDateRange();
        [System.ServiceModel.OperationContract]
        CommonData[] getWfStatusAlertTypes();


        [System.ServiceModel.OperationContract]
        TokenQueueStatus[] getQueuesforToken(string TokenId,string loginID);
        /// <summary>
        /// Returns the same TokenQueueStatus array type as getQueuesforToken, not a bool.
        /// </summary>
        [System.ServiceModel.OperationContract]
        TokenQueueStatus[] pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark);
        [System.ServiceModel.OperationContract]
        bool CheckQueueDuplicate(string strQueue, string tokenid);

        [System.ServiceModel.OperationContract]
        bool deletePersonalSetting(string loginID);

        /// <summary>
        /// This operation takes pageNumber before rowsPerPage, the reverse of getDataFromUSP's
        /// rowsPerPage then pageNo. Callers using positional arguments must follow each signature
        /// separately.
        /// </summary>
        [System.ServiceModel.OperationContract]
        SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Details(long pageNumber, long rowsPerPage);

        [System.ServiceModel.OperationContract]
        SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Particular_Ref_No(string refNo);

        [System.ServiceModel.OperationContract]
        ProductButtons[] GetAllProductButtons(string LoginId, string PelroRioRefNo);

        [System.ServiceModel.OperationContract]
        CustomSettingView[] getCustomViewData(int wtmId, string loginId);

        [System.ServiceModel.OperationContract]
        bool setCustomSettingView(int wtmId, string ViewName, string LoginId, string filterString);

        [System.ServiceModel.OperationContract]
        WorkflowQueues[] GetSetWFQueuesToHide(string LoginId, string Operation, string queueIds); 

        [System.ServiceModel.OperationContract]
        bool deleteCsutomView(int wtmId, string ViewName, string LoginId);

        [System.ServiceModel.OperationContract]
        CommonData[] getSearchFilterToolTip();

        
        /// <summary>
        /// The dashboard operations from here on take EntityID, LoginID and dates as strings, and
        /// the contract does not fix the date format. Argument order varies between them:
        /// TemplateID comes after CustomerID in getTopCurrencies but before it in
        /// getTopUnderlyings.
        /// </summary>
        [System.ServiceModel.OperationContract]
        Payoffs[] getTopPayoffs(string EntityID, string LoginID, string DateFilter, string CustomerID);
        
        [System.ServiceModel.OperationContract]
        RFQSource[] getRfqBySource(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContract]
        TopCurrencies[] getTopCurrencies(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContract]
        TopUnderlyings[] getTopUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID);
        
        [System.ServiceModel.OperationContract]
        RfqsPerHour[] getRfqsPerHour(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContract]
        RfqsPerMin[] getRfqsPerMin(string EntityID, string LoginID, string CurrentDate, string WTM_Code);

        [System.ServiceModel.OperationContract]
        RfqOrderTicketCount[] getRfqOrderTicketCount(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID);

        
        [System.ServiceModel.OperationContract]
        FranchiseAmtDetails[] getFranchiseAmt(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter);
        
        [System.ServiceModel.OperationContract]
        RecentActivitiesDetails[] getRecentActivities(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID);

        [System.ServiceModel.OperationContract]
        TilesList[] getTileDetails(string UserName, string EntityId);

        [System.ServiceModel.OperationContract]
        TilesUserMapping[] getTileUserMapping(string UserName, string EntityId);

        [System.ServiceModel.OperationContract]
        bool mapTileToUser(string UserName, string Sequence, string EntityId);
        
        [System.ServiceModel.OperationContract]
        ClientDetails[] getClientDetails(string EntityId, string LoginID);

        [System.ServiceModel.OperationContract]
        WorkflowStats[] getStatisticsData(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID);
        
        [System.ServiceModel.OperationContract]
        ErrorsPerHour[] getErrorsPerHour(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        [System.ServiceModel.OperationContract]
        TopBaskets[] getTopBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID);
        
        /// <summary>
        /// withError is the only bool parameter among the dashboard operations.
        /// </summary>
        [System.ServiceModel.OperationContract]
        TopActiveClients[] getTopActiveClients(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContract]
        TopBaskets[] getTopTradedBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID);
        
        [System.ServiceModel.OperationContract]
        TopUnderlyings[] getTopTradedUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID);

        /// <summary>
        /// Returns ExeParam records, the same type as getModeButtonDetails.
        /// getLeftClickOperationFunctionNameIfExists, by contrast, returns a plain string.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ExeParam[] getLeftClickOperationurl(string workflow, string userId, string EntityID, string refID);
        
        [System.ServiceModel.OperationContract]
        WorkflowQueueCount[] getWorkflowQueueCounts(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, string WTMCode);
        
        /// <summary>
        /// Takes the same parameters as getStatisticsData except TileName.
        /// </summary>
        [System.ServiceModel.OperationContract]
        StatisticsData_RFQ[] getStatisticsData_RFQ(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID);
        
        
    }
}
