/*
 * Declares the JSON-over-HTTP contract for the workflow blotter: queue and token data, buttons and
 * menus, personal and sequence settings, and the dashboard tiles and statistics. Every operation
 * is a POST with a wrapped body. A request is one JSON object whose member names are the parameter
 * names, spelled and cased exactly as declared. The reply is an object with a single member named
 * after the operation plus "Result". With no UriTemplate given, each operation is reached at the
 * service address followed by its method name. Dashboard types such as Payoffs or TopCurrencies
 * resolve through global using aliases to PelroRio.DataContracts.Workflow.Blotter, and the other
 * types come from the WorkflowBlotterService namespace.
 */
using PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.RestAPIWorkflowWrapper
{
    /// <summary>
    /// The REST (JSON) contract that RestAPIWorkflowWrapper implements: the workflow blotter's operations, each a POST
    /// whose JSON body wraps its arguments by name.
    /// </summary>
    [ServiceContract]
    public interface IRestAPIWorkflowWrapper
    {
        /// <summary>
        /// The body members are "filter", "Login", "customfilter" and so on. Matching is
        /// case-sensitive, and this operation uses "Login" where getDataFromUSPCustomFilter uses
        /// "login", so a client must copy each operation's own casing. Renaming a parameter here
        /// changes the wire contract.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        QueueDetails[] getQueues(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate);

        /// <summary>
        /// The result is a String, so whatever text it carries is sent as an escaped JSON string
        /// value inside {"getDataFromUSPCustomFilterResult": ...}; if that text is itself JSON, the
        /// client must parse it a second time. rowsPerPage and pageNo are JSON numbers, and the
        /// date member is "datefilterName", not getQueues' "datefilterType".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getDataFromUSPCustomFilter(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo, String customFilter, String datefilterName, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter, String IncludeAllDate);

        /// <summary>
        /// Both ids are declared as strings, so they go in the body as JSON strings rather than
        /// numbers.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getLeftClickOperationFunctionNameIfExists(String workflowId, String userId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ButtonDetails[] getButtonDetail(String queueId, String workflowTypeId, String mode, String userId, String callingMode);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, String loginid, String callidentifier);

        /// <summary>
        /// The C# default for UserID is applied by the compiler only at compiled call sites; a JSON
        /// body that leaves "UserID" out is bound by the WCF deserializer, not by this default.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ExeParam[] getModeButtonDetails(string functionName, string tokenid, string entityid, Int64 buttonid, string UserID = "");

        /// <summary>
        /// selectedEntityId is an Int64, sent as a JSON number. A JavaScript client holds numbers
        /// as doubles, so ids above 9007199254740992 (2^53) can reach the service rounded.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WorkflowDetails[] getWorkflowTemplateMapping(string workflowSuperType, String userId, Int64 selectedEntityId);

        /// <summary>
        /// Takes the same filter and paging members as getDataFromUSPCustomFilter but none of its
        /// custom, date, product or payment members, and returns its result as the same kind of
        /// string.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getDataFromUSP(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SearchedTokensDetail[] getSearchedTokensDetail(Filter[] filter, string searchedValue, String tokenid, String userid);

        /// <summary>
        /// tokenid and dealRefNo are the only array parameters here and go as JSON arrays of
        /// strings; buttonId is a string here, unlike the numeric buttonId of
        /// checkIfRightClickAllowed.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark);

        /// <summary>
        /// Example: the body {"noteMasterID": 42} returns {"GetProductNameResult": "..."};
        /// noteMasterID must be a JSON number because it is an Int64.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String GetProductName(Int64 noteMasterID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getWorkflowQueueTokenCount(string workflowName);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getWorkflowTokenMovement(string noteMasterId);

        /// <summary>
        /// The single body member is "Login_Id"; getQueueWFCustSettings names its login "L_Id".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id);

        /// <summary>
        /// wtm_id is an Int32, so the body value must fit in -2147483648..2147483647; a larger
        /// number cannot be bound to it.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_WCS_Default_Queue[] getQueueWFCustSettings(string L_Id, Int32 wtm_id);

        /// <summary>
        /// workflowid is numeric here, while other operations take a workflow id as a string, so
        /// the same id is a JSON number in this body and a JSON string in theirs.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Workflow_Sequence_Master[] getWorkflowSequenceMasterData(Int64 workflowid);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        MenuDetails[] getMenuDetails(String tokenid, String userid, String callingMode);

        /// <summary>
        /// The Boolean result comes back as {"NotifyBlotterONObjectCreationResult": true} or false.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean NotifyBlotterONObjectCreation(String objectRefNo, String LoginID, String message, String objType, String sourceSystem, Int64 enityId);

        /// <summary>
        /// Takes no arguments, so the method name in the address alone selects the operation.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean checkNewReqestPopupViewExits();

        /// <summary>
        /// workflowTypeId and buttonId are Int32 JSON numbers here, while getButtonDetail takes
        /// workflowTypeId as a string.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean checkIfRightClickAllowed(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String ispopupPropForButtonEnabled(string buttonId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean showButtonForThisWorkflowType(string workflowid);

        /// <summary>
        /// A DateTime result is written in WCF's JSON date form "\/Date(milliseconds since the Unix
        /// epoch, with optional offset)\/", not ISO 8601, so clients must parse that form.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DateTime checkLastModified(String tokenid);

        /// <summary>
        /// Returned in the same "\/Date(...)\/" form as checkLastModified.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DateTime serverTimeStamp();

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean isDateFilterApplicableForWorkflow(String workflowTypeId);

        /// <summary>
        /// Same members as getQueues without "IncludeAllDate".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        QueueDetails[] getQueuesArchivedData(Filter[] filter, String Login, String customfilter, String datefilterType, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter);

        /// <summary>
        /// Same members as getDataFromUSPCustomFilter without "IncludeAllDate"; note the date
        /// member is "dateFilterName" here, not "datefilterName".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getArchivedDataFromUSPCustomFilter(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo, String customFilter, String dateFilterName, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter);

        /// <summary>
        /// wtmid is a string here, while getQueueWFCustSettings and getWSSWorkflowNames take wtm_id
        /// as an Int32.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TemplateDetails[] getTemplateDetails(String workflowSuperType, String wtmid,String wtmCode,String userId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ChildToken[] getChildTokenDetails(String parentTokenid);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        NewRequest[] getNewRequest(String userid,string workflowid);

        /// <summary>
        /// Same as getNewRequest but without the "workflowid" member.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        NewRequest[] getNewRequest_withoutwtmid(String userid);

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PaymentType[] getPaymentTypes();

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean ActiveYNCheck(String noteDealID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DCButtonPopupMessage[] PopupCheck(String buttonID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean UpdateProductName(Int64 noteMasterID, String productName);

        /// <summary>
        /// Despite its name, "arr" carries one DCWorkflow_Custom_Settings object, not an array.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean SetWorkflowCustomSettings(DCWorkflow_Custom_Settings arr);

        /// <summary>
        /// InsertWorkflowCustomSetting and DeleteWorkflowCustomSetting take the same two members,
        /// "wfID" and "L_Id", both as strings.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean InsertWorkflowCustomSetting(String wfID, String L_Id);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean DeleteWorkflowCustomSetting(String wfID, String L_Id);

        /// <summary>
        /// Here "arr" is a JSON array of Workflow_Sequence_Master objects, the element type
        /// getWorkflowSequenceMasterData returns.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean DeleteWorkflowSequenceSetting(String WSM_Id);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Usergrp1[] GetAllUsers(String WorkflowCode, string selection_level);

        /// <summary>
        /// selection_level is a string, as in GetAllUsers, and wtm_id is an Int32 with the same
        /// range limit as in getQueueWFCustSettings.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WSS_LoadWorkflow[] getWSSWorkflowNames(string Selection_key, string selection_level, Int32 wtm_id);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean InsertUpdateWorkflowSequenceSettings(Workflow_Sequence_Setting[] wf_seq_settings_records);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String GetUserId(String LoginID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WorkflowAdvRefSearch[] GetSearchedRef(string refNo, string login);

        /// <summary>
        /// Takes the same ten members as getDataFromUSPCustomFilter with one exception: the date
        /// member is spelled "dateFilterName" instead of "datefilterName".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String getDataFromUSPCustomFilterExportToExcel(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo, String customFilter, String dateFilterName, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter, String IncludeAllDate);

        /// <summary>
        /// Same parameters as getModeButtonDetails plus a Boolean, sent as JSON true or false,
        /// placed before the optional UserID.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ExeParam[] getModeButtonDetails_AddOn(string functionName, string tokenid, string entityid, Int64 buttonid, Boolean noteMasterID, string UserID = "");

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WfIdCodeTitleCombo[] getFavWorkflowList(string loginId);

        /// <summary>
        /// Takes no arguments and returns CommonData records.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CommonData[] getWfPersDateRange();

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Workflow_ID_Name_Combo[] GetWorkflowNames();

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TokenQueueStatus[] getQueuesforToken(string TokenId, string loginID);

        /// <summary>
        /// Returns the same TokenQueueStatus shape as getQueuesforToken, so a client can reuse one
        /// handler for both replies.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TokenQueueStatus[] pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool CheckQueueDuplicate(string strQueue, string tokenid);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool deletePersonalSetting(string loginID);

        /// <summary>
        /// Dashboard calls take their ids and dates as strings, so no JSON date conversion applies
        /// to them; this one takes a single "DateFilter" where getRfqBySource takes "FromDate" and
        /// "ToDate".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Payoffs[] getTopPayoffs(String EntityID, String LoginID, String DateFilter, String CustomerID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RFQSource[] getRfqBySource(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID);

        /// <summary>
        /// TemplateID is an Int64 JSON number; members are bound by name, with "TemplateID" and
        /// "CustomerID" cased as declared.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TopCurrencies[] getTopCurrencies(String EntityID, String LoginID, String DateFilter, String CustomerID, Int64 TemplateID);

        /// <summary>
        /// Same members as getTopCurrencies except that getTopCurrencies' parameter list places
        /// CustomerID before TemplateID.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TopUnderlyings[] getTopUnderlyings(String EntityID, String LoginID, String DateFilter, Int64 TemplateID, String CustomerID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RfqsPerHour[] getRfqsPerHour(String EntityID, String LoginID, String CurrentDate, String CustomerID, Int64 TemplateID);

        /// <summary>
        /// The workflow code member is "WTM_Code"; getWorkflowQueueCounts spells it "WTMCode".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RfqsPerMin[] getRfqsPerMin(String EntityID, String LoginID, String CurrentDate, String WTM_Code);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RfqOrderTicketCount[] getRfqOrderTicketCount(String EntityID, String LoginID, String FromDate, String ToDate, String WTM_Code, String CustomerID);

        /// <summary>
        /// The customer member here is "CustomerFilter", not the "CustomerID" the other dashboard
        /// calls use.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FranchiseAmtDetails[] getFranchiseAmt(String EntityID, String LoginID, String MonthOrWeekFilter, String CustomerFilter);

        /// <summary>
        /// The login member is "LoginId" with a lower-case d, unlike the "LoginID" of the other
        /// dashboard calls.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RecentActivitiesDetails[] getRecentActivities(String LoginId, String EntityId, String DayFilter, String TileName, String CustomerID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TilesList[] getTileDetails(String UserName, String EntityId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TilesUserMapping[] getTileUserMapping(String UserName, String EntityId);

        /// <summary>
        /// Sequence is a string, so any ordering it encodes is sent as text.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Boolean mapTileToUser(String UserName, String Sequence, String EntityId);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ClientDetails[] getClientDetails(String EntityId, String LoginID);

        /// <summary>
        /// Returns WorkflowStats and takes "TileName"; getStatisticsData_RFQ drops TileName and
        /// returns StatisticsData_RFQ.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WorkflowStats[] getStatisticsData(String EntityID, String LoginID, String FromDate, String ToDate, Int64 TemplateID, String TileName, String CustomerID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorsPerHour[] getErrorsPerHour(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TopBaskets[] getTopBasketsList(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID);

        /// <summary>
        /// withError is a Boolean, sent as JSON true or false.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TopActiveClients[] getTopActiveClients(String EntityID, String LoginID, String FromDate, String ToDate, Boolean withError, String CustomerID, Int64 TemplateID);

        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WorkflowQueueCount[] getWorkflowQueueCounts(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID, String WTMCode);

        /// <summary>
        /// Returns the same TopBaskets shape as getTopBasketsList and adds a TemplateID member.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TopBaskets[] getTopTradedBasketsList(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID, Int64 TemplateID);

        /// <summary>
        /// Declares the same parameters, in the same order and with the same names, as
        /// getTopUnderlyings.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TopUnderlyings[] getTopTradedUnderlyings(String EntityID, String LoginID, String DateFilter, Int64 TemplateID, String CustomerID);

        /// <summary>
        /// Same members as getStatisticsData without "TileName".
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        StatisticsData_RFQ[] getStatisticsData_RFQ(String EntityID, String LoginID, String FromDate, String ToDate, Int64 TemplateID, String CustomerID);
    }
}
