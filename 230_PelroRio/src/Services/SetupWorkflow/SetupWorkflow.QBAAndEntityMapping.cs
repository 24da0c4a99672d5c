/*
 * Serves the setup-workflow service contract for blotter metadata, column user groups, queue
 * background actions and workflow entity mappings. Each operation hands its arguments to a
 * database helper and returns that helper's result. Metadata and column-group calls build a new
 * DB_BlotterMetaData per call; queue-action and entity-mapping calls go through the shared oDB
 * field; report and entity-name calls go through dbo. Changes pass through a two-step flow: the
 * _Checker writes stage records, and the Verify methods read a staged row back by checker id and
 * apply it to the live data. Many methods log entry and exit with MyLog and turn failures into a
 * FaultException that carries only the innermost exception's message.
 */
using PelroRio.Services.AutoProcess.DataContract;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.DataContracts.WorkflowBlotterMetadata;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.SetupWorkflow.Common;
using PelroRio.Services.SetupWorkflow.DB_Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.AccessControl;
using System.ServiceModel;
using System.Web;

namespace PelroRio.Services.SetupWorkflow
{
    public partial class SetupWorkflow : ISetupWorkflow
    {


        #region Workflow "METADATA Setup"

        /// <summary>
        /// Passes the metadata rows for the workflow to DB_BlotterMetaData.insertRecords. The exit
        /// log entry is written in finally, so it is recorded even when the insert throws and the
        /// exception is rethrown unchanged.
        /// </summary>
        void ISetupWorkflow.insertMetaDatSetupRecord(WorkflowBlotterMetaData[] records, string userId, string worflowId)
        {
            MyLog objLog = new MyLog(userId);
            objLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                dbObj.insertRecords(records, userId, worflowId);
            }
            catch (Exception ae)
            {
                throw;
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


        }

        /// <summary>
        /// Same flow as insertMetaDatSetupRecord, but the rows go to the helper's checker-side
        /// insert, insertRecords_checker.
        /// </summary>
        void ISetupWorkflow.insertMetaDatSetupRecord_Checker(WorkflowBlotterMetaData[] records, string userId, string worflowId)
        {
            MyLog objLog = new MyLog(userId);
            objLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                dbObj.insertRecords_checker(records, userId, worflowId);
            }
            catch (Exception ae)
            {
                throw;
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }

        /// <summary>
        /// Sends edited rows to the checker-side update. Unlike the insert methods, this one writes
        /// no entry or exit log, and any exception propagates as thrown.
        /// </summary>
        void ISetupWorkflow.updateMetaDataRecords_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId)
        {
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                dbObj.updatedRecords_checker(records, userId, workflowId);
            }
            catch (Exception ae)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Asks the helper to remove the given rows from the checker-side workflow setup. The log
        /// is opened under "System" rather than userId, though userId is still passed to the
        /// helper.
        /// </summary>
        void ISetupWorkflow.deleteRowFromWorkflowSetup_Checker(WorkflowBlotterMetaData[] records, string userId, string workflowId)
        {
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                dbObj.deleteRowFromWorkflowSetup_checker(records,userId,workflowId);
            }
            catch (Exception ae)
            {
                throw;             
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }


        /// <summary>
        /// Rebuilds one metadata record from the staged checker row and hands it to
        /// VerifyMetaDataRecord together with deleteFlag. A CheckerId of zero or less returns false
        /// without touching the database. If the lookup yields no table or no rows, an empty array
        /// is still sent to VerifyMetaDataRecord, so the helper decides the result for that case.
        /// Only the first returned row is used.
        /// </summary>
        bool ISetupWorkflow.VerifyMetaDataRecord_Checker(int CheckerId, bool deleteFlag, string userId, string workflowId)
        {
            DB_BlotterMetaData dbObj = null;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            DataTable dt = null;
            List<WorkflowBlotterMetaData> metaData_List = new List<WorkflowBlotterMetaData>();

            
            try
            {
                WorkflowBlotterMetaData[] metaData = null;
                if (CheckerId > 0)
                {
                    dbObj = new DB_BlotterMetaData();
                    dt = dbObj.Get_WFMetaDataChecker_Data(CheckerId, userId);
                    if (!(dt == null))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            metaData = new WorkflowBlotterMetaData[0];
                            WorkflowBlotterMetaData metaDataSingleUnit = new WorkflowBlotterMetaData();

                            // A DBNull WBM_ID prints as an empty string. Writing "0" into the row
                            // lets the DataRow convert it to the column's type, so when the column
                            // is Int64 the cast below yields 0 instead of failing on DBNull.
                            if (dt.Rows[0]["WBM_ID"].ToString() == "")
                            {
                                dt.Rows[0]["WBM_ID"] = "0";
                            }
                            // These casts unbox exactly: WBM_ID and WBM_Sequence must be stored as
                            // Int64, WBM_Size as Int32, and the string columns must not be DBNull.
                            // Otherwise an InvalidCastException is raised, and the catch turns it
                            // into a FaultException.
                            metaDataSingleUnit.WBM_ID = (Int32)(Int64)dt.Rows[0]["WBM_ID"];
                            // The checker id comes from the argument rather than the row, so the
                            // record passed on always refers to the staged entry that was looked
                            // up.
                            metaDataSingleUnit.WBM_Checker_id = CheckerId;
                            metaDataSingleUnit.DNAME = (String)dt.Rows[0]["DNAME"];
                            metaDataSingleUnit.TNAME = (String)dt.Rows[0]["TNAME"];
                            metaDataSingleUnit.WBM_Blotter_Header = (String)dt.Rows[0]["WBM_Blotter_Header"];
                            metaDataSingleUnit.WBM_Target_Value = (String)dt.Rows[0]["WBM_Target_Value"];
                            metaDataSingleUnit.WBM_Format_type = (String)dt.Rows[0]["WBM_Format_type"];
                            metaDataSingleUnit.WBM_Common_Data_field = (String)dt.Rows[0]["WBM_Common_Data_field"];
                            metaDataSingleUnit.WBM_Sequence = (Int32)(Int64)dt.Rows[0]["WBM_Sequence"];
                            metaDataSingleUnit.WBM_Active_YN = (String)dt.Rows[0]["WBM_Active_YN"];
                            metaDataSingleUnit.WBM_Size = (Int32)dt.Rows[0]["WBM_Size"];
                            metaDataSingleUnit.WBM_UseForFilter = (String)dt.Rows[0]["WBM_UseForFilter"];
                            metaDataSingleUnit.WBM_Workflow_Css_Style = (String)dt.Rows[0]["WBM_Workflow_Css_Style"];
                            metaDataSingleUnit.WBM_Misc2 = (String)dt.Rows[0]["WBM_Misc2"];
                            metaDataSingleUnit.WBM_Misc3 = (String)dt.Rows[0]["WBM_Misc3"];                    
                            metaData_List.Add(metaDataSingleUnit);
                        }
                    }
                }
                else
                {
                    return false;
                }

                metaData = metaData_List.ToArray();
                // dbObj is only created inside the CheckerId > 0 branch, and every path that
                // reaches this line has taken that branch.
                return dbObj.VerifyMetaDataRecord(metaData, deleteFlag, userId, workflowId);
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the client receives only
                // its message; the exception type and stack trace are not carried in the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }

        /// <summary>
        /// Passes the reject request straight to the helper, with the ids as strings. The result is
        /// false only when the helper returns false, because any exception leaves through the
        /// FaultException instead.
        /// </summary>
        bool ISetupWorkflow.RejectMetaDataRecord(string CheckerID, bool deleteFlag, string WBM_Id, string Login)
        {
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            bool result = false;
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                result = dbObj.RejectMetaDataRecord(CheckerID, deleteFlag, WBM_Id, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return result;
        }

        /// <summary>
        /// Updates live metadata rows with no workflow id and no logging; exceptions propagate as
        /// thrown.
        /// </summary>
        void ISetupWorkflow.updateMetaDataRecords(WorkflowBlotterMetaData[] records, string userId)
        {
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                dbObj.updatedRecords(records, userId);
            }
            catch (Exception ae)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Looks up the view name for a workflow type id. An empty string comes back only if the
        /// helper returns one, because failures surface as a FaultException.
        /// </summary>
        string ISetupWorkflow.getViewForWorkflow(string wtm_id)
        {
            string lsviewname = string.Empty;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                lsviewname = dbObj.getViewForWorkflow(wtm_id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return lsviewname;
        }

        /// <summary>
        /// Returns the helper's maximum record count for the workflow; exceptions are rethrown as
        /// they are rather than wrapped in a FaultException.
        /// </summary>
        int ISetupWorkflow.get_Workflow_maxRecordCount(string workflowid)
        {
            int maxRecordCount = 1;
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                maxRecordCount = dbObj.get_Workflow_maxRecordCount(workflowid);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
            return maxRecordCount;
        }

        #endregion

        #region Workflow "COLUMN USER GROUP Setup"

        /// <summary>
        /// Loads column-to-user-group rows for a user and queue, with Export passed through to the
        /// query. Rows are mapped into ColumnUserGrp objects by the ToList extension. An empty or
        /// missing table returns null rather than an empty array, so callers must test for null.
        /// </summary>
        ColumnUserGrp[] ISetupWorkflow.ColumnUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export)
        {
            DataTable dt = null;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                dt = dbObj.GET_ColumnUserGroupDetails(I_strUserName, Int_QueueID, Export);
                if ((!(dt == null) && dt.Rows.Count > 0))
                {
                    return dt.ToList<ColumnUserGrp>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }

        /// <summary>
        /// Returns the helper's duplicate check for a column and user; chkONGrp and
        /// I_forAllowedColumn are passed through unchanged.
        /// </summary>
        bool ISetupWorkflow.Check_DuplicateColumnUser(string I_ColumnID, string I_UserID, bool chkONGrp, string I_forAllowedColumn)
        {
            bool DB_Success = false;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                DB_Success = dbObj.DB_Check_DuplicateColumnUser(I_ColumnID, I_UserID, chkONGrp, I_forAllowedColumn);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            return DB_Success;
        }

        /// <summary>
        /// Removes the user-group links that were unticked for a column by passing the user, column
        /// and allowed-queue strings to the helper, and returns its success flag.
        /// </summary>
        bool ISetupWorkflow.DeleteUnchecked_ColumnUserGrp(string I_UnchkedUser, string I_ColumnID, string I_forAllowedQueue)
        {
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            bool DB_Success = false;
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                DB_Success = dbObj.DB_DeleteUnchecked_ColumnUserGrp(I_UnchkedUser, I_ColumnID, I_forAllowedQueue);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return DB_Success;
        }

        /// <summary>
        /// Saves the whole array of column/user-group inputs in a single helper call under Login
        /// and returns the helper's success flag.
        /// </summary>
        bool ISetupWorkflow.Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login)
        {
            MyLog objLog = new MyLog("Sustem");
            objLog.writeMethodEntry();
            bool DB_Success = false;
            try
            {
                DB_BlotterMetaData dbObj = new DB_BlotterMetaData();
                DB_Success = dbObj.DB_Save_ColumnUserGroup(ColumnUsergrp, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            return DB_Success;
        }

        #endregion

        #region Workflow "QUEUE BACKGROUND ACTIONS Setup"

        /// <summary>
        /// Fetches the execution parameters of one mode button for a token and entity through the
        /// shared oDB and returns them as an ExeParam array. Exceptions are rethrown with throw ae
        /// rather than wrapped in a FaultException.
        /// </summary>
        public ExeParam[] getModeButtonDetails_queueBackGroundActions(string tokenid, string entityid, long buttonid)
        {
            try
            {
                return oDB.getModeButtonExeDetails(tokenid,entityid,buttonid).ToList<ExeParam>().ToArray();
            }
            catch (Exception ae)
            {
                throw ae;
            }
        }

        /// <summary>
        /// Lists the button ids configured as background actions for a queue, read through oDB.
        /// </summary>
        public ButtonIds[] getQueueBackGroundActionButtonIds(string queueid)
        {
            try
            {
                return oDB.getQueueBackgroundActionButtonIds(queueid).ToList<ButtonIds>().ToArray();
            }
            catch (Exception ae)
            {
                throw ae;
            }
        }

        /// <summary>
        /// Records one run of a background action button: token, queue, button, time, user and
        /// outcome. successful_YN is passed on as a string flag unchanged.
        /// </summary>
        public void insertActionExecutionTrail(string tokenid, string queueid, string buttonid, DateTime executedat, string executedBy, string successful_YN)
        {
            
            try
            {
                oDB.insertActionExecutionTrail(tokenid, queueid, buttonid, executedat, executedBy, successful_YN);
            }
            catch (Exception ae)
            {
                throw ae;
            }
        }
        #endregion

        #region "QBA Setup"

        /// <summary>
        /// Reads all queue background actions for a workflow type through oDB and maps them into
        /// QueueBackgroundActions. Debug log lines bracket the database call.
        /// </summary>
        public QueueBackgroundActions[] getQBAdetails(string workflowtypeid)
        {
            QueueBackgroundActions[] QBAdata;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA GetQBADATA Starts");

                QBAdata = oDB.getQBAdetails(workflowtypeid).ToList<QueueBackgroundActions>().ToArray();
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA GetQBADATA Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return QBAdata;
        }

        /// <summary>
        /// Applies insert, update or delete to live queue background actions, depending on dbMode.
        /// Non-delete modes send the whole list to oDB.iudQBAdetails in one call. Mode "DELETE" (an
        /// exact, case-sensitive match) instead deletes each record in its own call and reports
        /// success only if every call succeeded. A failed delete does not stop the deletes after
        /// it.
        /// </summary>
        public bool iudQBAdetails(List<QueueBackgroundActions> qbaDetails, string dbMode, string user)
        {
            bool DB_Success = false;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            List<QueueBackgroundActions> objQBAList = null;
            int rowCount = 0;
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA " + dbMode + "Starts");
                if (dbMode != "DELETE")
                {
                    DB_Success = oDB.iudQBAdetails(qbaDetails, dbMode, user);
                }
                else
                {
                    // Example: for three records where the second delete returns false, rowCount
                    // ends at 2, which is not 3, so the method returns false although two rows
                    // were deleted. An empty list gives 0 == 0 and returns true.
                    foreach (QueueBackgroundActions qbadetail in qbaDetails)
                    {
                        // A new one-element list per record limits each oDB call to that single
                        // record.
                        objQBAList = new List<QueueBackgroundActions>();
                        objQBAList.Insert(0, qbadetail);
                        if (oDB.iudQBAdetails(objQBAList, dbMode, user))
                        {
                            rowCount = rowCount + 1;
                        }                        
                    }
                    if (rowCount == qbaDetails.Count)
                    {
                        DB_Success = true;
                    }
                }
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA " + dbMode + "Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return DB_Success;
        }

        /// <summary>
        /// Reads staged queue background action rows for a workflow type, with mode passed to the
        /// query, into QueueBackgroundActions_Checker objects.
        /// </summary>
        public QueueBackgroundActions_Checker[] getQBAdetails_Checker(string workflowtypeid,string mode)
        {
            QueueBackgroundActions_Checker[] QBACheckerdata;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA GetQBADATA Starts");

                QBACheckerdata = oDB.getQBAdetails_Checker(workflowtypeid, mode).ToList<QueueBackgroundActions_Checker>().ToArray();
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA GetQBADATA Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return QBACheckerdata;
        }

        /// <summary>
        /// Writes the whole list to the staged checker data in one oDB call for every mode, unlike
        /// iudQBAdetails, which splits deletes per record.
        /// </summary>
        public bool iudQBAdetails_Checker(List<QueueBackgroundActions> qbaDetailslist, string dbMode, string user)
        {
            bool DB_Success = false;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA " + dbMode + "Starts");

                
                DB_Success = oDB.iudQBAdetails_Checker(qbaDetailslist, dbMode, user);
                


                objLog.writeLog(Core_Log.LogType.Debug_Log, "QBA " + dbMode + "Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return DB_Success;
        }

        /// <summary>
        /// Applies a decision on one staged queue background action, chosen by actionName:
        /// "Verify", "Reject", "Delete" or "NoDelete" (exact matches). The staged row is read by
        /// CheckerId. For every action except Reject, the live data is changed first and the staged
        /// row is stamped only if that change succeeded. Any other actionName, a CheckerId of zero
        /// or less, or a missing staged row returns false.
        /// </summary>
        public bool VerifyRejectQBAData(int CheckerId, string actionName, string user)
        {
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            bool resultQBA = false;
            bool result = false;
            DataTable dt = null;

            try
            {
                QueueBackgroundActions[] qbadata = null;
                if (CheckerId > 0)
                {
                    // The row's QBA_ID shows whether a live record already exists for this staged
                    // entry.
                    dt = oDB.Get_QueueBackgroundActionsChecker_Data(CheckerId, user);
                    if (!(dt == null))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            qbadata = new QueueBackgroundActions[0];
                            QueueBackgroundActions qbadataSingleUnit = new QueueBackgroundActions();

                            // A DBNull QBA_ID becomes "0" here, and the Verify branch below reads
                            // that as a new record to insert.
                            if (dt.Rows[0]["QBA_ID"].ToString() == "")
                            {
                                dt.Rows[0]["QBA_ID"] = "0";
                            }
                            // All returned rows are mapped, but the Verify insert and the Delete
                            // path use only the first one.
                            qbadata = dt.ToList<QueueBackgroundActions>().ToArray();
                        }
                    }
                }
                else
                {
                    return false;
                }

                if (qbadata != null)
                {
                    if (actionName.Equals("Verify"))
                    {
                        if (qbadata[0].QBA_ID.ToString() != null)
                        {
                            // Example: a staged row whose QBA_ID was blank was set to 0 above, so
                            // Verify inserts it as a new live record with mode "Insert". A row
                            // with QBA_ID 42 is instead updated through
                            // DB_UPDATE_VerifyQueueBackgroundActionsData.
                            if (qbadata[0].QBA_ID.ToString().Equals("0"))
                            {
                                List<QueueBackgroundActions> lstQueueBackgroundActions = new List<QueueBackgroundActions>();
                                lstQueueBackgroundActions.Add(qbadata[0]);
                                resultQBA = oDB.iudQBAdetails(lstQueueBackgroundActions, "Insert", user);
                            }
                            else
                            {
                                // The update receives the whole mapped array, not just the first
                                // row.
                                resultQBA = oDB.DB_UPDATE_VerifyQueueBackgroundActionsData(qbadata, "Update", user);
                            }
                        }
                        // The staged row is marked Verify only after the live write succeeds, so a
                        // failed insert or update returns false and leaves the staged row
                        // unstamped.
                        if (resultQBA == true)
                        {
                            result = oDB.DB_UPDATE_QueueBackgroundActions_Checker_Data("Verify", CheckerId, user);
                        }
                    }
                    if (actionName.Equals("Reject"))
                    {
                        // Rejecting only stamps the staged row; the live data is not touched.
                        result = oDB.DB_UPDATE_QueueBackgroundActions_Checker_Data("Reject", CheckerId, user);
                    }
                    if (actionName.Equals("Delete"))
                    {
                        List<QueueBackgroundActions> deleteQueueBackgroundActions = new List<QueueBackgroundActions>();
                        deleteQueueBackgroundActions.Add(qbadata[0]);
                        // The live record is deleted before the staged row is stamped "Delete". If
                        // the delete returns false, the method returns false and the staged row is
                        // left unchanged.
                        resultQBA = oDB.iudQBAdetails(deleteQueueBackgroundActions, "Delete", user);
                        if (resultQBA == true)
                        {
                            result = oDB.DB_UPDATE_QueueBackgroundActions_Checker_Data("Delete", CheckerId, user);
                        }
                    }
                    if (actionName.Equals("NoDelete"))
                    {
                        // NoDelete updates the live data with that mode, then stamps the staged
                        // row as "Reject" rather than "NoDelete".
                        resultQBA = oDB.DB_UPDATE_VerifyQueueBackgroundActionsData(qbadata, "NoDelete", user);
                        if (resultQBA == true)
                        {
                            result = oDB.DB_UPDATE_QueueBackgroundActions_Checker_Data("Reject", CheckerId, user);
                        }
                    }
                    return result;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }
        #endregion

        #region "Entity Mapping"

        /// <summary>
        /// Reads every workflow-entity mapping through oDB, with no filter, and returns them as an
        /// array.
        /// </summary>
        public WorkflowEntityMapping[] getWEMDetails()
        {
            WorkflowEntityMapping[] WEMdata;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM Getdata Starts");

                WEMdata = oDB.getWEMdetails().ToList<WorkflowEntityMapping>().ToArray();
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM Getdata Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return WEMdata;
        }

        /// <summary>
        /// Same as getWEMDetails, but reads the staged mappings, with Mode passed to the query.
        /// </summary>
        public WorkflowEntityMapping_Checker[] getWEMDetails_Checker(string Mode)
        {
            WorkflowEntityMapping_Checker[] WEMdataChecker;
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM Getdata Starts");

                WEMdataChecker = oDB.getWEMDetails_Checker(Mode).ToList<WorkflowEntityMapping_Checker>().ToArray();
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM Getdata Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return WEMdataChecker;
        }

        /// <summary>
        /// Applies dbMode to the whole list of live mappings in one oDB call. Unlike iudQBAdetails,
        /// there is no per-record delete path.
        /// </summary>
        public bool iudWEMdetails(List<WorkflowEntityMapping> wemDetails, string dbMode, string user)
        {
            bool DB_Success = false;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM " + dbMode + "Starts");

                DB_Success = oDB.iudWEMdetails(wemDetails, dbMode, user);


                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM " + dbMode + "Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return DB_Success;
        }

        /// <summary>
        /// Writes the whole list to the staged mapping data in one oDB call, whatever dbMode is.
        /// </summary>
        public bool iudWEMdetails_Checker(List<WorkflowEntityMapping> wemDetails, string dbMode, string user)
        {
            bool DB_Success = false;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM " + dbMode + "Starts");

                DB_Success = oDB.iudWEMdetails_Checker(wemDetails, dbMode, user);



                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM " + dbMode + "Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return DB_Success;
        }

        /// <summary>
        /// Verifies mappings that the caller has already built, passing DeleteFlag through to
        /// DB_VerifyWEMDetails. VerifyWEMDetails_Checker reaches the same helper after rebuilding
        /// the mapping from the staged row.
        /// </summary>
        public bool VerifyWEMDetails(List<WorkflowEntityMapping> wemDetails, bool DeleteFlag, string user)
        {
            bool DB_Success = false;
            MyLog objLog = new MyLog(user);
            objLog.writeMethodEntry();
            try
            {
                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM  Starts");

                DB_Success = oDB.DB_VerifyWEMDetails(wemDetails, DeleteFlag, user);



                objLog.writeLog(Core_Log.LogType.Debug_Log, "WEM Ends");
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }


            return DB_Success;
        }

        /// <summary>
        /// Rebuilds one mapping from the staged row for CheckerId and verifies it through
        /// DB_VerifyWEMDetails. A CheckerId of zero or less returns false. A missing or empty table
        /// sends an empty list, which leaves the result to the helper.
        /// </summary>
        bool ISetupWorkflow.VerifyWEMDetails_Checker(int CheckerId, bool DeleteFlag, string user)
        {
            MyLog objLog = new MyLog("System");
            objLog.writeMethodEntry();
            DataTable dt = null;
            List<WorkflowEntityMapping> WEM_List = new List<WorkflowEntityMapping>();
            try
            {
                
                if (CheckerId > 0)
                {
                    dt = oDB.Get_EntityMapping_Data(CheckerId, user);
                    if (!(dt == null))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            WorkflowEntityMapping[] WEM = new WorkflowEntityMapping[0];
                            WorkflowEntityMapping WEMSingleUnit = new WorkflowEntityMapping();

                            // A DBNull WEM_ID is replaced with "0" before the Int64 unboxing
                            // below, so a staged entry with no live mapping gets id 0.
                            if (dt.Rows[0]["WEM_ID"].ToString() == "")
                            {
                                dt.Rows[0]["WEM_ID"] = "0";
                            }
                            // WEM_ID and the other id and priority columns must hold Int64 values,
                            // and the string columns must hold non-null strings. Otherwise the
                            // casts throw, and the catch turns the error into a FaultException.
                            WEMSingleUnit.WEM_ID = (Int32)(Int64)dt.Rows[0]["WEM_ID"];
                            WEMSingleUnit.WEM_Checker_id = CheckerId;
                            WEMSingleUnit.WEM_WTM_ID = (Int32)(Int64)dt.Rows[0]["WEM_WTM_ID"];
                            WEMSingleUnit.WEM_Entity_ID = (Int32)(Int64)dt.Rows[0]["WEM_Entity_ID"];
                            WEMSingleUnit.WEM_Display_Priority = (Int32)(Int64)dt.Rows[0]["WEM_Display_Priority"];
                            WEMSingleUnit.WEM_Action = (String)dt.Rows[0]["WEM_Action"];
                            WEMSingleUnit.WEM_Requested_By = (String)dt.Rows[0]["WEM_Requested_By"];
                            WEM_List.Add(WEMSingleUnit);
                        }
                    }
                }
                else
                {
                    return false;
                }

                WorkflowEntityMapping[] WEMdata = WEM_List.ToArray();
                return oDB.DB_VerifyWEMDetails(WEM_List, DeleteFlag, user);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
        }

        /// <summary>
        /// Passes the reject request for a staged mapping to oDB, with the ids as strings and
        /// deleteFlag unchanged, and returns its success flag.
        /// </summary>
        public bool RejectWEMDetails(string CheckerID, bool deleteFlag, string WEM_Id, string Login)
        {
            MyLog objLog = new MyLog(Login);
            objLog.writeMethodEntry();
            bool ret_Success = false;
            try
            {
                ret_Success = oDB.DB_RejectWEMDetails(CheckerID, deleteFlag, WEM_Id, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                objLog.writeMethodExit();
                objLog = null;
            }
            return ret_Success;
        }




        #endregion 

        #region "Master Entity Mapping"

        /// <summary>
        /// Reads the entity names through dbo and returns them as WEM_EntityNames; exceptions are
        /// rethrown with throw ae.
        /// </summary>
        WEM_EntityNames[] ISetupWorkflow.get_WEM_EntityNames()
        {
            try
            {
                WEM_EntityNames[] something =  dbo.getDB_WEM_EntityNames().ToList<WEM_EntityNames>().ToArray();
                return something;
            }
            catch (Exception ae)
            {
                throw ae;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns all master entity mappings from oDB with no logging or exception handling, so
        /// any failure reaches the caller as thrown.
        /// </summary>
        public WorkflowEntityMasterMapping[] getEMdetails()
        {
            

            return oDB.getEMdetails().ToList<WorkflowEntityMasterMapping>().ToArray();
        }

        #endregion

        #region "Blotter Setup Report"
		/// <summary>
        /// Get Blotter Setup Report Records
        /// </summary>
        /// <param name="pageNumber">Desired Page Number</param>
        /// <param name="rowsPerPage">Rows Per Page</param>
        /// <returns>SetUp Report Workflow Entity Mapping Details As Array</returns>
        public SetUp_Report_Workflow_Entity_Mapping[] getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                // The paging arguments go to dbo unchanged, and dbo decides which rows pageNumber
                // and rowsPerPage select.
                return dbo.getSetUpReport_WEMDetails(pageNumber, rowsPerPage).ToList<SetUp_Report_Workflow_Entity_Mapping>().ToArray();
            }
            catch (Exception ae)
            {
                throw ae;
            }
        }
        
        /// <summary>
        /// Get Total Row Count for Blotter Setup Report
        /// </summary>
        /// <returns>Total Row Count</returns>
        public long getSetUpReport_RowsCountWEM()
        {
            try
            {
                // Returns the WEM report's total row count straight from dbo; exceptions are
                // rethrown with throw ae.
                return dbo.getSetUpReport_RowsCountWEM();
            }
            catch (Exception ae)
            {
                throw ae;
            }
        }
        #endregion

        #region "Workflow Setup Report"

        /// <summary>
        /// Get Workflow Setup Report Records
        /// </summary>
        /// <param name="pagenumber">Desired Page Number</param>
        /// <param name="rowsperpage">Rows Per Page</param>
        /// <returns>Setup Report Workflow Type Master Details As Array</returns>
        public Setup_rpt_WorkflowTypeMaster[] getSetup_WTMDetails(int pagenumber, int rowsperpage)
        {
            try
            {                
                return dbo.getSetup_WTMDetails(pagenumber, rowsperpage).ToList<Setup_rpt_WorkflowTypeMaster>().ToArray();
            }
            catch (Exception ae)
            {
                // Unlike the neighbouring report methods, this catch uses a bare throw, which
                // keeps the original stack trace.
                throw;
            }            
           
        }

        /// <summary>
        /// Get Total Row Count for Workflow Setup Report
        /// </summary>
        /// <returns>Total Row Count</returns>
        public long getSetUpReport_RowsCountWTM()
        {
            try
            {
                // Returns the total row count for the workflow setup report straight from dbo.
                return dbo.getSetUpReport_RowsCountWTM();
            }
            catch (Exception ae)
            {
                throw ae;
            }
        }

        #endregion

    }
}
