/*
 * Exposes workflow setup operations as thin pass-through calls to backend service clients handed
 * out by the shared serPvd provider, which each method creates on first use if it is still null.
 * Every method runs the same sequence: log a start entry, obtain a client, forward its arguments
 * unchanged, log an end entry, and return the backend result as is. The methods up to
 * deleteWfUserGroupMap use the SetupWorkflowService client and close it. The later ones use the
 * SetupWorkflowService_MultiEdit client and close that one instead. Any exception is rethrown as a
 * FaultException carrying only the innermost exception's message, and the finally block closes the
 * client on both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using PelroRio.Services.RestAPISetupWorkflow.Common;

using AllProducts = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.AllProducts;
using DC_Logins = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.DC_Logins;
using QueueDensityDC = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityDC;
using QueueDensityInputDC = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.QueueDensityInputDC;
using Queue_ID_Name_Combo = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Queue_ID_Name_Combo;
using Setup_rpt_Workflow_Actions_Time_Stamp = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Setup_rpt_Workflow_Actions_Time_Stamp;
using UserAccessLogDC = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.UserAccessLogDC;
using WFTransactionLog = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WFTransactionLog;
using Workflow_ID_Name_Combo = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// Returns the timestamp report rows for the given filters. All seven strings, including
        /// the date-time bounds and the AllQueuesYN and AllLoginsYN values, are passed through
        /// unparsed, so their format is checked only by the backend.
        /// </summary>
        public Setup_rpt_Workflow_Actions_Time_Stamp[] Get_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN)
        {
            // A new log object is made for each call. Its entries are written only at the start
            // and after a backend call that returned without throwing.
            MyLog mylog = new MyLog("Rest API Call");

            // serPvd is created here on first use and then reused by later calls on the same
            // object. Each method repeats this check, so any of them can be the first one called.
            if (serPvd == null) { serPvd = new ClientProvider(); }

            // IDetail and listResult are declared outside try so that finally and the return
            // statement can see them. listResult stays null if the backend itself returns null.
            ISetupWorkflow IDetail = null;
            Setup_rpt_Workflow_Actions_Time_Stamp[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_Rpt_Workflow_Actions_TimeStamp() from RestAPISetUpWorkflow start");
                // The client is fetched on every call, and the CloseSetupWorkflowService call in
                // finally ends it, so each request pairs one open with one close.
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.Get_Rpt_Workflow_Actions_TimeStamp(DealNo, LoginID, FromDateTime, ToDateTime, QueueID, AllQueuesYN, AllLoginsYN);
                // This end entry is written only when the backend call returned normally, so a
                // start entry with no matching end marks a call that threw.
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_Rpt_Workflow_Actions_TimeStamp() from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception. For an
                // error A wrapping B wrapping C, the caller receives only C's message; the
                // exception type and stack trace are not passed on.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // finally runs on both the success and the exception path, so the client is closed
                // before the FaultException leaves this method.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                // Clearing these locals does not affect the result, which listResult already
                // holds.
                IDetail = null;
                mylog = null;
            }

            // Reached only when no exception occurred; the array is returned exactly as the
            // backend gave it, with no filtering or sorting here.
            return listResult;
        }
        /// <summary>
        /// Fetches queue id and name pairs with no arguments, using the same open, call, log and
        /// close sequence as the report method above.
        /// </summary>
        public Queue_ID_Name_Combo[] Get_Queue_ID_Name_Combo()
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            Queue_ID_Name_Combo[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_Queue_ID_Name_Combo() from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                // The backend array is returned unchanged, so an empty or null result reaches the
                // caller as such.
                listResult = IDetail.Get_Queue_ID_Name_Combo();
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_Queue_ID_Name_Combo() from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {

                // As in the other methods, only the innermost exception's message survives this
                // wrap.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Returns login records. The backend does all the selection, and no filtering happens
        /// here.
        /// </summary>
        public DC_Logins[] Get_LoginIds()
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            DC_Logins[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_LoginIds()from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                // The end entry below is skipped if this call throws, and the finally block still
                // closes the client.
                listResult = IDetail.Get_LoginIds();
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_LoginIds() from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Passes the QueueDensityInputDC object straight to the backend. A null qd is not checked
        /// here, so its handling is left to the backend, and any exception raised comes back to the
        /// caller as a FaultException.
        /// </summary>
        public QueueDensityDC[] GetQueueDensity(QueueDensityInputDC qd)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            QueueDensityDC[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetQueueDensity(QueueDensityInputDC qd) from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                // The result array is produced entirely by the backend from qd; nothing is
                // computed or aggregated in this method.
                listResult = IDetail.GetQueueDensity(qd);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetQueueDensity(QueueDensityInputDC qd) from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Returns rows typed by the AllProducts alias at the top of the file, taken unchanged from
        /// the backend GetAllTemplates call.
        /// </summary>
        public AllProducts[] GetAllTemplates()
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            AllProducts[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetAllTemplates() from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.GetAllTemplates();
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetAllTemplates() from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Reads access log entries with no arguments. The array comes from the backend unchanged.
        /// </summary>
        public UserAccessLogDC[] Get_User_Access_Log()
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            UserAccessLogDC[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_User_Access_Log() from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.Get_User_Access_Log();
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_User_Access_Log() from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Returns the backend's Boolean as is. A failure does not return false: it throws a
        /// FaultException, so callers must handle both a false result and a fault.
        /// </summary>
        public Boolean Update_User_Access_Log(UserAccessLogDC wfam)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            // This false is always replaced before the method returns, because any path that skips
            // the assignment below ends in the catch block's throw.
            Boolean listResult = false;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Update_User_Access_Log(UserAccessLogDC wfam) from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                // The wfam object is forwarded without any null or field check, so the backend
                // alone decides whether it is acceptable.
                listResult = IDetail.Update_User_Access_Log(wfam);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Update_User_Access_Log(UserAccessLogDC wfam) from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Returns workflow id and name pairs from the backend, unfiltered.
        /// </summary>
        public Workflow_ID_Name_Combo[] GetAllMappedWorkflows()
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            Workflow_ID_Name_Combo[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetAllMappedWorkflows() from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.GetAllMappedWorkflows();
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling GetAllMappedWorkflows() from RestAPISetUpWorkflow end");

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// workflowId is forwarded without a range check, so zero or negative values reach the
        /// backend unchanged.
        /// </summary>
        public WFTransactionLog[] Get_WF_Transaction_Log(int workflowId)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            WFTransactionLog[] listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_WF_Transaction_Log(int workflowId) from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.Get_WF_Transaction_Log(workflowId);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling Get_WF_Transaction_Log(int workflowId) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Returns a dictionary keyed by int whose values are string-to-string dictionaries, built
        /// entirely by the backend. No entries are added, removed or merged here.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> WorkflowExportScripts(string workflowCode)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            Dictionary<int, Dictionary<string, string>> listResult = null;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling WorkflowExportScripts(string workflowCode) from RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                // workflowCode is forwarded as given, so an empty or null code is left to the
                // backend to handle.
                listResult = IDetail.WorkflowExportScripts(workflowCode);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling WorkflowExportScripts(string workflowCode) from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Both strings go to the backend unchanged. The Boolean result is the backend's, and
        /// failures arrive as a FaultException rather than false.
        /// </summary>
        public Boolean DeleteButtonUsersMap(string CreatedBy, string ButtonID)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            Boolean listResult = false;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteButtonUsersMapfrom RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.DeleteButtonUsersMap(CreatedBy, ButtonID);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteButtonUsersMap from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// WorkflowID is a string here, while Get_WF_Transaction_Log takes an int workflowId, so
        /// callers of this method pass the id in text form.
        /// </summary>
        public Boolean deleteWfUserGroupMap(string WorkflowID, string Login)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            ISetupWorkflow IDetail = null;
            Boolean listResult = false;
            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling deleteWfUserGroupMap RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService();
                listResult = IDetail.deleteWfUserGroupMap(WorkflowID, Login);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling deleteWfUserGroupMap from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Uses the SetupWorkflowService_MultiEdit client, and finally closes it with the matching
        /// CloseSetupWorkflowService_MultiEdit call.
        /// </summary>
        public long iudQBAdetails_multiEdit(List<SetupWorkflowService.QueueBackgroundActions> qbaDetails, string user)
        {
            MyLog mylog = new MyLog("Rest API Call");
            // Starts at 0 and is replaced by the backend value. Because every failure throws, 0 is
            // returned only when the backend itself returns 0.
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;
           

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudQBAdetails_multiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // List<T>.ToArray copies the element references into a new array, because the
                // client takes an array. A null qbaDetails throws NullReferenceException here,
                // inside try. The caller then gets a FaultException with that message, and the
                // client already opened is still closed in finally.
                listResult = IDetail.iudQBAdetails_multiEdit(qbaDetails.ToArray(), user);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudQBAdetails_multiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // This close runs even when ToArray or the backend call throws, because the
                    // client was opened before either of them.
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Has the same shape as iudQBAdetails_multiEdit but calls the backend delete operation.
        /// The long result is whatever the backend returns.
        /// </summary>
        public long iudQBAdetails_multiDelete(List<SetupWorkflowService.QueueBackgroundActions> qbaDetails, string user)
        {
            MyLog mylog = new MyLog("Rest API Call");
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudQBAdetails_multiDelete RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // Converts the list to an array as in the edit method above. A null list fails
                // here and reaches the caller as a FaultException.
                listResult = IDetail.iudQBAdetails_multiDelete(qbaDetails.ToArray(), user);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudQBAdetails_multiDelete from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Takes the AddQueueInput array directly, so no conversion is needed. The array is handed
        /// to the client as is, together with Login.
        /// </summary>
        public Boolean DeleteQueue_MultiEdit(SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, string Login)
        {
            MyLog mylog = new MyLog("Rest API Call");

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;
            // Always replaced by the backend value before return, since every path that skips the
            // assignment ends in a throw.
            Boolean listResult = false;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteQueue_MultiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                listResult = IDetail.DeleteQueue_MultiEdit(I_FillStruAddQueue, Login);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteQueue_MultiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Forwards the queue array, the three int parameters and Login unchanged. The int result
        /// comes from the backend and is 0 here only if the backend returns 0.
        /// </summary>
        public int InsertQueue_MultiEdit(SetupWorkflowService_MultiEdit.AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login)
        {
            MyLog mylog = new MyLog("Rest API Call");
            int listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;


            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertQueue_MultiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // No argument is validated here; zero or negative ids and an empty array all reach
                // the backend as given.
                listResult = IDetail.InsertQueue_MultiEdit(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, Login);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertQueue_MultiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Forwards the ButtonMaster array with WFId as a string and Login. The int result is the
        /// backend's value.
        /// </summary>
        public int SaveButtonDetailsWFB_MultiEdit(SetupWorkflowService_MultiEdit.ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            MyLog mylog = new MyLog("Rest API Call");
            int listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SaveButtonDetailsWFB_MultiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                listResult = IDetail.SaveButtonDetailsWFB_MultiEdit(buttonmaster, WFId, Login);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SaveButtonDetailsWFB_MultiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Same pattern as iudQBAdetails_multiEdit but for WorkflowEntityMapping items, which are
        /// listed as SetupWorkflowService types yet sent through the MultiEdit client.
        /// </summary>
        public long iudWEMdetails_multiEdit(List<SetupWorkflowService.WorkflowEntityMapping> wemDetailslist, string user)
        {
            MyLog mylog = new MyLog("Rest API Call");
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails_multiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // ToArray copies the list into a new array for the client. A null wemDetailslist
                // throws here and reaches the caller as a FaultException, after finally closes the
                // client.
                listResult = IDetail.iudWEMdetails_multiEdit(wemDetailslist.ToArray(), user);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails_multiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Same as iudWEMdetails_multiEdit but calls the backend delete operation on the converted
        /// array.
        /// </summary>
        public long iudWEMdetails_multiDelete(List<SetupWorkflowService.WorkflowEntityMapping> wemDetailslist, string user)
        {
            MyLog mylog = new MyLog("Rest API Call");
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails_multiDelete RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // A null list fails at ToArray before the backend is reached, and the client is
                // still closed in finally.
                listResult = IDetail.iudWEMdetails_multiDelete(wemDetailslist.ToArray(), user);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails_multiDelete from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Passes only the Workflow_Sequence_Master array, with no login or user argument. The long
        /// result is returned as the backend gives it.
        /// </summary>
        public long SetWorkflowSequenceSetting_multiEdit(SetupWorkflowService_MultiEdit.Workflow_Sequence_Master[] arr)
        {
            MyLog mylog = new MyLog("Rest API Call");
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SetWorkflowSequenceSetting_multiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                listResult = IDetail.SetWorkflowSequenceSetting_multiEdit(arr);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SetWorkflowSequenceSetting_multiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;

        }
        /// <summary>
        /// Saves WFTypeMaster rows with Login. Its input types match UpdateWFTypeData_MultiEdit
        /// below, and the two differ only in which backend operation they call.
        /// </summary>
        public long SaveWFTypeData_MultiEdit(SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login)
        {
            MyLog mylog = new MyLog("Rest API Call");
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SaveWFTypeData_MultiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // The array and Login are forwarded unchanged, and the long result is the
                // backend's value, not a count worked out here.
                listResult = IDetail.SaveWFTypeData_MultiEdit(arr, Login);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling SaveWFTypeData_MultiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
        /// <summary>
        /// Same input and result types as SaveWFTypeData_MultiEdit, but calls the backend update
        /// operation instead of the save one.
        /// </summary>
        public long UpdateWFTypeData_MultiEdit(SetupWorkflowService_MultiEdit.WFTypeMaster[] arr, string Login)
        {
            MyLog mylog = new MyLog("Rest API Call");
            long listResult = 0;

            if (serPvd == null) { serPvd = new ClientProvider(); }

            SetupWorkflowService_MultiEdit.ISetupWorkflow_MultiEdit IDetail = null;

            try
            {
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling UpdateWFTypeData_MultiEdit RestAPISetUpWorkflow start");
                IDetail = serPvd.SetupWorkflowService_MultiEdit();
                // As in the other MultiEdit methods, a failure here still leaves the finally block
                // to close the MultiEdit client before the fault reaches the caller.
                listResult = IDetail.UpdateWFTypeData_MultiEdit(arr, Login);
                mylog.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling UpdateWFTypeData_MultiEdit from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService_MultiEdit();
                }
                IDetail = null;
                mylog = null;
            }

            return listResult;
        }
    }
}
