/*
 * Forwards setup calls for cron schedules, workflow metadata, database browsing, column user
 * groups, queue background actions and entity mappings to a setup workflow service client obtained
 * from a shared provider. Every method follows one sequence: make sure the serPvd provider exists,
 * log a start entry, get the service from serPvd, pass the arguments through unchanged, log an end
 * entry, and return what the service returned. Any exception on that path is rethrown as a
 * FaultException that carries only the innermost exception's message. The finally block calls
 * CloseSetupWorkflowService on the provider whether or not the call succeeded. The serPvd field is
 * the only state the methods share: whichever method runs first on an instance creates it, and
 * later calls reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.ServiceModel;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
using WorkflowBlotterMetaData = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.WorkflowBlotterMetaData;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// Passes QueueID and QueueForeColourCode to the service's UpdateQueueForeColour and
        /// returns its bool as is. The initial false reaches the caller only when the service
        /// itself returns false, because any failure is rethrown before the return statement.
        /// </summary>
        public bool UpdateQueueForeColour(long QueueID, long QueueForeColourCode)
        {
            // Each call makes its own logger for the start and end entries around the remote call.
            // The catch block writes nothing, so a failed call leaves only the start entry in the
            // log.
            MyLog mlog = new MyLog("Rest API Call");
            // serPvd is an instance field shared by every method here. It is created once per
            // instance on first use and reused by later calls, even after an earlier call's
            // finally block has called CloseSetupWorkflowService on it.
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false ;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  UpdateQueueForeColour from RestAPISetUpWorkflow start");
                // The service is requested inside the try, so a failure to obtain it is also
                // turned into a FaultException and still runs the finally block.
                _service = serPvd.SetupWorkflowService();
                result = _service.UpdateQueueForeColour(QueueID, QueueForeColourCode);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  UpdateQueueForeColour  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain down to the innermost
                // exception, so only that message becomes the fault reason, and the outer types
                // and stack traces are dropped. For example, an outer exception wrapping a timeout
                // exception produces a fault whose reason is the timeout's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // This runs on success and on failure alike, so the provider is asked to close
                    // the service after every call, including when SetupWorkflowService() itself
                    // threw.
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }
            // Reached only when no exception was raised, so result always holds the service's own
            // answer.
            return result;
        }

        /// <summary>
        /// Returns the CronSchedulerDetail array the service gives for WorkflowID, as is. The null
        /// the local starts with is returned only if the service returns null.
        /// </summary>
        public CronSchedulerDetail[] getCronSchedule(string WorkflowID)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            CronSchedulerDetail[] detsils = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getCronSchedule  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // WorkflowID is forwarded without any check here, so a null or empty id is handled
                // by the service alone.
                detsils = _service.getCronSchedule(WorkflowID);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getCronSchedule  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                // Same conversion as every method here: the caller gets a FaultException with the
                // innermost message, not the original exception.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }
            return detsils;
        }

        /// <summary>
        /// Sends the CronData array and the Mode string to the service's InsertCronEntry in that
        /// order and returns its bool. This wrapper does not inspect the array or Mode, so an empty
        /// or null array reaches the service unchanged.
        /// </summary>
        public bool InsertCronEntry(CronSchedulerDetail[] CronData, string Mode)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {                
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertCronEntry  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // The array reference is passed straight through; no copy is made here.
                result = _service.InsertCronEntry(CronData, Mode);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling InsertCronEntry  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Asks the service's CheckDatainCron about CronID and returns its answer unchanged. False
        /// is returned either because the service said false; errors never show up as false, since
        /// they are raised as faults.
        /// </summary>
        public bool CheckDatainCron(string CronID)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckDatainCron  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // CronID is passed as given, with no trimming or null check in this layer.
                result = _service.CheckDatainCron(CronID);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling CheckDatainCron  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Forwards CronID to the service's DeleteCronEntry and returns its bool. A failed call
        /// raises a fault rather than returning false.
        /// </summary>
        public bool DeleteCronEntry(string CronID)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  DeleteCronEntry from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                result =  _service.DeleteCronEntry(CronID);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteCronEntry  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // Called even when DeleteCronEntry threw, so the provider is closed on both
                    // paths before the fault leaves this method.
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Fetches the ProcessMetaData array for loginID and strBatchRunAt from the service.
        /// strBatchRunAt stays a string here and is not parsed or validated before forwarding.
        /// </summary>
        public ProcessMetaData[] GetCronMetaData(string loginID, string strBatchRunAt)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            ProcessMetaData[] pmd = null;            
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  GetCronMetaData from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // The arguments keep their declared order: loginID first, then strBatchRunAt.
                pmd = _service.GetCronMetaData(loginID,  strBatchRunAt);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  GetCronMetaData from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return pmd;
        }

        /// <summary>
        /// Forwards CSID, loginID and SPName to the service's ProcessData. It returns nothing, so a
        /// caller can tell success only because no FaultException was raised.
        /// </summary>
        public void ProcessData(string CSID, string loginID, string SPName)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  ProcessData from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // There is no result to capture. Once this returns without throwing, the end entry
                // is logged and the method completes normally.
                _service.ProcessData(CSID, loginID, SPName);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  ProcessData from RestAPISetUpWorkflow end");
            }
            catch(Exception ex)
            {
                // Because ProcessData has no return value, this fault is the only failure signal a
                // caller gets.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }            
        }

        /// <summary>
        /// Takes no arguments and returns the service's WorkflowCombo array as is, including null
        /// if the service returns null.
        /// </summary>
        public WorkflowCombo[] getWorkflows()
        {
           MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            WorkflowCombo[] wc = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getWorkflows  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                wc = _service.getWorkflows();
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getWorkflows from RestAPISetUpWorkflow end");
            }
            catch(Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }
            return wc;
        }

        /// <summary>
        /// Returns the service's Database array unchanged. The local is named wc here as in the
        /// other list methods.
        /// </summary>
        public Database[] getDataBases()
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            Database[] wc = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getDataBases from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                wc = _service.getDataBases();
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getDataBases  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return wc;
        }

        /// <summary>
        /// Returns the tables the service lists for dbName. The qualified return type and the
        /// unqualified local Table[] name the same type, reached through the SetupWorkflowService
        /// using directive.
        /// </summary>
        public SetupWorkflowService.Table[] getTable(string dbName)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            Table[] wc = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getTable  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // dbName is forwarded as given; this layer does no lookup or check.
                wc = _service.getTable(dbName);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getTable  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return wc;
        }

        /// <summary>
        /// Forwards dbName and tableName in that order to the service's getColumns and returns its
        /// Column array unchanged.
        /// </summary>
        public SetupWorkflowService.Column[] getColumns(string dbName, string tableName)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            Column[] wc = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getColumns  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                wc = _service.getColumns(dbName, tableName);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getColumns  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return wc;
        }

        /// <summary>
        /// WorkflowBlotterMetaData here is the alias declared at the top, bound to the type in the
        /// SetupWorkflowService_MultiEdit namespace. That same type flows through
        /// insertMetaDatSetupRecord and updateMetaDataRecords below.
        /// </summary>
        public WorkflowBlotterMetaData[] getWorkflowSetupDetails(string workflowTypeId)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            WorkflowBlotterMetaData[] wc = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getWorkflowSetupDetails  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // workflowTypeId is passed unchanged, and the service's array is returned as is.
                wc = _service.getWorkflowSetupDetails(workflowTypeId);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getWorkflowSetupDetails  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return wc;
        }

        /// <summary>
        /// Forwards the id and Logins to the service and returns its int. The initial 0 reaches the
        /// caller only when the service returns 0, since errors are raised as faults.
        /// </summary>
        public int deleteRowFromWorkflowSetup(string workfolwSetup_Wbm_Id, string Logins)
        {
             MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            int wc = 0;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  deleteRowFromWorkflowSetup from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // The arguments go in declared order: the setup row id first, then Logins.
                wc = _service.deleteRowFromWorkflowSetup(workfolwSetup_Wbm_Id, Logins);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling deleteRowFromWorkflowSetup  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return wc;
        }

        
        /// <summary>
        /// Sends the records array, userId and worflowId to the service's insertMetaDatSetupRecord
        /// in that order. With no return value, success shows only as the absence of a fault.
        /// </summary>
        public void insertMetaDatSetupRecord(WorkflowBlotterMetaData[] records, string userId, string worflowId)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  insertMetaDatSetupRecord from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // The records array is forwarded as is, so an empty or null array is left for the
                // service to handle.
                _service.insertMetaDatSetupRecord(records,userId,worflowId);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling insertMetaDatSetupRecord  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }            
        }

        /// <summary>
        /// Forwards the records array and userId to the service's updateMetaDataRecords. As with
        /// the insert, the outcome is signalled only by whether a FaultException is raised.
        /// </summary>
        public void updateMetaDataRecords(WorkflowBlotterMetaData[] records, string userId)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;            
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  updateMetaDataRecords from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                _service.updateMetaDataRecords(records, userId);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  updateMetaDataRecords from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // The provider is closed after the update on both paths, so the next call
                    // starts again from SetupWorkflowService() on the same serPvd.
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }            
        }


        /// <summary>
        /// Returns the string the service gives for wtm_id. The initial empty string is replaced by
        /// whatever the service returns, including null, whenever no exception occurs.
        /// </summary>
        public string getViewForWorkflow(string wtm_id)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            string result = "";
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getViewForWorkflow from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // wtm_id is forwarded without checks, and the service's string is stored as is.
                result = _service.getViewForWorkflow(wtm_id);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getViewForWorkflow  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the service's int for workflowId unchanged. The initial 0 is returned only when
        /// the service itself answers 0.
        /// </summary>
        public int get_Workflow_maxRecordCount(string workflowId)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            int result = 0;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling get_Workflow_maxRecordCount from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // workflowId is passed as given, and no range or sign check is applied to the
                // returned count.
                result = _service.get_Workflow_maxRecordCount(workflowId);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling get_Workflow_maxRecordCount  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Forwards I_strUserName, Int_QueueID and Export in that order to the service's
        /// ColumnUserGroupDetails and returns its ColumnUserGrp array as is.
        /// </summary>
        public ColumnUserGrp[] ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            ColumnUserGrp[] result = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  ColumnUserGroupDetails from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // The Export flag is passed straight through; this wrapper does nothing different
                // for true or false.
                result = _service.ColumnUserGroupDetails(I_strUserName, Int_QueueID, Export);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  ColumnUserGroupDetails from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Passes the four arguments in declared order to the service's Check_DuplicateColumnUser
        /// and returns its bool unchanged. The chkONGrp flag is forwarded without being read here.
        /// </summary>
        public bool Check_DuplicateColumnUser(string I_ColumnID, string I_UserID,bool chkONGrp, string I_forAllowedColumn)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  Check_DuplicateColumnUser from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // Only the service decides what counts as a duplicate. This layer neither compares
                // nor normalises the ids.
                result = _service.Check_DuplicateColumnUser(I_ColumnID, I_UserID,chkONGrp, I_forAllowedColumn);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  Check_DuplicateColumnUser from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// I_ColumnID and I_forAllowedQueue default to empty strings. When a caller omits them,
        /// those empty strings are what the service receives, because C# fills optional arguments
        /// in at the call site.
        /// </summary>
        public bool DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID = "", string I_forAllowedQueue = "")
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteUnchecked_ColumnUserGrp  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // All three values are forwarded in declared order, defaults included, and the
                // service's bool is returned unchanged.
                result = _service.DeleteUnchecked_ColumnUserGrp(I_UnchkedUser, I_ColumnID, I_forAllowedQueue);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling DeleteUnchecked_ColumnUserGrp  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Sends the ColumnUsrGrpInput array and Login to the service's Save_ColumnUserGroup and
        /// returns its bool as is.
        /// </summary>
        public bool Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  Save_ColumnUserGroup from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // The array is forwarded by reference with no filtering, so any duplicates or
                // empty entries reach the service unchanged.
                result = _service.Save_ColumnUserGroup(ColumnUsergrp, Login);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  Save_ColumnUserGroup from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the QueueBackgroundActions array the service gives for workflowtypeid,
        /// unchanged.
        /// </summary>
        public QueueBackgroundActions[] getQBAdetails(string workflowtypeid)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            QueueBackgroundActions[] result = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getQBAdetails from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                result = _service.getQBAdetails(workflowtypeid);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling getQBAdetails  from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Accepts a List, but the service takes an array, so the list is converted before
        /// forwarding. dbMode and user pass through untouched, and the service's bool is returned.
        /// </summary>
        public bool iudQBAdetails(List<QueueBackgroundActions> qbaDetailslist, string dbMode, string user)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  iudQBAdetails from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // List.ToArray copies the elements into a new array, so later changes to the
                // caller's list do not affect what was sent. A null list throws a
                // NullReferenceException here, inside the try, so it becomes a FaultException and
                // the finally block still runs.
                result = _service.iudQBAdetails(qbaDetailslist.ToArray(), dbMode, user);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  iudQBAdetails from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }


        /// <summary>
        /// Takes no arguments and returns the service's WorkflowEntityMapping array unchanged.
        /// </summary>
        public WorkflowEntityMapping[] getWEMDetails()
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            WorkflowEntityMapping[] result = null;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getWEMDetails from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                result = _service.getWEMDetails();
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling  getWEMDetails from RestAPISetUpWorkflow end");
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
                _service = null;
                mlog = null;
            }
            return result;
        }

        /// <summary>
        /// Mirrors iudQBAdetails for entity mappings: the list is converted to an array, then sent
        /// with dbMode and user, and the service's bool is returned.
        /// </summary>
        public bool iudWEMdetails(List<WorkflowEntityMapping> wemDetailslist, string dbMode, string user)
        {
            MyLog mlog = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow _service = null;
            bool result = false;
            try
            {
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails  from RestAPISetUpWorkflow start");
                _service = serPvd.SetupWorkflowService();
                // As above, ToArray snapshots the list into a new array. A null list fails here
                // and surfaces as a FaultException carrying the null-reference message.
                result = _service.iudWEMdetails(wemDetailslist.ToArray(), dbMode, user);
                mlog.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "calling iudWEMdetails  from RestAPISetUpWorkflow end");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    // This last close follows the same rule as every method: the provider is
                    // closed after each call, whatever its outcome.
                    serPvd.CloseSetupWorkflowService();
                }
                _service = null;
                mlog = null;
            }
            return result;
        }
    }
}
