/*
 * Exposes the blotter's service operations; nearly all of them create a DB_Blotter, make one call
 * on it and reshape the result through two helpers, Call for exceptions and Rows for DataTables.
 * The class holds no fields, so nothing carries over between requests. Only three operations have
 * bodies of their own: processTokenonButtonClick runs a check, a procedure and an optional
 * notification for each token; NotifyBlotterONObjectCreation sends a callback message when a
 * config switch is on; getWorkflowTokenMovement always throws. getWorkflowTemplateMapping passes
 * the entity id, user id and super type to the data call in a different order than it receives
 * them.
 */
using Newtonsoft.Json;
using PelroRio.DataContracts.Workflow.Blotter;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Workflow.V47.WSWFCallback;
using PelroRio.Services.WorkflowBlotter.Common;
using PelroRio.Services.WorkflowBlotter.DB_Provider;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowBlotter
{
    /// <summary>
    /// The workflow blotter service (IWorkflowBlotter; its class was not in the code): each operation calls the
    /// DB_Blotter method of its job, on a DB_Blotter of its own (its fields are shared within one instance), and
    /// answers its rows as the contract's types, filled by column name; the paged blotter data as JSON text.
    /// A failure answers a fault with its message.
    /// </summary>
    public class WorkflowBlotter : IWorkflowBlotter
    {
        /// <summary>
        /// Runs a data-layer job and converts any exception it throws into a non-generic
        /// FaultException that carries only a message, so the client gets no exception type or
        /// stack trace. Every operation except getWorkflowTokenMovement ends up here, and
        /// getDataFromUSPCustomFilterExportToExcel reaches it by way of getDataFromUSPCustomFilter.
        /// </summary>
        private static T Call<T>(Func<T> job)
        {
            try
            {
                // Each job builds its own DB_Blotter inside this try, so a failure while
                // constructing it is converted the same way as a failure in the query.
                return job();
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so for an
                // InvalidOperationException wrapping a SqlException the client sees the
                // SqlException's message. An exception with no inner one, including a
                // FaultException thrown by the job, is its own base: its message is kept, but it
                // is rethrown as a new FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>The rows as the contract's type; no table (getQueues' answer when it has no rows) is null.</summary>
        private static T[] Rows<T>(DataTable dt) where T : new()
        {
            // A null table gives a null array rather than an empty one, so callers of every
            // row-returning operation must handle null. A non-null table goes through the
            // ToList<T> extension and then into an array.
            return dt == null ? null : dt.ToList<T>().ToArray();
        }

        public bool checkNewReqestPopupViewExits() => Call(() => new DB_Blotter().checkNewReqestPopupViewExits());

        public bool checkIfRightClickAllowed(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId)
            => Call(() => new DB_Blotter().checkIfRightClickAllowed(tokenind, workflowTypeId, right_Click_Label, buttonId, userId));

        public string getLeftClickOperationFunctionNameIfExists(string workflowId, string userId)
            => Call(() => new DB_Blotter().getLeftClickOperationFunctionNameIfExists(workflowId, userId));

        public string ispopupPropForButtonEnabled(string buttonId) => Call(() => new DB_Blotter().ispopupPropForButtonEnabled(buttonId));

        public bool showButtonForThisWorkflowType(string workflowid) => Call(() => new DB_Blotter().showButtonForThisWorkflowType(workflowid));

        public DateTime checkLastModified(string tokenid) => Call(() => new DB_Blotter().checkLastModified(tokenid));

        public DateTime serverTimeStamp() => Call(() => new DB_Blotter().serverTimeStamp());

        public bool isDateFilterApplicableForWorkflow(string workflowTypeId) => Call(() => new DB_Blotter().isDateFilterApplicableForWorkflow(workflowTypeId));

        /// <summary>
        /// getQueues and getQueuesArchivedData call the same data method. Besides IncludeAllDate,
        /// the leading false here and true there is the only thing that tells them apart.
        /// </summary>
        public QueueDetails[] getQueues(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate)
            => Call(() => Rows<QueueDetails>(new DB_Blotter().getQueues(false, filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate)));

        /// <summary>The archived queues: the contract has no IncludeAllDate, so none is sent ("").</summary>
        public QueueDetails[] getQueuesArchivedData(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter)
            => Call(() => Rows<QueueDetails>(new DB_Blotter().getQueues(true, filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, "")));

        /// <summary>The page with no custom, date, product or payment filter (each "").</summary>
        public string getDataFromUSP(Filter[] filter, string login, long rowsPerPage, long pageNo)
            => Call(() => JsonConvert.SerializeObject(new DB_Blotter().getDataFromUSP(false, filter, login, rowsPerPage, pageNo, "", "", "", "", "", "")));

        /// <summary>
        /// Json.NET turns the data layer's result, whatever its type, into JSON text, so the client
        /// parses a string rather than a typed array. A null result becomes the text null.
        /// </summary>
        public string getDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate)
            => Call(() => JsonConvert.SerializeObject(new DB_Blotter().getDataFromUSP(false, filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate)));

        /// <summary>
        /// This makes the same call as getDataFromUSPCustomFilter, but with the leading flag set to
        /// true and IncludeAllDate sent as an empty string, since this contract takes none.
        /// </summary>
        public string getArchivedDataFromUSPCustomFilter(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter)
            => Call(() => JsonConvert.SerializeObject(new DB_Blotter().getDataFromUSP(true, filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, "")));

        /// <summary>
        /// This has no call of its own: it returns exactly what getDataFromUSPCustomFilter returns
        /// for the same arguments, rowsPerPage and pageNo included. An export is therefore paged
        /// like the screen unless the caller widens the page.
        /// </summary>
        public string getDataFromUSPCustomFilterExportToExcel(Filter[] filter, string login, long rowsPerPage, long pageNo, string customFilter, string dateFilterName, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate)
            => getDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);

        /// <summary>
        /// The contract name is singular and the data method plural; mode and callingMode are
        /// passed as separate strings, in this order.
        /// </summary>
        public ButtonDetails[] getButtonDetail(string queueId, string workflowTypeId, string mode, string userId, string callingMode)
            => Call(() => Rows<ButtonDetails>(new DB_Blotter().getButtonDetails(queueId, workflowTypeId, mode, userId, callingMode)));

        public MenuDetails[] getMenuDetails(string tokneid, string userid, string callingMode)
            => Call(() => Rows<MenuDetails>(new DB_Blotter().getMenuDetails(tokneid, userid, callingMode)));

        /// <summary>
        /// The default UserID of an empty string applies only to callers that compile against this
        /// class; the value goes to getModeButtonExeDetails unchanged. The _AddOn variant below
        /// differs only by the extra noteMasterID flag.
        /// </summary>
        public ExeParam[] getModeButtonDetails(string functionName, string tokenid, string entityid, long buttonid, string UserID = "")
            => Call(() => Rows<ExeParam>(new DB_Blotter().getModeButtonExeDetails(functionName, tokenid, entityid, buttonid, UserID)));

        public ExeParam[] getModeButtonDetails_AddOn(string functionName, string tokenid, string entityid, long buttonid, bool noteMasterID, string UserID = "")
            => Call(() => Rows<ExeParam>(new DB_Blotter().getModeButtonExeDetails_AddOn(functionName, tokenid, entityid, buttonid, noteMasterID, UserID)));

        /// <summary>The workflows of the super type that the entity's templates map (the overload that takes the entity).</summary>
        public WorkflowDetails[] getWorkflowTemplateMapping(string workflowSuperType, string userId, long selectedEntityId)
            => Call(() => Rows<WorkflowDetails>(new DB_Blotter().getWorkflowTemplateMapping(selectedEntityId, userId, workflowSuperType)));

        public TemplateDetails[] getTemplateDetails(string workflowSuperType, string wtmid, string wtmCode, string userId)
            => Call(() => Rows<TemplateDetails>(new DB_Blotter().getTemplateDetails(workflowSuperType, wtmid, wtmCode, userId)));

        /// <summary>
        /// The Filter array goes through untouched, as it does in getQueues and the getDataFromUSP
        /// operations.
        /// </summary>
        public SearchedTokensDetail[] getSearchedTokensDetail(Filter[] filter, string searchedValue, string tokenid, string userid)
            => Call(() => Rows<SearchedTokensDetail>(new DB_Blotter().getSearchedTokensDetail(filter, searchedValue, tokenid, userid)));

        public ChildToken[] getChildTokenDetails(string parentTokenid) => Call(() => Rows<ChildToken>(new DB_Blotter().getChildTokenDetails(parentTokenid)));

        /// <summary>
        /// Each token (tokenid[i], with its deal dealRefNo[i]) whose current workflow holds the button, and that is in
        /// no auto-processing queue, goes through the procedure processName; the others are left. With the entity
        /// setting WF_StatusAlertEnable on, each move is notified to the callback endpoints. Answers the queue names
        /// that the procedure returned, comma-separated in the tokens' order.
        /// </summary>
        public string processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark)
        {
            // The whole loop runs inside one Call. An exception for any token ends the operation
            // with a FaultException and the joined queue names are lost, although earlier tokens
            // have already gone through the procedure.
            return Call(() =>
            {
                MyLog log = new MyLog(userid);
                // The switch is read once for the user before the loop, so either every processed
                // token in this request is notified or none is.
                bool notify = log.isConfigTrueOrFalse("WF_StatusAlertEnable", 0);
                List<string> queues = new List<string>();
                // Worked example: for tokenid {A, B, C} where B's check returns no rows, executeSp
                // runs for A and C only and the answer is like qA,qC. With notifications on,
                // dealRefNo needs an entry at every index of tokenid. A shorter array throws
                // IndexOutOfRangeException at the first index it lacks, after the procedure for
                // that token has already run.
                for (int i = 0; i < tokenid.Length; i++)
                {
                    // A new DB_Blotter for each token keeps anything the check or the procedure
                    // leaves on the instance from reaching the next token, while the check and the
                    // procedure for one token share the same instance.
                    DB_Blotter db = new DB_Blotter();
                    // returnSQL must be assigned before it is passed by ref, and it is reset for
                    // each token.
                    string returnSQL = string.Empty;
                    DataTable before = db.executeQueue(tokenid[i], true, ref returnSQL, buttonId);
                    // A null table and an empty table are both treated as not eligible, so a token
                    // the check cannot find is skipped without any error.
                    if (before == null || before.Rows.Count == 0)
                    {
                        continue;
                    }
                    // The procedure's answer is added before any notification, so it counts toward
                    // the result even when notify is off. string.Join writes a null answer as an
                    // empty slot, for example qA,,qC.
                    string queueAfter = db.executeSp(processName, tokenid[i], userid, action, buttonId, remark);
                    queues.Add(queueAfter);
                    if (notify)
                    {
                        // Only the first row of the check's table feeds the notification. A table
                        // without QM_Name, WB_Caption, WTM_Title or TI_Linked_Trade_ID makes the
                        // indexer throw ArgumentException, which becomes a FaultException. A
                        // DBNull value becomes an empty string through ToString.
                        DataRow row = before.Rows[0];
                        // Both the queue name from before the procedure and the one the procedure
                        // returned are sent, so the notification carries the move from one queue
                        // to the other.
                        WSWFCallBackClientProvider.NotifyClient(dealRefNo[i], userid, row["QM_Name"].ToString(), queueAfter, row["WB_Caption"].ToString(),
                            row["WTM_Title"].ToString(), tokenid[i], row["TI_Linked_Trade_ID"].ToString(), log);
                    }
                }
                // When no token passed the check, the answer is an empty string, not null.
                return string.Join(",", queues);
            });
        }

        /// <summary>
        /// With WF_StatusAlertEnable on, the caller's message (of the object's type) goes to the callback endpoints for
        /// the login, and the answer is true; off, nothing is sent and the answer is false.
        /// </summary>
        public bool NotifyBlotterONObjectCreation(string objectRefNo, string LoginID, string message, string objType, string sourceSystem, long enityId)
        {
            // This runs inside Call like the other operations, so a failure in the config read,
            // the log write or the callback provider reaches the client as a FaultException.
            return Call(() =>
            {
                MyLog log = new MyLog(LoginID);
                // With the switch off, the method returns before logging, so no trace of the
                // request is written.
                if (!log.isConfigTrueOrFalse("WF_StatusAlertEnable", 0))
                {
                    return false;
                }
                // objectRefNo, sourceSystem and enityId appear only in this log line; the message
                // sent to the callbacks carries only the login, objType and message.
                log.writelog(Core_Log.LogType.Info_Log, "NotifyBlotterONObjectCreation: " + objType + " " + objectRefNo + " from " + sourceSystem + ", entity " + enityId);
                WSWFResponseDTO oCB = new WSWFResponseDTO();
                // This is a one-element array, so only the caller's login is targeted.
                oCB.LoginID = new string[] { LoginID };
                oCB.MessageType = objType;
                oCB.MessageContent = message;
                WSWFCallBackClientProvider.NotifyBlotterONObjectCreation(log, oCB);
                // true is returned only after the provider's NotifyBlotterONObjectCreation has
                // returned without throwing.
                return true;
            });
        }

        /// <summary>
        /// getNewRequest and getNewRequest_withoutwtmid differ only in whether the workflow id is
        /// passed to the data layer.
        /// </summary>
        public NewRequest[] getNewRequest(string userid, string workflowid) => Call(() => Rows<NewRequest>(new DB_Blotter().getNewRequst(userid, workflowid)));

        public NewRequest[] getNewRequest_withoutwtmid(string userid) => Call(() => Rows<NewRequest>(new DB_Blotter().getNewRequst_WithoutWTMId(userid)));

        public BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string loginid, string callIdentifier)
            => Call(() => Rows<BlotterMetaData>(new DB_Blotter().getWorkflowBlotterMetaData(workflowId, loginid, callIdentifier)));

        public PaymentType[] getPaymentTypes() => Call(() => Rows<PaymentType>(new DB_Blotter().getPaymentTypes()));

        public bool ActiveYNCheck(string noteDealID) => Call(() => new DB_Blotter().ActiveYNCheck(noteDealID));

        public DCButtonPopupMessage[] PopupCheck(string buttonID) => Call(() => Rows<DCButtonPopupMessage>(new DB_Blotter().DB_GetPopUp(buttonID)));

        /// <summary>
        /// GetProductName answers the data layer's string as it is. UpdateProductName answers its
        /// bool, so a false result arrives as false, not as an exception.
        /// </summary>
        public string GetProductName(long noteMasterID) => Call(() => new DB_Blotter().DB_GetProductName(noteMasterID));

        public bool UpdateProductName(long noteMasterID, string productName) => Call(() => new DB_Blotter().DB_UpdateProductName(noteMasterID, productName));

        /// <summary>
        /// The token counts are returned as JSON text, like the paged blotter data, not as a typed
        /// array.
        /// </summary>
        public string getWorkflowQueueTokenCount(string workflowName)
            => Call(() => JsonConvert.SerializeObject(new DB_Blotter().getQueAndRespectiveTokenCount(workflowName)));

        /// <summary>The data layer holds no query for a token's movement: the operation faults saying so.</summary>
        public string getWorkflowTokenMovement(string noteMasterId)
        {
            // This is thrown directly rather than through Call, every time the operation is
            // invoked; the client still receives a FaultException, with this fixed message.
            throw new FaultException("getWorkflowTokenMovement: the workflow blotter's data layer has no token movement query.");
        }

        /// <summary>
        /// The custom-setting operations below read and write through the DB_ methods with the
        /// caller's login id; the writes answer the data layer's bool as it is.
        /// </summary>
        public bool SetWorkflowCustomSettings(DCWorkflow_Custom_Settings arr) => Call(() => new DB_Blotter().DB_SetWorkflowCustomSettings(arr));

        public DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id)
            => Call(() => Rows<DCWorkflow_Custom_Settings>(new DB_Blotter().DB_getWorkflowCustomSettings(Login_Id)));

        public DC_WCS_Default_Queue[] getQueueWFCustSettings(string L_Id, int wtm_id)
            => Call(() => Rows<DC_WCS_Default_Queue>(new DB_Blotter().DB_getQueueWFCustSettings(L_Id, wtm_id)));

        public bool InsertWorkflowCustomSetting(string wfID, string L_Id) => Call(() => new DB_Blotter().DB_InsertWorkflowCustomSetting(wfID, L_Id));

        public bool DeleteWorkflowCustomSetting(string wfID, string L_Id) => Call(() => new DB_Blotter().DB_DeleteWorkflowCustomSetting(wfID, L_Id));

        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowid)
            => Call(() => Rows<Workflow_Sequence_Master>(new DB_Blotter().DB_getWorkflowSequenceMasterData(workflowid)));

        public Workflow_ID_Name_Combo[] GetWorkflowNames() => Call(() => Rows<Workflow_ID_Name_Combo>(new DB_Blotter().DB_GetWorkflows()));

        /// <summary>
        /// The whole array is handed to the data layer in one call; this layer does not split it or
        /// check it for null.
        /// </summary>
        public bool SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr) => Call(() => new DB_Blotter().DB_SetWorkflowSequenceSetting(arr));

        public bool DeleteWorkflowSequenceSetting(string WSM_Id) => Call(() => new DB_Blotter().DB_DeleteWFSequece(WSM_Id));

        public Usergrp1[] GetAllUsers(string WorkflowCode, string selection_level) => Call(() => Rows<Usergrp1>(new DB_Blotter().DB_GetAllUSers(WorkflowCode, selection_level)));

        public WSS_LoadWorkflow[] getWSSWorkflowNames(string Selection_key, string selection_level, int wtm_id)
            => Call(() => Rows<WSS_LoadWorkflow>(new DB_Blotter().DB_getWSSWorkflowNames(Selection_key, selection_level, wtm_id)));

        public bool InsertUpdateWorkflowSequenceSettings(Workflow_Sequence_Setting[] wf_seq_settings_records)
            => Call(() => new DB_Blotter().DB_InsertUpdateWorkflowSequenceSettings(wf_seq_settings_records));

        /// <summary>
        /// The data layer's string for the login is answered unchanged; an empty or null result is
        /// not turned into an exception here.
        /// </summary>
        public string GetUserId(string LoginID) => Call(() => new DB_Blotter().DB_GetUserId(LoginID));

        public WorkflowAdvRefSearch[] GetSearchedRef(string refNo, string login) => Call(() => Rows<WorkflowAdvRefSearch>(new DB_Blotter().DB_GetSearchedRef(refNo, login)));

        public WfIdCodeTitleCombo[] getFavWorkflowList(string loginId) => Call(() => Rows<WfIdCodeTitleCombo>(new DB_Blotter().getFavWorkflowList(loginId)));

        public CommonData[] getWfPersDateRange() => Call(() => Rows<CommonData>(new DB_Blotter().getWfPersDateRange()));

        public CommonData[] getWfStatusAlertTypes() => Call(() => Rows<CommonData>(new DB_Blotter().getWfStatusAlertTypes()));

        public TokenQueueStatus[] getQueuesforToken(string TokenId, string loginID) => Call(() => Rows<TokenQueueStatus>(new DB_Blotter().DB_GetQueuesforToken(TokenId, loginID)));

        public TokenQueueStatus[] pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark)
            => Call(() => Rows<TokenQueueStatus>(new DB_Blotter().DB_pushTokenQueue(tokenId, QI_ID_Current, login, remark)));

        public bool CheckQueueDuplicate(string strQueue, string tokenid) => Call(() => new DB_Blotter().DB_Check_QueueDuplicate(strQueue, tokenid));

        public bool deletePersonalSetting(string loginID) => Call(() => new DB_Blotter().DB_deletePersonalSetting(loginID));

        /// <summary>
        /// This takes pageNumber before rowsPerPage, the opposite of getDataFromUSP's rowsPerPage,
        /// pageNo; each order is kept on the way to its own data method.
        /// </summary>
        public SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Details(long pageNumber, long rowsPerPage)
            => Call(() => Rows<SetUp_Report_Queue_Background_Action_Execution_Trail>(new DB_Blotter().getDB_QBA_Execution_Trail_Details(pageNumber, rowsPerPage)));

        public SetUp_Report_Queue_Background_Action_Execution_Trail[] getDB_QBA_Execution_Trail_Particular_Ref_No(string refNo)
            => Call(() => Rows<SetUp_Report_Queue_Background_Action_Execution_Trail>(new DB_Blotter().getDB_QBA_Execution_Trail_Particular_Ref_No(refNo)));

        public ProductButtons[] GetAllProductButtons(string LoginId, string PelroRioRefNo)
            => Call(() => Rows<ProductButtons>(new DB_Blotter().DB_GetAllProductButtons(LoginId, PelroRioRefNo)));

        /// <summary>
        /// Custom views are keyed by wtmId, ViewName and LoginId in getCustomViewData,
        /// setCustomSettingView and deleteCsutomView alike; filterString is passed as text that
        /// this layer does not parse.
        /// </summary>
        public CustomSettingView[] getCustomViewData(int wtmId, string loginId) => Call(() => Rows<CustomSettingView>(new DB_Blotter().getCustomViewData(wtmId, loginId)));

        public bool setCustomSettingView(int wtmId, string ViewName, string LoginId, string filterString)
            => Call(() => new DB_Blotter().setCustomSettingView(wtmId, ViewName, LoginId, filterString));

        /// <summary>
        /// Operation and queueIds are plain strings passed on unparsed; whatever Operation is, the
        /// answer is the table's rows, or null.
        /// </summary>
        public WorkflowQueues[] GetSetWFQueuesToHide(string LoginId, string Operation, string queueIds)
            => Call(() => Rows<WorkflowQueues>(new DB_Blotter().GetSetWFQueuesToHide(LoginId, Operation, queueIds)));

        public bool deleteCsutomView(int wtmId, string ViewName, string LoginId) => Call(() => new DB_Blotter().deleteCsutomView(wtmId, ViewName, LoginId));

        public CommonData[] getSearchFilterToolTip() => Call(() => Rows<CommonData>(new DB_Blotter().DBgetSearchFilterToolTip()));

        /// <summary>
        /// From here to the end, each analytics operation forwards its arguments in the order
        /// received, with dates and filters as text and TemplateID as long, and answers Rows of the
        /// matching type.
        /// </summary>
        public Payoffs[] getTopPayoffs(string EntityID, string LoginID, string DateFilter, string CustomerID)
            => Call(() => Rows<Payoffs>(new DB_Blotter().DBgetTopPayoffs(EntityID, LoginID, DateFilter, CustomerID)));

        public RFQSource[] getRfqBySource(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID)
            => Call(() => Rows<RFQSource>(new DB_Blotter().DBgetRfqBySource(EntityID, LoginID, FromDate, ToDate, CustomerID)));

        public TopCurrencies[] getTopCurrencies(string EntityID, string LoginID, string DateFilter, string CustomerID, long TemplateID)
            => Call(() => Rows<TopCurrencies>(new DB_Blotter().DBgetTopCurrencies(EntityID, LoginID, DateFilter, CustomerID, TemplateID)));

        public TopUnderlyings[] getTopUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID)
            => Call(() => Rows<TopUnderlyings>(new DB_Blotter().DBgetTopUnderlyings(EntityID, LoginID, DateFilter, TemplateID, CustomerID)));

        public RfqsPerHour[] getRfqsPerHour(string EntityID, string LoginID, string CurrentDate, string CustomerID, long TemplateID)
            => Call(() => Rows<RfqsPerHour>(new DB_Blotter().DBgetRfqsPerHour(EntityID, LoginID, CurrentDate, CustomerID, TemplateID)));

        public RfqsPerMin[] getRfqsPerMin(string EntityID, string LoginID, string CurrentDate, string WTM_Code)
            => Call(() => Rows<RfqsPerMin>(new DB_Blotter().DBgetRfqsPerMin(EntityID, LoginID, CurrentDate, WTM_Code)));

        public RfqOrderTicketCount[] getRfqOrderTicketCount(string EntityID, string LoginID, string FromDate, string ToDate, string WTM_Code, string CustomerID)
            => Call(() => Rows<RfqOrderTicketCount>(new DB_Blotter().DBgetRfqOrderTicketCount(EntityID, LoginID, FromDate, ToDate, WTM_Code, CustomerID)));

        public FranchiseAmtDetails[] getFranchiseAmt(string EntityID, string LoginID, string MonthOrWeekFilter, string CustomerFilter)
            => Call(() => Rows<FranchiseAmtDetails>(new DB_Blotter().DBgetFranchiseAmt(EntityID, LoginID, MonthOrWeekFilter, CustomerFilter)));

        public RecentActivitiesDetails[] getRecentActivities(string LoginId, string EntityId, string DayFilter, string TileName, string CustomerID)
            => Call(() => Rows<RecentActivitiesDetails>(new DB_Blotter().DBgetRecentActivities(LoginId, EntityId, DayFilter, TileName, CustomerID)));

        public TilesList[] getTileDetails(string UserName, string EntityId) => Call(() => Rows<TilesList>(new DB_Blotter().DBgetTileDetails(UserName, EntityId)));

        public TilesUserMapping[] getTileUserMapping(string UserName, string EntityId) => Call(() => Rows<TilesUserMapping>(new DB_Blotter().DBgetTileUserMapping(UserName, EntityId)));

        /// <summary>
        /// Sequence is passed as a string, and the answer is the data layer's bool.
        /// </summary>
        public bool mapTileToUser(string UserName, string Sequence, string EntityId) => Call(() => new DB_Blotter().DBmapTileToUser(UserName, Sequence, EntityId));

        public ClientDetails[] getClientDetails(string EntityId, string LoginID) => Call(() => Rows<ClientDetails>(new DB_Blotter().DBgetClientDetails(EntityId, LoginID)));

        public WorkflowStats[] getStatisticsData(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string TileName, string CustomerID)
            => Call(() => Rows<WorkflowStats>(new DB_Blotter().DBgetStatisticsData(EntityID, LoginID, FromDate, ToDate, TemplateID, TileName, CustomerID)));

        public ErrorsPerHour[] getErrorsPerHour(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID)
            => Call(() => Rows<ErrorsPerHour>(new DB_Blotter().DBgetErrorsPerHour(EntityID, LoginID, FromDate, ToDate, CustomerID)));

        public TopBaskets[] getTopBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID)
            => Call(() => Rows<TopBaskets>(new DB_Blotter().DBgetTopBasketsList(EntityID, LoginID, FromDate, ToDate, CustomerID)));

        public TopActiveClients[] getTopActiveClients(string EntityID, string LoginID, string FromDate, string ToDate, bool withError, string CustomerID, long TemplateID)
            => Call(() => Rows<TopActiveClients>(new DB_Blotter().DBgetTopActiveClients(EntityID, LoginID, FromDate, ToDate, withError, CustomerID, TemplateID)));

        public TopBaskets[] getTopTradedBasketsList(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, long TemplateID)
            => Call(() => Rows<TopBaskets>(new DB_Blotter().DBgetTopTradedBasketsList(EntityID, LoginID, FromDate, ToDate, CustomerID, TemplateID)));

        public TopUnderlyings[] getTopTradedUnderlyings(string EntityID, string LoginID, string DateFilter, long TemplateID, string CustomerID)
            => Call(() => Rows<TopUnderlyings>(new DB_Blotter().DBgetTopTradedUnderlyings(EntityID, LoginID, DateFilter, TemplateID, CustomerID)));

        /// <summary>
        /// This answers ExeParam rows, the same type that getModeButtonDetails returns.
        /// </summary>
        public ExeParam[] getLeftClickOperationurl(string workflow, string userId, string EntityID, string refID)
            => Call(() => Rows<ExeParam>(new DB_Blotter().getLeftClickOperationurl(workflow, userId, EntityID, refID)));

        public WorkflowQueueCount[] getWorkflowQueueCounts(string EntityID, string LoginID, string FromDate, string ToDate, string CustomerID, string WTMCode)
            => Call(() => Rows<WorkflowQueueCount>(new DB_Blotter().DBgetWorkflowQueueCount(EntityID, LoginID, FromDate, ToDate, CustomerID, WTMCode)));

        /// <summary>
        /// This is the last analytics call; as with the rest, a null table gives a null array.
        /// </summary>
        public StatisticsData_RFQ[] getStatisticsData_RFQ(string EntityID, string LoginID, string FromDate, string ToDate, long TemplateID, string CustomerID)
            => Call(() => Rows<StatisticsData_RFQ>(new DB_Blotter().DBgetStatisticsData_RFQ(EntityID, LoginID, FromDate, ToDate, TemplateID, CustomerID)));
    }
}
