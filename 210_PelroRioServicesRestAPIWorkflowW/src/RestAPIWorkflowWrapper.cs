/*
 * Exposes workflow blotter operations behind the IRestAPIWorkflowWrapper contract by forwarding
 * each call to the blotter service client that ClientProvider supplies. Each public method runs
 * the same sequence. It opens a MyLog under the caller's login or a fixed name and stores a new
 * ClientProvider in the shared serPvd field. It then calls the same-named operation on
 * serPvd.WorkflowBlotterService() with its arguments in their original order, and returns the
 * result untouched. A start entry is logged before the remote call and an end entry after it
 * returns. Any exception is cut down to the message of its innermost cause and rethrown as a
 * FaultException, and the finally block closes the blotter service client on success and on
 * failure.
 */
using static PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.Services.RestAPIWorkflowWrapper.WorkflowBlotterService;
using PelroRio.Services.WorkflowSetup.Common;
using System;
using System.ServiceModel;

namespace PelroRio.Services.RestAPIWorkflowWrapper
{
    /// <summary>
    /// No method in this class checks or converts its inputs or the remote result. Null, empty or
    /// out-of-range arguments reach the blotter service exactly as the caller sent them. Whatever
    /// the service returns, including null arrays, goes straight back to the caller.
    /// </summary>
    public class RestAPIWorkflowWrapper : IRestAPIWorkflowWrapper
    {
        /// <summary>
        /// Provider for the call in progress. Every public method overwrites this field with a new
        /// ClientProvider and then closes that provider's blotter service client in its finally
        /// block. Between calls, the field still refers to the most recently used provider, whose
        /// client is already closed.
        /// </summary>
        ClientProvider serPvd;

        /// <summary>
        /// Forwards the queue query with all eight arguments. These include the filter array and
        /// the string-typed I_strApplyDealCreatedByFilter and IncludeAllDate, which are passed on
        /// as strings with no parsing here. The QueueDetails array comes back exactly as the
        /// service produced it.
        /// </summary>
        public QueueDetails[] getQueues(Filter[] filter, string Login, string customfilter, string datefilterType, string product_Id, string paymentType, string I_strApplyDealCreatedByFilter, string IncludeAllDate)
        {
            // Logged under the caller's Login so the start and end entries are tied to that user.
            // Methods without a user argument log under "System" or an empty name instead.
            MyLog MyLog = new MyLog(Login);
            // Assigned before the try. If constructing the log or the provider throws, the
            // exception escapes in its original form rather than as a FaultException, and the
            // finally does not run.
            serPvd = new ClientProvider();
            // This starting value is never returned. The return is reached only after the service
            // call has assigned myobj, because the catch always throws.
            QueueDetails[] myobj = null;
            try
            {
                // Both the start and end entries are written as LogType.Error_log. A start entry
                // without a matching end entry for the same login means the remote call threw.
                MyLog.writelog(LogType.Error_log, "calling getQueues(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate) sp from RestAPIWorkflowWrapper start");
                // WorkflowBlotterService() is obtained from the fresh provider and the operation
                // is called once, with no retry. Any failure here goes straight to the catch.
                myobj = serPvd.WorkflowBlotterService().getQueues(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
                // Written only when the remote call returned normally.
                MyLog.writelog(LogType.Error_log, "calling getQueues(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate) sp from RestAPIWorkflowWrapper end");
            }
            catch (Exception ex)
            {                
                // GetBaseException follows InnerException down to the innermost cause. For
                // example, if an outer exception wraps one whose message is "timeout", the client
                // gets a FaultException whose message is "timeout". The exception type, the stack
                // trace and any outer messages are dropped, and the original exception is not
                // attached to the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // serPvd was set before the try and nothing in the try sets it to null. This check
                // therefore passes whenever the try was entered, and the client is closed on both
                // success and failure.
                if (serPvd != null)
                {
                    // If closing throws, that exception replaces the result or the FaultException
                    // already on its way out, because an exception leaving a finally block
                    // supersedes the pending one.
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            // Runs after the finally, so the blotter service client is already closed when the
            // result is handed back.
            return myobj;
        }

        /// <summary>
        /// Forwards the custom-filter data query. rowsPerPage and pageNo go through as Int64 with
        /// no range check, so zero or negative values reach the service unchanged. The custom
        /// filter, the date filter name and the same string flags as getQueues go with them. The
        /// service's answer is a single String returned as is.
        /// </summary>
        public String getDataFromUSPCustomFilter(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo, String customFilter, String datefilterName, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter, String IncludeAllDate)
        {
            MyLog MyLog = new MyLog(login);
            serPvd = new ClientProvider();
            // String.Empty is only the starting value. A caller never receives it from a failed
            // call, since failures leave through the catch.
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, datefilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate) from RestAPIWorkflowWrapper start ");
                // Eight of the ten arguments are strings. The position of each value in this call
                // is the only thing that pairs it with the right service parameter, so reordering
                // here would still compile.
                myobj = serPvd.WorkflowBlotterService().getDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, datefilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
                MyLog.writelog(LogType.Error_log, "calling getDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, datefilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                // Only the innermost message survives. A caller of this query can tell a data
                // error from a connection failure only by the message text.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards workflowId and userId as strings and returns the service's String result
        /// unchanged. An empty or null result is given no special meaning here and is passed
        /// through like any other value.
        /// </summary>
        public String getLeftClickOperationFunctionNameIfExists(String workflowId, String userId)
        {
            MyLog MyLog = new MyLog(userId);
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getLeftClickOperationFunctionNameIfExists(workflowId, userId) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getLeftClickOperationFunctionNameIfExists(workflowId, userId);
                MyLog.writelog(LogType.Error_log, "calling getLeftClickOperationFunctionNameIfExists(workflowId, userId) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards five string arguments, logging under userId. mode and callingMode are not
        /// checked against any set of values here.
        /// </summary>
        public ButtonDetails[] getButtonDetail(String queueId, String workflowTypeId, String mode, String userId, String callingMode)
        {
            MyLog MyLog = new MyLog(userId);
            serPvd = new ClientProvider();
            ButtonDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getButtonDetail(queueId, workflowTypeId, mode, userId, callingMode) from RestAPIWorkflowWrapper start ");
                // queueId, workflowTypeId, mode, userId and callingMode are all strings, so
                // swapping two of them in this call would compile and silently send the wrong
                // values.
                myobj = serPvd.WorkflowBlotterService().getButtonDetail(queueId, workflowTypeId, mode, userId, callingMode);
                MyLog.writelog(LogType.Error_log, "calling getButtonDetail(queueId, workflowTypeId, mode, userId, callingMode) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards workflowId, loginid and callidentifier, logging under loginid.
        /// </summary>
        public BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, String loginid, String callidentifier)
        {
            MyLog MyLog = new MyLog(loginid);
            serPvd = new ClientProvider();
            BlotterMetaData[] myobj = null;
            try
            {
                // The log text names only workflowId and loginid; callidentifier is sent to the
                // service but does not appear in the start or end entry.
                MyLog.writelog(LogType.Error_log, "calling getWorkflowBlotterMetaData(workflowId, loginid) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowBlotterMetaData(workflowId, loginid, callidentifier);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowBlotterMetaData(workflowId, loginid) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// The optional UserID defaults to an empty string when a caller omits it, and that value
        /// is what gets forwarded. buttonid travels as Int64.
        /// </summary>
        public ExeParam[] getModeButtonDetails(string functionName, string tokenid, string entityid, Int64 buttonid, string UserID = "")
        {
            // Logs under "System" rather than UserID, so these entries are not tied to the calling
            // user even when one is supplied.
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            ExeParam[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getModeButtonDetails(functionName, tokenid, entityid, buttonid, UserID) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getModeButtonDetails(functionName, tokenid, entityid, buttonid, UserID);
                MyLog.writelog(LogType.Error_log, "calling getModeButtonDetails(functionName, tokenid, entityid, buttonid, UserID) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards workflowSuperType, userId and the Int64 selectedEntityId. An entity id of 0 or
        /// a negative value is not filtered here.
        /// </summary>
        public WorkflowDetails[] getWorkflowTemplateMapping(string workflowSuperType, String userId, Int64 selectedEntityId)
        {
            MyLog MyLog = new MyLog(userId);
            serPvd = new ClientProvider();
            WorkflowDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWorkflowTemplateMapping(workflowSuperType, userId, selectedEntityId) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowTemplateMapping(workflowSuperType, userId, selectedEntityId);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowTemplateMapping(workflowSuperType, userId, selectedEntityId) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Four-argument form of the data query. It forwards the filter array, login and the two
        /// Int64 counters without the custom or date filters that getDataFromUSPCustomFilter sends,
        /// and returns the String result unchanged.
        /// </summary>
        public String getDataFromUSP(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo)
        {
            MyLog MyLog = new MyLog(login);
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getDataFromUSP(filter, login, rowsPerPage, pageNo) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getDataFromUSP(filter, login, rowsPerPage, pageNo);
                MyLog.writelog(LogType.Error_log, "calling getDataFromUSP(filter, login, rowsPerPage, pageNo) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards the filter array together with searchedValue, tokenid and userid. An empty
        /// searchedValue or a null filter array is not intercepted here.
        /// </summary>
        public SearchedTokensDetail[] getSearchedTokensDetail(Filter[] filter, string searchedValue, String tokenid, String userid)
        {
            MyLog MyLog = new MyLog(userid);
            serPvd = new ClientProvider();
            SearchedTokensDetail[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getSearchedTokensDetail(filter, searchedValue, tokenid, userid) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getSearchedTokensDetail(filter, searchedValue, tokenid, userid);
                MyLog.writelog(LogType.Error_log, "calling getSearchedTokensDetail(filter, searchedValue, tokenid, userid) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes two arrays, tokenid and dealRefNo, plus the button context. Their lengths are not
        /// compared, so mismatched or empty arrays go to the service as sent. The String it returns
        /// is passed back unchanged.
        /// </summary>
        public String processTokenonButtonClick(string[] tokenid, string[] dealRefNo, string processName, string userid, string action, string buttonId, string remark)
        {
            MyLog MyLog = new MyLog(userid);
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling processTokenonButtonClick(tokenid, dealRefNo, processName, userid, action, buttonId, remark) from RestAPIWorkflowWrapper start ");
                // remark is forwarded even when null or empty. action and buttonId are strings and
                // are not checked against anything here.
                myobj = serPvd.WorkflowBlotterService().processTokenonButtonClick(tokenid, dealRefNo, processName, userid, action, buttonId, remark);
                MyLog.writelog(LogType.Error_log, "calling processTokenonButtonClick(tokenid, dealRefNo, processName, userid, action, buttonId, remark) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Has no user argument, so it logs under "System". noteMasterID is forwarded as Int64, and
        /// the String returned by the service is passed back unchanged.
        /// </summary>
        public String GetProductName(Int64 noteMasterID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling GetProductName(noteMasterID) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().GetProductName(noteMasterID);
                MyLog.writelog(LogType.Error_log, "calling GetProductName(noteMasterID) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // The client is closed at the end of every call. Calling GetProductName and
                    // then UpdateProductName uses two separate providers and two separate clients.
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Logs under "System" and forwards workflowName. The result is a String and is not
        /// converted to a number here.
        /// </summary>
        public String getWorkflowQueueTokenCount(string workflowName)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWorkflowQueueTokenCount(workflowName) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowQueueTokenCount(workflowName);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowQueueTokenCount(workflowName) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// noteMasterId arrives as a string here, unlike the Int64 noteMasterID taken by
        /// GetProductName and UpdateProductName, and is forwarded without conversion.
        /// </summary>
        public String getWorkflowTokenMovement(string noteMasterId)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWorkflowTokenMovement(noteMasterId) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowTokenMovement(noteMasterId);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowTokenMovement(noteMasterId) from RestAPIWorkflowWrapper end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Logged and forwarded under Login_Id. The returned DCWorkflow_Custom_Settings array has
        /// the same element type that SetWorkflowCustomSettings takes as its single argument.
        /// </summary>
        public DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id)
        {
            MyLog MyLog = new MyLog(Login_Id);
            serPvd = new ClientProvider();
            DCWorkflow_Custom_Settings[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWorkflowCustomSettings(Login_Id) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowCustomSettings(Login_Id);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowCustomSettings(Login_Id) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards L_Id and the Int32 wtm_id, the same id type used by getWSSWorkflowNames. The
        /// resulting DC_WCS_Default_Queue array is not inspected.
        /// </summary>
        public DC_WCS_Default_Queue[] getQueueWFCustSettings(string L_Id, Int32 wtm_id)
        {
            MyLog MyLog = new MyLog(L_Id);
            serPvd = new ClientProvider();
            DC_WCS_Default_Queue[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getQueueWFCustSettings(L_Id, wtm_id) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getQueueWFCustSettings(L_Id, wtm_id);
                MyLog.writelog(LogType.Error_log, "calling getQueueWFCustSettings(L_Id, wtm_id) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards workflowid as Int64 under the "System" log. The returned
        /// Workflow_Sequence_Master array has the element type that SetWorkflowSequenceSetting
        /// takes as input.
        /// </summary>
        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData(Int64 workflowid)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Workflow_Sequence_Master[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWorkflowSequenceMasterData(workflowid) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowSequenceMasterData(workflowid);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowSequenceMasterData(workflowid) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards tokenid, userid and callingMode, with the log entries keyed on userid.
        /// </summary>
        public MenuDetails[] getMenuDetails(String tokenid, String userid, String callingMode)
        {
            MyLog MyLog = new MyLog(userid);
            serPvd = new ClientProvider();
            MenuDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getMenuDetails(tokenid, userid,callingmode) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getMenuDetails(tokenid, userid, callingMode);
                MyLog.writelog(LogType.Error_log, "calling getMenuDetails(filter,userid,callingmode) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards all six arguments, including objType, sourceSystem and the Int64 enityId,
        /// although the log text lists only the first three. Because the catch rethrows, a false
        /// result always comes from the service and never from a swallowed error.
        /// </summary>
        public Boolean NotifyBlotterONObjectCreation(String objectRefNo, String LoginID, String message, String objType, String sourceSystem, Int64 enityId)
        {
            MyLog MyLog = new MyLog(LoginID);
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling NotifyBlotterONObjectCreation(objectRefNo, LoginID, message) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().NotifyBlotterONObjectCreation(objectRefNo, LoginID, message, objType, sourceSystem, enityId);
                MyLog.writelog(LogType.Error_log, "calling NotifyBlotterONObjectCreation(objectRefNo, LoginID, message) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes no arguments and logs under "System". The Boolean is entirely the service's
        /// answer, since a failure becomes a FaultException instead of false.
        /// </summary>
        public Boolean checkNewReqestPopupViewExits()
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling checkNewReqestPopupViewExits() from RestAPIWorkflowWrapper start ");
                // A new client is opened and closed for this argument-free check on every call; no
                // answer is kept between calls.
                myobj = serPvd.WorkflowBlotterService().checkNewReqestPopupViewExits();
                MyLog.writelog(LogType.Error_log, "calling checkNewReqestPopupViewExits() from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Mixes string and int arguments: workflowTypeId and buttonId are int. It forwards them in
        /// declaration order, logs under userId, and returns the service's Boolean as is.
        /// </summary>
        public Boolean checkIfRightClickAllowed(string tokenind, int workflowTypeId, string right_Click_Label, int buttonId, string userId)
        {
            MyLog MyLog = new MyLog(userId);
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling checkIfRightClickAllowed(tokenind,workflowTypeId,right_Click_Label,buttonId,userId) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().checkIfRightClickAllowed(tokenind, workflowTypeId, right_Click_Label, buttonId, userId);
                MyLog.writelog(LogType.Error_log, "calling checkIfRightClickAllowed(tokenind,workflowTypeId,right_Click_Label,buttonId,userId) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Returns the service's String, not a Boolean, and passes it back unchanged. buttonId is a
        /// string here, whereas checkIfRightClickAllowed takes it as int.
        /// </summary>
        public String ispopupPropForButtonEnabled(string buttonId)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling ispopupPropForButtonEnabled(buttonId) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().ispopupPropForButtonEnabled(buttonId);
                MyLog.writelog(LogType.Error_log, "calling ispopupPropForButtonEnabled(buttonId) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards workflowid under the "System" log. The Boolean result is not cached, so every
        /// call makes a fresh remote request.
        /// </summary>
        public Boolean showButtonForThisWorkflowType(string workflowid)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling showButtonForThisWorkflowType(workflowid) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().showButtonForThisWorkflowType(workflowid);
                MyLog.writelog(LogType.Error_log, "calling showButtonForThisWorkflowType(workflowid) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards tokenid under the "System" log and returns the DateTime the service reports,
        /// without adjusting it.
        /// </summary>
        public DateTime checkLastModified(String tokenid)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            // Declared without a value. The compiler still accepts the return because the only
            // path to it runs through the assignment in the try; the catch always throws.
            DateTime myobj;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling checkLastModified(tokenid) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().checkLastModified(tokenid);
                MyLog.writelog(LogType.Error_log, "calling checkLastModified(tokenid) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes no arguments. The DateTime comes from the remote service, not from this host's
        /// clock, since nothing here reads the local time.
        /// </summary>
        public DateTime serverTimeStamp()
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            // Left unassigned like the local in checkLastModified. It is definitely assigned at
            // the return for the same reason: the catch never falls through.
            DateTime myobj;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling serverTimeStamp() from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().serverTimeStamp();
                MyLog.writelog(LogType.Error_log, "calling serverTimeStamp() from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// workflowTypeId is a string here, while checkIfRightClickAllowed takes a workflow type id
        /// as int. The value is forwarded without conversion.
        /// </summary>
        public Boolean isDateFilterApplicableForWorkflow(String workflowTypeId)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling isDateFilterApplicableForWorkflow(workflowTypeId) from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().isDateFilterApplicableForWorkflow(workflowTypeId);
                MyLog.writelog(LogType.Error_log, "calling isDateFilterApplicableForWorkflow(workflowTypeId) from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        ////Archived Data

        public QueueDetails[] getQueuesArchivedData(Filter[] filter, String Login, String customfilter, String datefilterType, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter)
            {
                // Archived-data counterpart of getQueues. It forwards the same first seven
                // arguments, has no IncludeAllDate, and its log text omits the argument list.
                MyLog MyLog = new MyLog(Login);
                serPvd = new ClientProvider();
                QueueDetails[] myobj = null;
                try
                {
                    MyLog.writelog(LogType.Error_log, "calling getQueuesArchivedData from RestAPIWorkflowWrapper start ");
                    // Seven arguments go to the service here against eight in getQueues; the one
                    // left out is IncludeAllDate.
                    myobj = serPvd.WorkflowBlotterService().getQueuesArchivedData(filter, Login, customfilter, datefilterType, product_Id, paymentType, I_strApplyDealCreatedByFilter);
                    MyLog.writelog(LogType.Error_log, "calling getQueuesArchivedData from RestAPIWorkflowWrapper end ");
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
                finally
                {
                    if (serPvd != null)
                    {
                        serPvd.CloseWorkflowBlotterService();
                    }
                }
                return myobj;
            }

        /// <summary>
        /// Matches getDataFromUSPCustomFilter minus IncludeAllDate. It forwards nine arguments,
        /// passes the Int64 counters unchecked, and returns the String result as is.
        /// </summary>
        public String getArchivedDataFromUSPCustomFilter(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo, String customFilter, String dateFilterName, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter)
        {
            MyLog MyLog = new MyLog(login);
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getArchivedDataFromUSPCustomFilter from RestAPIWorkflowWrapper start ");
                // dateFilterName sits in the same position as datefilterName in the non-archived
                // call, so both queries take their arguments in the same order up to the missing
                // last one.
                myobj = serPvd.WorkflowBlotterService().getArchivedDataFromUSPCustomFilter(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter);
                MyLog.writelog(LogType.Error_log, "calling getArchivedDataFromUSPCustomFilter from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards workflowSuperType, wtmid and wtmCode, all strings. userId is used for the log
        /// and is also the fourth value sent to the service.
        /// </summary>
        public TemplateDetails[] getTemplateDetails(String workflowSuperType, String wtmid,String wtmCode,String userId)
        {
            MyLog MyLog = new MyLog(userId);
            serPvd = new ClientProvider();
            TemplateDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTemplateDetails from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTemplateDetails(workflowSuperType,wtmid,wtmCode,userId);
                MyLog.writelog(LogType.Error_log, "calling getTemplateDetails from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards parentTokenid under the "System" log and returns the ChildToken array
        /// unchanged. For a token with no children, the caller gets whatever the service sends
        /// back, null or empty.
        /// </summary>
        public ChildToken[] getChildTokenDetails(String parentTokenid)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            ChildToken[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getChildTokenDetails from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getChildTokenDetails(parentTokenid);
                MyLog.writelog(LogType.Error_log, "calling getChildTokenDetails from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards userid and workflowid. getNewRequest_withoutwtmid reaches a separate service
        /// operation with userid alone; it does not call this method with a blank workflowid.
        /// </summary>
        public NewRequest[] getNewRequest(String userid,string workflowid)
        {
            MyLog MyLog = new MyLog(userid);
            serPvd = new ClientProvider();
            NewRequest[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getNewRequest from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getNewRequest(userid,workflowid);
                MyLog.writelog(LogType.Error_log, "calling getNewRequest from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Calls its own remote operation with only userid, logging under it, and returns the same
        /// NewRequest element type as getNewRequest.
        /// </summary>
        public NewRequest[] getNewRequest_withoutwtmid(String userid)
        {
            MyLog MyLog = new MyLog(userid);
            serPvd = new ClientProvider();
            NewRequest[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getNewRequest_withoutwtmid from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getNewRequest_withoutwtmid(userid);
                MyLog.writelog(LogType.Error_log, "calling getNewRequest_withoutwtmid from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        /// <summary>
        /// Takes no arguments and has no user context, so it logs under "System". Each call opens
        /// and closes its own client, even for this fixed lookup.
        /// </summary>
        public PaymentType[] getPaymentTypes()
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            PaymentType[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getPaymentTypes from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getPaymentTypes();
                MyLog.writelog(LogType.Error_log, "calling getPaymentTypes from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// noteDealID is forwarded as a string. The Boolean is the service's answer, and a failed
        /// call raises a FaultException rather than reporting false.
        /// </summary>
        public Boolean ActiveYNCheck(String noteDealID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling ActiveYNCheck from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().ActiveYNCheck(noteDealID);
                MyLog.writelog(LogType.Error_log, "calling ActiveYNCheck from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards buttonID as a string and returns the DCButtonPopupMessage array unchanged.
        /// ispopupPropForButtonEnabled takes the same kind of argument but returns a String.
        /// </summary>
        public DCButtonPopupMessage[] PopupCheck(String buttonID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            DCButtonPopupMessage[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling PopupCheck from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().PopupCheck(buttonID);
                MyLog.writelog(LogType.Error_log, "calling PopupCheck from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Write call that forwards the Int64 noteMasterID and productName. productName is not
        /// trimmed or checked for emptiness before sending.
        /// </summary>
        public Boolean UpdateProductName(Int64 noteMasterID, String productName)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling UpdateProductName from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().UpdateProductName(noteMasterID, productName);
                MyLog.writelog(LogType.Error_log, "calling UpdateProductName from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Sends a single DCWorkflow_Custom_Settings object, which is forwarded unchanged even when
        /// null. It logs under "System" because there is no separate login argument.
        /// </summary>
        public Boolean SetWorkflowCustomSettings(DCWorkflow_Custom_Settings arr)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling SetWorkflowCustomSettings from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().SetWorkflowCustomSettings(arr);
                MyLog.writelog(LogType.Error_log, "calling SetWorkflowCustomSettings from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards wfID and L_Id, logging under L_Id. DeleteWorkflowCustomSetting takes the same
        /// two arguments but reaches the service's delete operation.
        /// </summary>
        public Boolean InsertWorkflowCustomSetting(String wfID, String L_Id)
        {
            MyLog MyLog = new MyLog(L_Id);
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling InsertWorkflowCustomSetting from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().InsertWorkflowCustomSetting(wfID, L_Id);
                MyLog.writelog(LogType.Error_log, "calling InsertWorkflowCustomSetting from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes the same two string arguments as InsertWorkflowCustomSetting and logs under L_Id.
        /// The Boolean, false included, is the service's own outcome.
        /// </summary>
        public Boolean DeleteWorkflowCustomSetting(String wfID, String L_Id)
        {
            MyLog MyLog = new MyLog(L_Id);
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling DeleteWorkflowCustomSetting from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().DeleteWorkflowCustomSetting(wfID, L_Id);
                MyLog.writelog(LogType.Error_log, "calling DeleteWorkflowCustomSetting from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Sends the whole Workflow_Sequence_Master array in one remote call, so the service
        /// receives all elements together. An empty or null array is not intercepted here.
        /// </summary>
        public Boolean SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling SetWorkflowSequenceSetting from RestAPIWorkflowWrapper start ");
                // A failure anywhere in this single call fails the whole request. No per-element
                // result is reported back, only the one Boolean.
                myobj = serPvd.WorkflowBlotterService().SetWorkflowSequenceSetting(arr);
                MyLog.writelog(LogType.Error_log, "calling SetWorkflowSequenceSetting from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// WSM_Id is a string here, even though getWorkflowSequenceMasterData takes its id as
        /// Int64. No conversion happens.
        /// </summary>
        public Boolean DeleteWorkflowSequenceSetting(String WSM_Id)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling DeleteWorkflowSequenceSetting from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().DeleteWorkflowSequenceSetting(WSM_Id);
                MyLog.writelog(LogType.Error_log, "calling DeleteWorkflowSequenceSetting from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards WorkflowCode and selection_level under the "System" log and returns the
        /// Usergrp1 array unchanged.
        /// </summary>
        public Usergrp1[] GetAllUsers(String WorkflowCode, string selection_level)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Usergrp1[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling GetAllUsers from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().GetAllUsers(WorkflowCode, selection_level);
                MyLog.writelog(LogType.Error_log, "calling GetAllUsers from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards Selection_key, selection_level and the Int32 wtm_id unchanged. selection_level
        /// is also an argument of GetAllUsers, and wtm_id has the same type as in
        /// getQueueWFCustSettings.
        /// </summary>
        public WSS_LoadWorkflow[] getWSSWorkflowNames(string Selection_key, string selection_level, Int32 wtm_id)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            WSS_LoadWorkflow[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWSSWorkflowNames from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWSSWorkflowNames(Selection_key, selection_level, wtm_id);
                MyLog.writelog(LogType.Error_log, "calling getWSSWorkflowNames from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Sends the Workflow_Sequence_Setting records in a single call. No record is examined or
        /// split into inserts and updates here.
        /// </summary>
        public Boolean InsertUpdateWorkflowSequenceSettings(Workflow_Sequence_Setting[] wf_seq_settings_records)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling InsertUpdateWorkflowSequenceSettings from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().InsertUpdateWorkflowSequenceSettings(wf_seq_settings_records);
                MyLog.writelog(LogType.Error_log, "calling InsertUpdateWorkflowSequenceSettings from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Logs under LoginID and returns the String the service gives for it. Nothing is cached,
        /// so repeated lookups each make a remote call.
        /// </summary>
        public String GetUserId(String LoginID)
        {
            MyLog MyLog = new MyLog(LoginID);
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling GetUserId from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().GetUserId(LoginID);
                MyLog.writelog(LogType.Error_log, "calling GetUserId from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Receives login but logs under "System". refNo and login are both forwarded to the
        /// service.
        /// </summary>
        public WorkflowAdvRefSearch[] GetSearchedRef(string refNo, string login)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            WorkflowAdvRefSearch[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling GetSearchedRef from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().GetSearchedRef(refNo, login);
                MyLog.writelog(LogType.Error_log, "calling GetSearchedRef from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes the same ten arguments in the same order as getDataFromUSPCustomFilter but reaches
        /// a separate service operation. rowsPerPage and pageNo are again forwarded without checks,
        /// and the String result is returned as is.
        /// </summary>
        public String getDataFromUSPCustomFilterExportToExcel(Filter[] filter, String login, Int64 rowsPerPage, Int64 pageNo, String customFilter, String dateFilterName, String product_Id, String paymentType, String I_strApplyDealCreatedByFilter, String IncludeAllDate)
        {
            MyLog MyLog = new MyLog(login);
            serPvd = new ClientProvider();
            String myobj = String.Empty;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getDataFromUSPCustomFilterExportToExcel from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getDataFromUSPCustomFilterExportToExcel(filter, login, rowsPerPage, pageNo, customFilter, dateFilterName, product_Id, paymentType, I_strApplyDealCreatedByFilter, IncludeAllDate);
                MyLog.writelog(LogType.Error_log, "calling getDataFromUSPCustomFilterExportToExcel from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        
        /// <summary>
        /// Differs from getModeButtonDetails in two ways: it has an extra Boolean noteMasterID
        /// before the optional UserID, and it logs under UserID instead of "System". When UserID is
        /// omitted it is "" both in the log and in the forwarded call.
        /// </summary>
        public ExeParam[] getModeButtonDetails_AddOn(string functionName, string tokenid, string entityid, Int64 buttonid, Boolean noteMasterID, string UserID = "")
        {
            MyLog MyLog = new MyLog(UserID);
            serPvd = new ClientProvider();
            ExeParam[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getModeButtonDetails_AddOn from RestAPIWorkflowWrapper start ");
                // noteMasterID goes in fifth position, between buttonid and UserID, matching this
                // method's parameter order.
                myobj = serPvd.WorkflowBlotterService().getModeButtonDetails_AddOn(functionName, tokenid, entityid, buttonid, noteMasterID, UserID);
                MyLog.writelog(LogType.Error_log, "calling getModeButtonDetails_AddOn from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards loginId, logging under it, and returns the WfIdCodeTitleCombo array unchanged.
        /// </summary>
        public WfIdCodeTitleCombo[] getFavWorkflowList(string loginId)
        {
            MyLog MyLog = new MyLog(loginId);
            serPvd = new ClientProvider();
            WfIdCodeTitleCombo[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getFavWorkflowList from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getFavWorkflowList(loginId);
                MyLog.writelog(LogType.Error_log, "calling getFavWorkflowList from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes no arguments. The log is opened with an empty name rather than "System", as in
        /// GetWorkflowNames and CheckQueueDuplicate.
        /// </summary>
        public CommonData[] getWfPersDateRange()
        {
            MyLog MyLog = new MyLog("");
            serPvd = new ClientProvider();
            CommonData[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getWfPersDateRange from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWfPersDateRange();
                MyLog.writelog(LogType.Error_log, "calling getWfPersDateRange from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes no arguments and uses an empty log name. It returns the Workflow_ID_Name_Combo
        /// array from the service unchanged.
        /// </summary>
        public Workflow_ID_Name_Combo[] GetWorkflowNames()
        {
            MyLog MyLog = new MyLog("");
            serPvd = new ClientProvider();
            Workflow_ID_Name_Combo[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling GetWorkflowNames from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().GetWorkflowNames();
                MyLog.writelog(LogType.Error_log, "calling GetWorkflowNames from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards TokenId and loginID, logging under loginID. It returns TokenQueueStatus
        /// entries, the same element type that pushTokenQueue returns.
        /// </summary>
        public TokenQueueStatus[] getQueuesforToken(string TokenId, string loginID)
        {
            MyLog MyLog = new MyLog(loginID);
            serPvd = new ClientProvider();
            TokenQueueStatus[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getQueuesforToken from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getQueuesforToken(TokenId, loginID);
                MyLog.writelog(LogType.Error_log, "calling getQueuesforToken from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards tokenId, QI_ID_Current, login and remark, and returns a TokenQueueStatus array
        /// rather than a success flag. A failure reaches the caller only as a FaultException.
        /// </summary>
        public TokenQueueStatus[] pushTokenQueue(string tokenId, string QI_ID_Current, string login, string remark)
        {
            MyLog MyLog = new MyLog(login);
            serPvd = new ClientProvider();
            TokenQueueStatus[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling pushTokenQueue from RestAPIWorkflowWrapper start ");
                // QI_ID_Current is passed as a string, and neither it nor the token id is written
                // to the log text.
                myobj = serPvd.WorkflowBlotterService().pushTokenQueue(tokenId, QI_ID_Current, login, remark);
                MyLog.writelog(LogType.Error_log, "calling pushTokenQueue from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        /// <summary>
        /// Takes strQueue and tokenid but no login, so it logs under an empty name. The bool is the
        /// service's answer.
        /// </summary>
        public bool CheckQueueDuplicate(string strQueue, string tokenid)
        {
            MyLog MyLog = new MyLog("");
            serPvd = new ClientProvider();
            bool myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling CheckQueueDuplicate from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().CheckQueueDuplicate(strQueue, tokenid);
                MyLog.writelog(LogType.Error_log, "calling CheckQueueDuplicate from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards loginID as the only argument and logs under it. The bool is returned exactly as
        /// the service gave it.
        /// </summary>
        public bool deletePersonalSetting(string loginID)
        {
            MyLog MyLog = new MyLog(loginID);
            serPvd = new ClientProvider();
            bool myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling deletePersonalSetting from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().deletePersonalSetting(loginID);
                MyLog.writelog(LogType.Error_log, "calling deletePersonalSetting from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }
        //workflow sdk methods
        public Payoffs[] getTopPayoffs(String EntityID, String LoginID, String DateFilter, String CustomerID)
        {
            // From here to the end of the class, every method logs under "System", even though
            // most receive a LoginID or LoginId. getTopPayoffs forwards EntityID, LoginID,
            // DateFilter and CustomerID unchanged.
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Payoffs[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopPayoffs from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopPayoffs(EntityID, LoginID, DateFilter, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getTopPayoffs from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        /// <summary>
        /// FromDate and ToDate are strings, not DateTime, so no parsing or ordering check happens
        /// here. A from date later than the to date reaches the service as sent.
        /// </summary>
        public RFQSource[] getRfqBySource(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            RFQSource[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getRfqBySource from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getRfqBySource(EntityID, LoginID, FromDate, ToDate, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getRfqBySource from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        /// <summary>
        /// TemplateID is the last argument here, but it comes before CustomerID in
        /// getTopUnderlyings; positional callers must follow each signature's own order.
        /// </summary>
        public TopCurrencies[] getTopCurrencies(String EntityID, String LoginID, String DateFilter, String CustomerID, Int64 TemplateID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TopCurrencies[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopCurrencies from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopCurrencies(EntityID, LoginID, DateFilter, CustomerID, TemplateID);
                MyLog.writelog(LogType.Error_log, "calling getTopCurrencies from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Has the same signature as getTopTradedUnderlyings, with TemplateID before CustomerID,
        /// but the two forward to different service operations.
        /// </summary>
        public TopUnderlyings[] getTopUnderlyings(String EntityID, String LoginID, String DateFilter, Int64 TemplateID, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TopUnderlyings[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopUnderlyings from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopUnderlyings(EntityID, LoginID, DateFilter, TemplateID, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getTopUnderlyings from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// CurrentDate is a string forwarded as sent. TemplateID is Int64 and comes last, as in
        /// getTopCurrencies.
        /// </summary>
        public RfqsPerHour[] getRfqsPerHour(String EntityID, String LoginID, String CurrentDate, String CustomerID, Int64 TemplateID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            RfqsPerHour[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getRfqsPerHour from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getRfqsPerHour(EntityID, LoginID, CurrentDate, CustomerID, TemplateID);
                MyLog.writelog(LogType.Error_log, "calling getRfqsPerHour from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes WTM_Code where neighbouring methods take CustomerID and TemplateID. All four
        /// strings go to the service unchanged.
        /// </summary>
        public RfqsPerMin[] getRfqsPerMin(String EntityID, String LoginID, String CurrentDate, String WTM_Code)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            RfqsPerMin[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getRfqsPerMin from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getRfqsPerMin(EntityID, LoginID, CurrentDate, WTM_Code);
                MyLog.writelog(LogType.Error_log, "calling getRfqsPerMin from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes six string arguments, including a date range and WTM_Code. None of them is
        /// validated or parsed here.
        /// </summary>
        public RfqOrderTicketCount[] getRfqOrderTicketCount(String EntityID, String LoginID, String FromDate, String ToDate, String WTM_Code, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            RfqOrderTicketCount[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getRfqOrderTicketCount from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getRfqOrderTicketCount(EntityID, LoginID, FromDate, ToDate, WTM_Code, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getRfqOrderTicketCount from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// MonthOrWeekFilter and CustomerFilter are free-form strings; no set of accepted values is
        /// enforced here.
        /// </summary>
        public FranchiseAmtDetails[] getFranchiseAmt(String EntityID, String LoginID, String MonthOrWeekFilter, String CustomerFilter)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            FranchiseAmtDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getFranchiseAmt from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getFranchiseAmt(EntityID, LoginID, MonthOrWeekFilter, CustomerFilter);
                MyLog.writelog(LogType.Error_log, "calling getFranchiseAmt from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// LoginId comes before EntityId here, the reverse of the neighbouring methods. The
        /// arguments are forwarded in this method's own order.
        /// </summary>
        public RecentActivitiesDetails[] getRecentActivities(String LoginId, String EntityId, String DayFilter, String TileName, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            RecentActivitiesDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getRecentActivities from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getRecentActivities(LoginId, EntityId, DayFilter, TileName, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getRecentActivities from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes UserName rather than a login id and forwards it with EntityId. The log still uses
        /// "System".
        /// </summary>
        public TilesList[] getTileDetails(String UserName, String EntityId)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TilesList[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTileDetails from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTileDetails(UserName, EntityId);
                MyLog.writelog(LogType.Error_log, "calling getTileDetails from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes the same two arguments as getTileDetails but calls a separate service operation
        /// that returns TilesUserMapping entries.
        /// </summary>
        public TilesUserMapping[] getTileUserMapping(String UserName, String EntityId)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TilesUserMapping[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTileUserMapping from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTileUserMapping(UserName, EntityId);
                MyLog.writelog(LogType.Error_log, "calling getTileUserMapping from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Sequence is a string and is forwarded as is. The Boolean is the service's answer for the
        /// mapping request.
        /// </summary>
        public Boolean mapTileToUser(String UserName, String Sequence, String EntityId)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            Boolean myobj = false;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling mapTileToUser from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().mapTileToUser(UserName, Sequence, EntityId);
                MyLog.writelog(LogType.Error_log, "calling mapTileToUser from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Forwards EntityId before LoginID and returns the ClientDetails array unchanged.
        /// </summary>
        public ClientDetails[] getClientDetails(String EntityId, String LoginID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            ClientDetails[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getClientDetails from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getClientDetails(EntityId, LoginID);
                MyLog.writelog(LogType.Error_log, "calling getClientDetails from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }
        
        /// <summary>
        /// Takes seven arguments, including the Int64 TemplateID and TileName, and forwards them in
        /// declaration order. It returns WorkflowStats entries.
        /// </summary>
        public WorkflowStats[] getStatisticsData(String EntityID, String LoginID, String FromDate, String ToDate, Int64 TemplateID, String TileName, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            WorkflowStats[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getStatisticsData from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getStatisticsData(EntityID, LoginID, FromDate, ToDate, TemplateID, TileName, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getStatisticsData from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes the same five arguments as getRfqBySource and getTopBasketsList and forwards them
        /// unchanged.
        /// </summary>
        public ErrorsPerHour[] getErrorsPerHour(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            ErrorsPerHour[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getErrorsPerHour from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getErrorsPerHour(EntityID, LoginID, FromDate, ToDate, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getErrorsPerHour from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        /// <summary>
        /// Returns TopBaskets, the same element type as getTopTradedBasketsList, which additionally
        /// takes TemplateID.
        /// </summary>
        public TopBaskets[] getTopBasketsList(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TopBaskets[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopBasketsList from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopBasketsList(EntityID, LoginID, FromDate, ToDate, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getTopBasketsList from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }


        /// <summary>
        /// withError is a Boolean passed straight through, with the Int64 TemplateID last.
        /// </summary>
        public TopActiveClients[] getTopActiveClients(String EntityID, String LoginID, String FromDate, String ToDate, Boolean withError, String CustomerID, Int64 TemplateID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TopActiveClients[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopActiveClients from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopActiveClients(EntityID, LoginID, FromDate, ToDate, withError, CustomerID, TemplateID);
                MyLog.writelog(LogType.Error_log, "calling getTopActiveClients from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Unlike the other methods, this one creates the log and the provider inside the try. An
        /// exception from either constructor is therefore also converted into a FaultException
        /// carrying the innermost message.
        /// </summary>
        public WorkflowQueueCount[] getWorkflowQueueCounts(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID, String WTMCode)
        {
            WorkflowQueueCount[] myobj = null;
            try
            {
                MyLog MyLog = new MyLog("System");
                serPvd = new ClientProvider();
                // The log text says getWorkflowQueueCount, without the trailing s, while the
                // service call is getWorkflowQueueCounts. Search the log for the singular form.
                MyLog.writelog(LogType.Error_log, "calling getWorkflowQueueCount from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getWorkflowQueueCounts(EntityID, LoginID, FromDate, ToDate, CustomerID,WTMCode);
                MyLog.writelog(LogType.Error_log, "calling getWorkflowQueueCount from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes the same arguments as getTopBasketsList plus the Int64 TemplateID, and returns the
        /// same TopBaskets element type from a separate service operation.
        /// </summary>
        public TopBaskets[] getTopTradedBasketsList(String EntityID, String LoginID, String FromDate, String ToDate, String CustomerID, Int64 TemplateID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TopBaskets[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopTradedBasketsList from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopTradedBasketsList(EntityID, LoginID, FromDate, ToDate, CustomerID, TemplateID);
                MyLog.writelog(LogType.Error_log, "calling getTopTradedBasketsList from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Has the same signature as getTopUnderlyings but forwards to getTopTradedUnderlyings.
        /// </summary>
        public TopUnderlyings[] getTopTradedUnderlyings(String EntityID, String LoginID, String DateFilter, Int64 TemplateID, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            TopUnderlyings[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getTopTradedUnderlyings from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getTopTradedUnderlyings(EntityID, LoginID, DateFilter, TemplateID, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getTopTradedUnderlyings from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        /// <summary>
        /// Takes six arguments, with TemplateID before CustomerID. It returns StatisticsData_RFQ
        /// entries, a different type from the WorkflowStats returned by getStatisticsData.
        /// </summary>
        public StatisticsData_RFQ[] getStatisticsData_RFQ(String EntityID, String LoginID, String FromDate, String ToDate, Int64 TemplateID, String CustomerID)
        {
            MyLog MyLog = new MyLog("System");
            serPvd = new ClientProvider();
            StatisticsData_RFQ[] myobj = null;
            try
            {
                MyLog.writelog(LogType.Error_log, "calling getStatisticsData_RFQ from RestAPIWorkflowWrapper start ");
                myobj = serPvd.WorkflowBlotterService().getStatisticsData_RFQ(EntityID, LoginID, FromDate, ToDate, TemplateID, CustomerID);
                MyLog.writelog(LogType.Error_log, "calling getStatisticsData_RFQ from RestAPIWorkflowWrapper end ");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseWorkflowBlotterService();
                }
            }
            return myobj;
        }

        
    }  
 
}
