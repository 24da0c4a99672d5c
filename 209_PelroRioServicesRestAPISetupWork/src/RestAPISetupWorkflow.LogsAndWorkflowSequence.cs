/*
 * Exposes workflow setup operations as thin pass-throughs to a setup-workflow client obtained from
 * a ClientProvider: report row counts, log lookups, queue permission counts, workflow sequence
 * settings, and user and blotter metadata. Every method runs the same sequence. It lazily creates
 * the shared serPvd provider, asks it for an ISetupWorkflow client, logs a debug start line,
 * forwards its arguments unchanged, logs an end line and returns the client's result as it came.
 * Any failure is rethrown as a FaultException carrying only the innermost exception's message. The
 * finally block calls CloseSetupWorkflowService on success and failure alike.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.RestAPISetupWorkflow.Common;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using static PelroRio.NDLib.Core.Com.Core_Log;

using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;

using BlotterMetaData = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaData;
using BlotterMetaDataWSS = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.BlotterMetaDataWSS;
using Usergrp1 = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Usergrp1;
using WSS_LoadWorkflow = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.WSS_LoadWorkflow;
using Workflow_ID_Name_Combo = PelroRio.Services.RestAPISetupWorkflow.ContractTypes.Workflow_ID_Name_Combo;
using Workflow_Sequence_Master = PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit.Workflow_Sequence_Master;

namespace PelroRio.Services.RestAPISetupWorkflow
{
    public partial class RestAPISetupWorkflow : IRestAPISetupWorkflow
    {
        /// <summary>
        /// Returns the WEM row count exactly as the setup workflow client reports it. The local 0
        /// is only a starting value: a failed call throws instead of returning.
        /// </summary>
        public long getSetUpReport_RowsCountWEM()
        {
            // A new logger is made for each call, tagged "Rest API Call". In this method it writes
            // only the debug start and end markers around the remote call.
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            // serPvd is an instance field, so the provider created here is reused by every later
            // call on this instance; only a call that finds it null creates one.
            if (serPvd == null)
                serPvd = new ClientProvider();
            // Declared outside the try so that the finally block can clear it on every path the
            // call takes.
            ISetupWorkflow objISTransaction = null;
            long RowsCount = 0;
            try
            {
                // Start is logged before the client is obtained. A start line with no matching end
                // line in the debug log therefore marks a call that failed, either in
                // SetupWorkflowService() or in the remote method.
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountWEM() from RestAPISetUpWorkflow start");
                // The client is requested from the provider on each call rather than kept in a
                // field. It is paired with CloseSetupWorkflowService in the finally block.
                objISTransaction = serPvd.SetupWorkflowService();
                RowsCount = objISTransaction.getSetUpReport_RowsCountWEM();
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountWEM() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                // GetBaseException follows InnerException links to the innermost exception. If an
                // outer exception wraps an inner one that has no inner exception of its own, the
                // fault text is that inner message. The outer messages, the exception type and the
                // stack trace are all dropped, so the caller receives a FaultException whose
                // reason is just that text.
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // This runs after the rethrow in the catch as well as after success, so the close
                // happens either way. The null check skips the close if serPvd holds no provider
                // at this point.
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                // Clearing locals does not affect the result; RowsCount is read only after the
                // finally block completes.
                objISTransaction = null;
                mylog1 = null;
            }
            // Reached only when the remote call succeeded, because the catch always throws.
            return RowsCount;
        }
        /// <summary>
        /// Same shape as getSetUpReport_RowsCountWEM but asks the client for the CUG row count. A
        /// change to the call sequence has to be repeated in each of these copies.
        /// </summary>
        public long getSetUpReport_RowsCountCUG()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            long RowsCount = 0;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountCUG() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // The long is passed through untouched with no range or sign check, so a zero or
                // negative count from the client reaches the caller as it is.
                RowsCount = objISTransaction.getSetUpReport_RowsCountCUG();
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountCUG() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                // Only the base message survives. A failure here looks like a failure from any
                // other method in this class unless the message itself names the operation.
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return RowsCount;
        }
        /// <summary>
        /// Returns the BUG row count from the client through the same sequence.
        /// </summary>
        public long getSetUpReport_RowsCountBUG()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            long RowsCount = 0;
            try
            {
                // The log text spells out the method name, so renaming the method leaves the old
                // name in the debug log until these strings are updated too.
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountBUG() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                RowsCount = objISTransaction.getSetUpReport_RowsCountBUG();
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountBUG() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return RowsCount;
        }
        /// <summary>
        /// Returns the FAC row count from the client through the same sequence.
        /// </summary>
        public long getSetUpReport_RowsCountFAC()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            long RowsCount = 0;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountFAC() from RestAPISetUpWorkflow start");
                // If SetupWorkflowService() itself throws, the count is never requested and no end
                // line is logged, but the provider is still closed in finally.
                objISTransaction = serPvd.SetupWorkflowService();
                RowsCount = objISTransaction.getSetUpReport_RowsCountFAC();
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountFAC() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return RowsCount;
        }
     
        /// <summary>
        /// Returns the AT row count. The five row-count wrappers differ only in the client method
        /// they forward to and their log text.
        /// </summary>
        public long getSetUpReport_RowsCountAT()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            long RowsCount = 0;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountAT() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                RowsCount = objISTransaction.getSetUpReport_RowsCountAT();
                mylog1.writelog(LogType.Debug_Log, "calling getSetUpReport_RowsCountAT() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return RowsCount;
        }
        /// <summary>
        /// Returns the WEM log rows the client finds for selectedID. The string is forwarded
        /// without trimming, parsing or a null check, so any checking of the ID is left to the
        /// client.
        /// </summary>
        public WorkflowEntityMappingLog[] get_WEM_Log_Details(String selectedID)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            WorkflowEntityMappingLog[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling get_WEM_Log_Details(String selectedID) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // A null array from the client is returned as null and is not replaced by an empty
                // array, so callers should handle both null and zero-length results.
                stringall = objISTransaction.get_WEM_Log_Details(selectedID);
                mylog1.writelog(LogType.Debug_Log, "calling get_WEM_Log_Details(String selectedID) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
        /// <summary>
        /// Parameterless variant of get_WEM_Log_Details: returns whatever WorkflowEntityMappingLog
        /// rows the client provides without a selected ID.
        /// </summary>
        public WorkflowEntityMappingLog[] get_WEM_Log_Details_ID()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            WorkflowEntityMappingLog[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling get_WEM_Log_Details_ID() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.get_WEM_Log_Details_ID();
                mylog1.writelog(LogType.Debug_Log, "calling get_WEM_Log_Details_ID() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }

        /// <summary>
        /// Passes the table name, ID header column and selected ID straight through to the client
        /// and returns its string. None of the three values is checked or altered here.
        /// </summary>
        public String get_Log_tables(String tableName, String tableIdHeader, String selectedId)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            // Starts as string.Empty, but the value returned is whatever the client sends back,
            // null included. The empty default never reaches a caller after a failure, since the
            // catch throws.
            String stringall = string.Empty;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling get_Log_tables(String tableName, String tableIdHeader, String selectedId) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.get_Log_tables(tableName, tableIdHeader, selectedId);
                mylog1.writelog(LogType.Debug_Log, "calling get_Log_tables(String tableName, String tableIdHeader, String selectedId) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }



        /// <summary>
        /// Asks the client for a string for the given table and ID header column; tableName and
        /// idHeaderColumn reach the client exactly as supplied.
        /// </summary>
        public String get_uniqueID_Log_Tables(String tableName, String idHeaderColumn)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            String stringall = string.Empty;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling get_uniqueID_Log_Tables(String tableName, String idHeaderColumn) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.get_uniqueID_Log_Tables(tableName, idHeaderColumn);
                mylog1.writelog(LogType.Debug_Log, "calling get_uniqueID_Log_Tables(String tableName, String idHeaderColumn) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }



        /// <summary>
        /// Returns a long from the client for the loginID and workflowID pair. The local keeps the
        /// name stringall used across these wrappers, although here it holds a number.
        /// </summary>
        public long get_WorkflowQueueStatistics_WFPermissions(String loginID, Int32 workflowID)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            long stringall = 0;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling get_WorkflowQueueStatistics_WFPermissions(string loginID, Int32 workflowID) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // loginID is forwarded even when null or empty; only the client's answer decides
                // the result.
                stringall = objISTransaction.get_WorkflowQueueStatistics_WFPermissions(loginID, workflowID);
                mylog1.writelog(LogType.Debug_Log, "calling get_WorkflowQueueStatistics_WFPermissions(string loginID, Int32 workflowID) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }




        /// <summary>
        /// Same as get_WorkflowQueueStatistics_WFPermissions with a queue ID added.
        /// </summary>
        public long get_WorkflowQueueStatistics_Queue_Permissions(String loginID, Int32 queueID, Int32 workflowID)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            long stringall = 0;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling get_WorkflowQueueStatistics_Queue_Permissions(string loginID, Int32 queueID, Int32 workflowID) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // Arguments go to the client as loginID, queueID, workflowID, matching this
                // method's own order. Because both IDs are Int32, swapping them would compile and
                // go unnoticed.
                stringall = objISTransaction.get_WorkflowQueueStatistics_Queue_Permissions(loginID, queueID, workflowID);
                mylog1.writelog(LogType.Debug_Log, "calling get_WorkflowQueueStatistics_Queue_Permissions(string loginID, Int32 queueID, Int32 workflowID) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
       

        /// <summary>
        /// Looks up queue statistics for a reference number and returns the client's array
        /// unchanged; refNo is not trimmed or checked for empty.
        /// </summary>
        public WorkflowQueueStatistics[] GetSearchedRef(String refNo)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            WorkflowQueueStatistics[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling GetSearchedRef(String refNo) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.GetSearchedRef(refNo);
                mylog1.writelog(LogType.Debug_Log, "calling GetSearchedRef(String refNo) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }

        /// <summary>
        /// Returns the sequence master rows for one workflow ID.
        /// </summary>
        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowId)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Workflow_Sequence_Master[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowSequenceMasterData(long workflowId) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // Workflow_Sequence_Master here is the MultiEdit alias, so this assignment
                // compiles only while the client returns that same type.
                stringall = objISTransaction.getWorkflowSequenceMasterData(workflowId);
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowSequenceMasterData(long workflowId) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }

        /// <summary>
        /// Unfiltered counterpart of getWorkflowSequenceMasterData: returns every row the client
        /// provides with no workflow ID given.
        /// </summary>
        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData_ALL()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Workflow_Sequence_Master[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowSequenceMasterData_ALL() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.getWorkflowSequenceMasterData_ALL();
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowSequenceMasterData_ALL() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
        /// <summary>
        /// Returns workflow ID and name pairs from the client; no sorting, filtering or
        /// deduplication is done here.
        /// </summary>
        public Workflow_ID_Name_Combo[] GetWorkflowNames()
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Workflow_ID_Name_Combo[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling GetWorkflowNames() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.GetWorkflowNames();
                mylog1.writelog(LogType.Debug_Log, "calling GetWorkflowNames() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }

        /// <summary>
        /// Sends the whole array of sequence rows to the client in one call and returns its
        /// Boolean. A false result can only come from the client, because a failure throws a
        /// FaultException instead.
        /// </summary>
        public Boolean SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Boolean stringall = false;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // A null or empty array is forwarded as it is; what happens with either is up to
                // the client.
                stringall = objISTransaction.SetWorkflowSequenceSetting(arr);
                mylog1.writelog(LogType.Debug_Log, "calling SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }

        /// <summary>
        /// Deletes by a string WSM_Id passed straight through. Callers must tell a false returned
        /// by the client apart from a FaultException raised by a failed call.
        /// </summary>
        public Boolean DeleteWorkflowSequenceSetting(String WSM_Id)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Boolean stringall = false;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling DeleteWorkflowSequenceSetting(string WSM_Id) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.DeleteWorkflowSequenceSetting(WSM_Id);
                mylog1.writelog(LogType.Debug_Log, "calling DeleteWorkflowSequenceSetting(string WSM_Id) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
    
        /// <summary>
        /// Returns the Usergrp1 entries the client gives for a workflow code and selection level;
        /// both strings are forwarded unchanged.
        /// </summary>
        public Usergrp1[] GetAllUsersWSS(String WorkflowCode, String selection_level)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Usergrp1[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling GetAllUsersWSS(string WorkflowCode, string selection_level) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.GetAllUsersWSS(WorkflowCode, selection_level);
                mylog1.writelog(LogType.Debug_Log, "calling GetAllUsersWSS(string WorkflowCode, string selection_level) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
        /// <summary>
        /// Takes wtmid as Int64, the same type the log text calls long. The WSS_LoadWorkflow array
        /// from the client is returned as it is, null included.
        /// </summary>
        public WSS_LoadWorkflow[] getWSSWorkflowNames(Int64 wtmid)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            WSS_LoadWorkflow[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getWSSWorkflowNames(long wtmid) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.getWSSWorkflowNames(wtmid);
                mylog1.writelog(LogType.Debug_Log, "calling getWSSWorkflowNames(long wtmid) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }

        /// <summary>
        /// Forwards six values in declaration order. column_name, selection_Key, selection_Level
        /// and use_as_filter are all strings, and display_Priority and wtm_Id are both Int32, so
        /// the compiler will not catch a swap within either group. Keep the order in step with the
        /// client's signature.
        /// </summary>
        public Boolean InsertUpdateWorkflowSequenceSettings(String column_name, Int32 display_Priority, Int32 wtm_Id, String selection_Key, String selection_Level, String use_as_filter)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            Boolean stringall = false;
            try
            {
                // Unlike the other log lines, this one omits the parameter list, so the debug log
                // shows no argument types for this call.
                mylog1.writelog(LogType.Debug_Log, "calling InsertUpdateWorkflowSequenceSettings() from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.InsertUpdateWorkflowSequenceSettings(column_name, display_Priority, wtm_Id, selection_Key, selection_Level, use_as_filter);
                mylog1.writelog(LogType.Debug_Log, "calling InsertUpdateWorkflowSequenceSettings() from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
        /// <summary>
        /// Returns the WSS blotter metadata for a workflow ID, passed here as a string, and a
        /// selection level.
        /// </summary>
        public BlotterMetaDataWSS[] getWorkflowBlotterMetaData_WSS(String workflowId, string Selection_level)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            BlotterMetaDataWSS[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowBlotterMetaData_WSS(String workflowId, string Selection_level) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.getWorkflowBlotterMetaData_WSS(workflowId, Selection_level);
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowBlotterMetaData_WSS(String workflowId, string Selection_level) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
        /// <summary>
        /// Maps a login ID to a user ID string through the client. The result starts as
        /// string.Empty, but whatever the client returns is passed back, null included.
        /// </summary>
        public string GetUserId(string LoginID)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            string stringall = string.Empty;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling GetUserId(string LoginID) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                stringall = objISTransaction.GetUserId(LoginID);
                mylog1.writelog(LogType.Debug_Log, "calling GetUserId(string LoginID) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }



        /// <summary>
        /// Like getWorkflowBlotterMetaData_WSS but with a selection key as well, and returning
        /// BlotterMetaData rather than BlotterMetaDataWSS.
        /// </summary>
        public BlotterMetaData[] getWorkflowBlotterMetaData(String workflowId, string selectionlevel, string selectionkey)
        {
            PelroRio.Services.RestAPISetupWorkflow.Common.MyLog mylog1 = new MyLog("Rest API Call");
            if (serPvd == null)
                serPvd = new ClientProvider();
            ISetupWorkflow objISTransaction = null;
            BlotterMetaData[] stringall = null;
            try
            {
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowBlotterMetaData(String workflowId, string selectionlevel, string selectionkey) from RestAPISetUpWorkflow start");
                objISTransaction = serPvd.SetupWorkflowService();
                // The three strings go to the client in declaration order, so swapping
                // selectionlevel and selectionkey would compile and pass the wrong values.
                stringall = objISTransaction.getWorkflowBlotterMetaData(workflowId, selectionlevel, selectionkey);
                mylog1.writelog(LogType.Debug_Log, "calling getWorkflowBlotterMetaData(String workflowId, string selectionlevel, string selectionkey) from RestAPISetUpWorkflow end");
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                if (serPvd != null)
                {
                    serPvd.CloseSetupWorkflowService();
                }
                // Clearing objISTransaction drops only this local reference; the provider in
                // serPvd stays in place for the next call on this instance.
                objISTransaction = null;
                mylog1 = null;
            }
            return stringall;
        }
    }
}
