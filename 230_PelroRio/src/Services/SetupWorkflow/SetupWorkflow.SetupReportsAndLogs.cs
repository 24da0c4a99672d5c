/*
 * These are service operations that read setup reports, audit logs, queue statistics and workflow
 * sequence settings, each one handing off to the dbo or oDB data-access fields and converting the
 * returned rows into contract arrays or XML strings. The report operations come in pairs: one
 * fetches a page of rows and the other fetches the total row count for the same report. The
 * workflow sequence operations follow a maker-checker flow, where pending changes are read from a
 * checker table and then applied to, or rejected from, the master settings. Many oDB-based methods
 * set the shared oDB field to null in their finally blocks, so the field is cleared whenever one
 * of them returns or throws. Exceptions are rethrown unchanged, rethrown as they are, or wrapped
 * in a FaultException that carries the innermost exception's message.
 */
using PelroRio.Services.SetupWorkflow;
using PelroRio.Services.SetupWorkflow.Common;
using PelroRio.Services.SetupWorkflow.DB_Helper;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.SetupWorkflow
{
    public partial class SetupWorkflow : ISetupWorkflow
    {
        /// <summary>
        /// Returns one page of queue-master report rows from dbo as an array. pagenum and
        /// rowsperpage are passed through unchanged, and this method does no range checking of its
        /// own.
        /// </summary>
        public Setup_rpt_QueueMaster[] getSetup_QMDetails(int pagenum, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_QMDetails(pagenum, rowsperpage).ToList<Setup_rpt_QueueMaster>().ToArray();
            }
            catch (Exception)
            {
                // The bare throw rethrows the dbo exception with its original stack trace, so the
                // catch adds nothing to the exception.
                throw;
            }
        }

        /// <summary>
        /// Returns the total row count that dbo reports for the queue-master report. A caller
        /// paging with getSetup_QMDetails can derive the page count from it; for example, 45 rows
        /// at 20 per page needs 3 pages.
        /// </summary>
        public Int64 getSetUpReport_RowsCountQM()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountQM();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of workflow-button report rows. Its count partner is
        /// getSetUpReport_RowsCountWB.
        /// </summary>
        public Setup_rpt_WorkfowButtons[] getSetup_WBDetails(int pageno, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_WBDetails(pageno, rowsperpage).ToList<Setup_rpt_WorkfowButtons>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 getSetUpReport_RowsCountWB()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountWB();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This overload takes long paging arguments. The overload below takes int arguments, and
        /// under C# overload resolution, int arguments pick that int version.
        /// </summary>
        public Setup_rpt_WorkflowBlotterMetadata[] getSetup_WBMDtails(long pageNumber, long rowsPerPage)
        {
            try
            {
                return dbo.getSetup_WBMDtails(pageNumber, rowsPerPage).ToList<Setup_rpt_WorkflowBlotterMetadata>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 getSetUpReport_RowsCountWBM()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountWBM();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the same blotter-metadata report as the long overload above, for callers that
        /// pass int page values.
        /// </summary>
        public Setup_rpt_WorkflowBlotterMetadata[] getSetup_WBMDtails(int pageno, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_WBMDtails(pageno, rowsperpage).ToList<Setup_rpt_WorkflowBlotterMetadata>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one page of workflow-to-user-group mapping report rows. Its count partner is
        /// getSetUpReport_RowsCountWUM.
        /// </summary>
        public Setup_rpt_WorkflowUsergroupMap[] getSetup_WUMDetails(int pageno, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_WUMDetails(pageno, rowsperpage).ToList<Setup_rpt_WorkflowUsergroupMap>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 getSetUpReport_RowsCountWUM()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountWUM();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of queue-to-user-group report rows. Its count partner is
        /// getSetUpReport_RowsCountQUG.
        /// </summary>
        public Setup_rpt_QueueUserGroup[] getSetup_QUGDetails(int pageno, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_QUGDetails(pageno, rowsperpage).ToList<Setup_rpt_QueueUserGroup>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 getSetUpReport_RowsCountQUG()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountQUG();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of access-type report rows. Its count partner is
        /// getSetUpReport_RowsCountAT.
        /// </summary>
        public Setup_rpt_Access_type[] getSetup_ATDetails(int pageno, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_ATDetails(pageno, rowsperpage).ToList<Setup_rpt_Access_type>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 getSetUpReport_RowsCountAT()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountAT();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of the FAC report from dbo. Its count partner is
        /// getSetUpReport_RowsCountFAC.
        /// </summary>
        public Setup_rpt_First_Access_Control[] getSetup_FACDetails(int pageno, int rowsperpage)
        {
            try
            {
                return dbo.getSetup_FACDetails(pageno, rowsperpage).ToList<Setup_rpt_First_Access_Control>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }
        public Int64 getSetUpReport_RowsCountFAC()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountFAC();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one page of queue-to-button mapping report rows, using long paging values like
        /// the other QBA, CUG and BUG reports below.
        /// </summary>
        public SetUp_Report_Queue_Button_Mapping[] getSetUpReport_QBMDeatils(long pageNumber, long rowsPerPage)
        {
            try
            {
                return dbo.getSetUpReport_QBMDeatils(pageNumber, rowsPerPage).ToList<SetUp_Report_Queue_Button_Mapping>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int64 getSetUpReport_RowsCountQBM()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountQBM();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of queue background-action report rows. Its count partner is
        /// getSetUpReport_RowsCountQBA.
        /// </summary>
        public SetUp_Report_Queue_Background_Actions[] getSetUpReport_QBADetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                return dbo.getSetUpReport_QBADetails(pageNumber, rowsPerPage).ToList<SetUp_Report_Queue_Background_Actions>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public Int64 getSetUpReport_RowsCountQBA()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountQBA();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one page of column-to-user-group report rows. Its count partner is
        /// getSetUpReport_RowsCountCUG.
        /// </summary>
        public SetUp_Report_Column_User_Group[] getSetUpReport_CUGDetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                return dbo.getSetUpReport_CUGDetails(pageNumber, rowsPerPage).ToList<SetUp_Report_Column_User_Group>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public Int64 getSetUpReport_RowsCountCUG()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountCUG();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one page of workflow-button-to-user-group report rows. Its count partner is
        /// getSetUpReport_RowsCountBUG.
        /// </summary>
        public SetUp_Report_Workflow_Button_User_Group_Map[] getSetUpReport_BUGDetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                return dbo.getSetUpReport_BUGDetails(pageNumber, rowsPerPage).ToList<SetUp_Report_Workflow_Button_User_Group_Map>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int64 getSetUpReport_RowsCountBUG()
        {
            try
            {
                return dbo.getSetUpReport_RowsCountBUG();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the workflow entity mapping log rows for selectedID. There is no try block here,
        /// so any oDB exception reaches the caller as it is.
        /// </summary>
        public WorkflowEntityMappingLog[] get_WEM_Log_Details(string selectedID)
        {
            return oDB.get_DB_WEM_Log_Details(selectedID).ToList<WorkflowEntityMappingLog>().ToArray();
        }

        /// <summary>
        /// Returns the WEM log rows from get_DB_WEM_Log_Details_ID, called with no filter argument.
        /// </summary>
        public WorkflowEntityMappingLog[] get_WEM_Log_Details_ID()
        {
            return oDB.get_DB_WEM_Log_Details_ID().ToList<WorkflowEntityMappingLog>().ToArray();
        }

        /// <summary>
        /// Reads the log table named by tableName, filtered by the tableIdHeader column matching
        /// selectedId, and returns the DataSet serialized as an XML string. It returns null when
        /// oDB gives back no DataSet.
        /// </summary>
        public string get_Log_tables(string tableName, string tableIdHeader, string selectedId)
        {
            string dsXml = null;
            try
            {
                DataSet ds = new DataSet();

                ds = oDB.get_DB_Log_tables(tableName, tableIdHeader, selectedId);

                ds = oDB.get_DB_Log_tables(tableName, tableIdHeader, selectedId);
                if (ds != null)
                {
                    StringWriter sw = new StringWriter();
                    // XmlWriteMode.WriteSchema writes the inline schema ahead of the data, so a
                    // client can rebuild the DataSet with its column types instead of treating
                    // every value as text.
                    ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                    dsXml = sw.ToString();
                }
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the WCF client sees the
                // root cause message, such as a SQL error, rather than a wrapper's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The finally block runs on both success and failure, so oDB is cleared after
                // every call to this method.
                oDB = null;
            }
            // dsXml is still null here when no DataSet came back.
            return (dsXml);
        }

        /// <summary>
        /// Returns the distinct ids of a log table as schema-bearing XML, built the same way as
        /// get_Log_tables. The caller supplies the id column name in idHeaderColumn.
        /// </summary>
        public string get_uniqueID_Log_Tables(string tableName, string idHeaderColumn)
        {
            string dsXml = null;
            try
            {
                DataSet ds = new DataSet();

                ds = oDB.get_uniqueID_DB_Log_Tables(tableName, idHeaderColumn);
                if (ds != null)
                {
                    StringWriter sw = new StringWriter();
                    ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                    dsXml = sw.ToString();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
            return (dsXml);
        }

        /// <summary>
        /// Returns queue statistics filtered by a date range, user group, entity and two search
        /// texts. The dates travel as strings and are passed to oDB without any parsing here.
        /// </summary>
        public WorkflowQueueStatistics[] get_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText)
        {
            try
            {
                return oDB.get_DB_WorkflowQueueStatistics(fromDate, toDate, userGroup, entityID, searchText, refSearchText).ToList<WorkflowQueueStatistics>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns the raw workflow permission value for the login.
        /// get_WorkflowQueueStatistics_Queue_Permissions treats any value above zero as granted.
        /// </summary>
        public long get_WorkflowQueueStatistics_WFPermissions(string loginID, int workflowID)
        {
            try
            {
                return oDB.get_DB_WorkflowQueueStatistics_WFPermissions(loginID, workflowID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Collapses two permission lookups into 0 or 1. The result is 1 only when both the
        /// workflow value and the queue value are above zero; for example, a workflow value of 3
        /// and a queue value of 0 gives 0.
        /// </summary>
        public long get_WorkflowQueueStatistics_Queue_Permissions(string loginID, int queueID, int workflowID)
        {
            long queuePermissions = 0;
            try
            {
                // The queue lookup runs only after the workflow check passes, so a login without
                // workflow permission never triggers the second database call.
                if (oDB.get_DB_WorkflowQueueStatistics_WFPermissions(loginID, workflowID) > 0)
                {
                    if (oDB.get_DB_WorkflowQueueStatistics_Queue_Permissions(loginID, queueID, workflowID) > 0)
                        queuePermissions = 1;
                    else
                        queuePermissions = 0;
                }
                else
                {
                    queuePermissions = 0;
                }
                return queuePermissions;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns statistics rows that match a reference number. The bare throw leaves the
        /// exception unchanged.
        /// </summary>
        public WorkflowQueueStatistics[] GetSearchedRef(string refNo)
        {
            try
            {
                return oDB.DB_GetSearchedRef(refNo).ToList<WorkflowQueueStatistics>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Returns the date offset rows as CommonData. It returns null, not an empty array, both
        /// when no table comes back and when the table has zero rows, so callers must check for
        /// null.
        /// </summary>
        public CommonData[] getFromDateOffset()
        {
            DataTable dt = null;
            CommonData[] arr;
            // MyLog brackets the call with method entry and exit records under the "System" name.
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {

                dt = oDB.getFromDateOffset();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        arr = dt.ToList<CommonData>().ToArray();
                    }
                    else
                    {
                        arr = null;
                    }
                }
                else
                {
                    arr = null;
                }
                return arr;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Exit is logged in the finally block, so every entry record gets a matching exit
                // record even when the call throws.
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Returns the sequence master rows for one workflow. It returns null when oDB gives back
        /// no table, while an empty table yields an empty array.
        /// </summary>
        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData(long workflowId)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_getWorkflowSequenceMasterData(workflowId);
                if (dt != null)
                {
                    return dt.ToList<Workflow_Sequence_Master>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the sequence master rows for all workflows, with the same null-versus-empty rule
        /// as the single-workflow version.
        /// </summary>
        public Workflow_Sequence_Master[] getWorkflowSequenceMasterData_ALL()
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_getWorkflowSequenceMasterData_ALL();
                if (dt != null)
                {
                    return dt.ToList<Workflow_Sequence_Master>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns workflow id and name pairs, suitable for a selection list. It returns null when
        /// no table comes back.
        /// </summary>
        public Workflow_ID_Name_Combo[] GetWorkflowNames()
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_GetWorkflows();
                if (dt != null)
                {
                    return dt.ToList<Workflow_ID_Name_Combo>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Saves the given sequence master rows and returns oDB's success flag. VerifyRejectWSMData
        /// calls the same oDB method to apply verified checker data.
        /// </summary>
        public bool SetWorkflowSequenceSetting(Workflow_Sequence_Master[] arr)
        {
            try
            {
                return oDB.DB_SetWorkflowSequenceSetting(arr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// ISetupWorkflow reference, not through a SetupWorkflow variable.
        /// </summary>
        bool ISetupWorkflow.DeleteQueueUserGroup(string queueId)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                return oDB.DB_DeleteQueueUserGroup(queueId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }
        /// <summary>
        /// Also an explicit interface implementation. It deletes the column's user group mappings
        /// and logs method entry and exit like DeleteQueueUserGroup.
        /// </summary>
        bool ISetupWorkflow.DeleteColumnUserGroup(string columnId)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            try
            {
                return oDB.DB_DeleteColumnUserGroup(columnId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Deletes one sequence master row by its WSM id string. The "Delete" action in
        /// VerifyRejectWSMData uses the same oDB call.
        /// </summary>
        public bool DeleteWorkflowSequenceSetting(string WSM_Id)
        {
            try
            {
                return oDB.DB_DeleteWFSequece(WSM_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns pending checker-side sequence rows for a workflow. mode is passed through to
        /// select which pending records come back.
        /// </summary>
        public Workflow_Sequence_Master_Checker[] getWorkflowSequenceMasterData_Checker(long workflowId, string mode)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_getWorkflowSequenceMasterData_Checker(workflowId, mode);
                if (dt != null)
                {
                    return dt.ToList<Workflow_Sequence_Master_Checker>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Writes sequence rows to the checker side, tagged with mode and user, rather than
        /// straight to the master settings.
        /// </summary>
        public bool SetWorkflowSequenceSetting_Checker(Workflow_Sequence_Master[] arr, string mode, string user)
        {
            try
            {
                return oDB.DB_SetWorkflowSequenceSetting_Checker(arr, mode, user);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Applies a checker decision to one pending record and returns whether the checker row was
        /// updated. "Verify" writes to the master and then marks the checker row as verified.
        /// "Reject" only marks the checker row. "Delete" removes the master row and then marks the
        /// checker row. "NoDelete" flags the master row and marks the checker row as rejected.
        /// Action names are compared case-sensitively, so any other string returns false.
        /// </summary>
        public bool VerifyRejectWSMData(int CheckerId, string actionName, string user)
        {
            MyLog oLog = new MyLog("System");
            oLog.writeMethodEntry();
            bool Master = false;
            bool Checker = false;
            DataTable dt = null;
            try
            {
                Workflow_Sequence_Master[] arrWFTM = null;

                // A CheckerId of zero or below returns false before any database access.
                if (CheckerId > 0)
                {

                    dt = oDB.Get_WorkflowSequenceChecker_Data(CheckerId, user);
                    // If no checker row is found, arrWFTM stays null and the method falls through
                    // to the final return false.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        arrWFTM = new Workflow_Sequence_Master[0];
                        // A blank WSM_Id is replaced with "0" before the row is converted, so the
                        // row can become a Workflow_Sequence_Master. Later, "0" marks a record
                        // with no master row yet.
                        if (dt.Rows[0]["WSM_Id"].ToString() == "")
                        { dt.Rows[0]["WSM_Id"] = "0"; }
                        arrWFTM = dt.ToList<Workflow_Sequence_Master>().ToArray();
                    }
                }
                else
                    return false;


                // Only the first converted row, arrWFTM[0], drives the master updates below.
                if (arrWFTM != null)
                {
                    if (actionName.Equals("Verify"))
                    {
                        if (arrWFTM[0].WSM_Id.ToString() != null)
                        {
                            // With id "0", only DB_SetWorkflowSequenceSetting runs. With any other
                            // id, the save must succeed first, and then the master row is updated
                            // in "Update" mode; that update's result becomes Master.
                            if (arrWFTM[0].WSM_Id.ToString().Equals("0"))
                            {
                                Master = oDB.DB_SetWorkflowSequenceSetting(arrWFTM);
                            }
                            else if (oDB.DB_SetWorkflowSequenceSetting(arrWFTM))
                            {
                                Master = oDB.DB_UPDATE_Verify_WorkflowSequenceMasterData(arrWFTM[0].WSM_Id, "Update");
                            }
                        }
                        // The checker row is marked as verified only if the master write
                        // succeeded. Otherwise Checker stays false and the pending record is left
                        // untouched.
                        if (Master == true)
                        {
                            Checker = oDB.DB_UPDATE_WorkFlowSequenceMaster_Checker_Data("Verify", CheckerId, user);
                        }

                    }
                    // Reject does not touch the master settings at all.
                    if (actionName.Equals("Reject"))
                    {
                        Checker = oDB.DB_UPDATE_WorkFlowSequenceMaster_Checker_Data("Reject", CheckerId, user);
                    }
                    // The checker row is marked "Delete" only after the master row has been
                    // deleted successfully.
                    if (actionName.Equals("Delete"))
                    {
                        Master = oDB.DB_DeleteWFSequece(arrWFTM[0].WSM_Id.ToString());
                        if (Master == true)
                        {
                            Checker = oDB.DB_UPDATE_WorkFlowSequenceMaster_Checker_Data("Delete", CheckerId, user);
                        }
                    }

                    // "NoDelete" flags the master row as not deleted, and then records the checker
                    // row with the "Reject" status rather than a status of its own.
                    if (actionName.Equals("NoDelete"))
                    {
                        Master = oDB.DB_UPDATE_Verify_WorkflowSequenceMasterData(arrWFTM[0].WSM_Id, "NoDelete");
                        if (Master == true)
                        {
                            Checker = oDB.DB_UPDATE_WorkFlowSequenceMaster_Checker_Data("Reject", CheckerId, user);
                        }
                    }

                    // The return value reflects only the checker update; a successful master
                    // change followed by a failed checker update returns false.
                    return Checker;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.writeMethodExit();
                oLog = null;
            }
        }

        /// <summary>
        /// Returns the users for a workflow code and selection level. It returns null for both a
        /// missing table and an empty one.
        /// </summary>
        public Usergrp1[] GetAllUsersWSS(string WorkflowCode, string selection_level)
        {
            DataTable dt = null;
            Usergrp1[] arr;
            try
            {
                dt = oDB.DB_GetAllUSersWSS(WorkflowCode, selection_level);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        arr = dt.ToList<Usergrp1>().ToArray();
                    }
                    else
                    {
                        arr = null;
                    }
                }
                else
                {
                    arr = null;
                }
                return arr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns the workflow names that the WSS screens load for the given wtmid.
        /// </summary>
        public WSS_LoadWorkflow[] getWSSWorkflowNames(long wtmid)
        {
            DataTable dt = null;
            try
            {
                dt = oDB.DB_getWSSWorkflowNames(wtmid);
                if (dt != null)
                {
                    return dt.ToList<WSS_LoadWorkflow>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Inserts or updates one sequence setting column, such as its display priority and filter
        /// flag. oDB decides whether to insert or update, and this method returns its flag.
        /// </summary>
        public bool InsertUpdateWorkflowSequenceSettings(string column_name, int display_Priority, int wtm_Id, string selection_Key, string selection_Level, string use_as_filter)
        {
            try
            {
                return oDB.DB_InsertUpdateWorkflowSequenceSettings(column_name, display_Priority, wtm_Id, selection_Key, selection_Level, use_as_filter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the blotter metadata columns for a workflow at a selection level.
        /// </summary>
        public BlotterMetaDataWSS[] getWorkflowBlotterMetaData_WSS(string workflowId, string Selection_level)
        {
            try
            {
                return oDB.DB_getWorkflowBlotterMetaData_WSS(workflowId, Selection_level).ToList<BlotterMetaDataWSS>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up a user id by login id and returns oDB's string result unchanged.
        /// </summary>
        public string GetUserId(string LoginID)
        {
            try
            {
                return oDB.DB_GetUserId(LoginID);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns blotter metadata narrowed by both the selection level and the selection key.
        /// </summary>
        public BlotterMetaData[] getWorkflowBlotterMetaData(string workflowId, string selectionlevel, string selectionkey)
        {
            try
            {
                return oDB.getWorkflowBlotterMetaData(workflowId, selectionlevel, selectionkey).ToList<BlotterMetaData>().ToArray();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the report of workflow action timestamps. The AllQueuesYN and AllLoginsYN flags
        /// are passed to dbo alongside QueueID and LoginID, and dates travel as strings.
        /// </summary>
        public Setup_rpt_Workflow_Actions_Time_Stamp[] Get_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN)
        {
            try
            {
                return dbo.Get_DB_Rpt_Workflow_Actions_TimeStamp(DealNo, LoginID, FromDateTime, ToDateTime, QueueID, AllQueuesYN, AllLoginsYN).ToList<Setup_rpt_Workflow_Actions_Time_Stamp>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns queue id and name pairs read through dbo rather than oDB.
        /// </summary>
        public Queue_ID_Name_Combo[] Get_Queue_ID_Name_Combo()
        {
            try
            {
                return dbo.Get_DB_Queue_ID_Name_Combo().ToList<Queue_ID_Name_Combo>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the login ids read through dbo.
        /// </summary>
        public DC_Logins[] Get_LoginIds()
        {
            try
            {
                return dbo.Get_DB_LoginIds().ToList<DC_Logins>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns queue density rows for the filters carried in qd, which is passed whole to oDB.
        /// </summary>
        public QueueDensityDC[] GetQueueDensity(QueueDensityInputDC qd)
        {

            try
            {
                return oDB.DB_GetQueueDensity(qd).ToList<QueueDensityDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Failures are wrapped in PelroRioServiceException here, unlike the FaultException used by
        /// most methods in this class.
        /// </summary>
        public AllProducts[] GetAllTemplates()
        {

            try
            {
                return oDB.DB_GetAllTemplates().ToList<AllProducts>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the user access log rows.
        /// </summary>
        public UserAccessLogDC[] Get_User_Access_Log()
        {
            try
            {
                return oDB.DB_Get_User_Access_Log().ToList<UserAccessLogDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the changes in wfam to the user access log and returns oDB's success flag.
        /// </summary>
        public bool Update_User_Access_Log(UserAccessLogDC wfam)
        {
            try
            {
                return oDB.DB_Update_User_Access_Log(wfam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns only the workflows that have mappings, in the same id and name shape as
        /// GetWorkflowNames.
        /// </summary>
        public Workflow_ID_Name_Combo[] GetAllMappedWorkflows()
        {
            try
            {
                return oDB.DB_GetAllMappedWorkflows().ToList<Workflow_ID_Name_Combo>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the transaction log rows for one workflow id.
        /// </summary>
        public WFTransactionLog[] Get_WF_Transaction_Log(int workflowId)
        {
            try
            {
                return oDB.DB_Get_WF_Transaction_Log(workflowId).ToList<WFTransactionLog>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the export script files for one workflow as a map from relative file path to SQL
        /// text, wrapped in an outer dictionary under key 0. The data script comes from one oDB
        /// call. The stored procedure and function scripts come from the first two tables of a
        /// second call, with each table's rows joined into one string and cleaned up.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> WorkflowExportScripts(string workflowCode)
        {
            string sourceFuncScript = "";
            string sourceSPScript = "";
            string DataScripts = "";            
            DataSet dsSPScripts;
            // These character sets are trimmed from the ends of each generated script to strip the
            // XML declaration characters left around the text.
            char[] deleteCharsFront = { '<', '?', 'x' };
            char[] deleteCharsEnd = { '?', '>' };
            Dictionary<string, string> FilesList = new Dictionary<string, string>();
            Dictionary<int, Dictionary<string, string>> FilesListWithAction = new Dictionary<int, Dictionary<string, string>>();

            try
            {
                //get the data script
                DataScripts = oDB.GetWorkflowDataScript(workflowCode);

                // Any tables beyond index 1 in this DataSet are read but not used in the output.
                dsSPScripts = oDB.GetWorkflow_SPScript(workflowCode);

                if (dsSPScripts != null && dsSPScripts.Tables.Count > 0)
                {
                    // If the DataSet is null or has no tables, both scripts stay as empty strings,
                    // and the file entries are still added with empty content.
                    for (int i = 0; i < dsSPScripts.Tables.Count; i++)
                    {
                        StringBuilder sb1 = new StringBuilder();
                        for (int j = 0; j < dsSPScripts.Tables[i].Rows.Count; j++)
                        {
                            // Only column 0 of each row is used. Rows are joined with no
                            // separator, so any line breaks must already be in the row text.
                            sb1.Append(dsSPScripts.Tables[i].Rows[j][0].ToString());
                        }
                        // Table 0 becomes the stored procedure script and table 1 becomes the
                        // function script.
                        if (i == 0)
                        {
                            sourceSPScript = sb1.ToString();
                            // Converts a lone carriage return into CR+LF without doubling existing
                            // pairs; for example, "a\rb" becomes "a\r\nb", while "a\r\nb" stays as
                            // it is.
                            sourceSPScript = Regex.Replace(sourceSPScript, "\r(?!\n)", "\r\n");
                            // TrimStart removes every leading '<', '?' or 'x' in any order, not a
                            // fixed prefix; for example, "<?xSELECT" becomes "SELECT". TrimEnd
                            // then removes trailing '?' and '>'.
                            sourceSPScript = sourceSPScript.TrimStart(deleteCharsFront);
                            sourceSPScript = sourceSPScript.TrimEnd(deleteCharsEnd);
                        }
                        if (i == 1)
                        {
                            sourceFuncScript = sb1.ToString();
                            sourceFuncScript = Regex.Replace(sourceFuncScript, "\r(?!\n)", "\r\n");
                            sourceFuncScript = sourceFuncScript.TrimStart(deleteCharsFront);
                            sourceFuncScript = sourceFuncScript.TrimEnd(deleteCharsEnd);
                        }
                    }
                }

                // Each path includes a folder whose step number gives the run order: the function
                // scripts in step 1, data in step 2 and procedures in step 3. The function script
                // goes to the Function_Step1 folder under the _SP2 name.
                FilesList.Add("\\Data script_Step2\\" + workflowCode + ".sql", DataScripts);
                FilesList.Add("\\Stored Procedure_Step3\\" + workflowCode + "_SP1.sql", sourceSPScript);
                FilesList.Add("\\Function_Step1\\" + workflowCode + "_SP2.sql", sourceFuncScript);
                // This extra entry is not a file. It is a status marker that reaches the caller in
                // the same dictionary as the file entries.
                FilesList.Add("DB_Response", "Db_Successful");

                // The outer dictionary always holds exactly one entry, under key 0.
                FilesListWithAction.Add(0, FilesList);

                return FilesListWithAction;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
