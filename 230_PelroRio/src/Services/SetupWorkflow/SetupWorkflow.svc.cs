using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.ServiceModel;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.SetupWorkflow.Common;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.Services.SetupWorkflow.DB_Helper;

namespace PelroRio.Services.SetupWorkflow
{
    /// <summary>
    /// Service implementation for Setup - Workflow module
    /// </summary>
    public partial class SetupWorkflow : ISetupWorkflow
    {
        //Create an instance of all DB helper type
        DB_Setup_WorkflowReport dbo = new DB_Setup_WorkflowReport(); DB_Setup oDB = new DB_Setup();


        /// <summary>
        /// Gets the workflow object mapping based on the parameter passed.
        /// </summary>
        /// <param name="mappingCode">identifies nature of mapping requested</param>
        ///<param name="workflowId">Id of the workflow the mapping relates to.</param>
        ///<param name="rowFilter">Additional filters applied on the records displayed on the left side grid.</param>
        ///<param name="columnFilter">Additional filters applied on the records displayed on the right side grid.</param>
        ///<param name="rowsetno">Page number of page being requested on the left side grid.</param>
        ///<param name="rowsperpage">Number of records required per page for the left side grid.</param>
        ///<param name="colSetNo">Page number of page being requested on the right side grid.</param>
        ///<param name="columnCount">Number of records required per page for the right side grid.</param>
        ///<param name="visibilityFilter">flag to be set for doing 'only either mapped or unmapped records'</param>
        /// <returns>List of tree objects with mapping tree object on the top</returns>
        WorkflowObjectMapping ISetupWorkflow.GetWorkflowObjectMapping(string mappingCode, string workflowId, string rowFilter, string columnFilter, int rowsetno, int rowsperpage, int colSetNo, int columnCount, string visibilityFilter,string isStandAlonePage)
        {
            WorkflowObjectMapping objWFOM = new WorkflowObjectMapping();
            IDbCommand cmd;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAccess;
            IDbDataParameter[] oParams = new IDbDataParameter[9];
            DataSet ds = new DataSet();
            StringWriter sw = new StringWriter();			
			try
            {
                string wfCode = "";
                if (workflowId != "")
                {
                    wfCode = oDB.GetWorkflowCode(Int32.Parse(workflowId));
                }
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = new System.Data.SqlClient.SqlParameter("@workflowCode", wfCode);
                oParams[1] = new System.Data.SqlClient.SqlParameter("@rowFilter", rowFilter);
                oParams[2] = new System.Data.SqlClient.SqlParameter("@columnFilter", columnFilter);
                oParams[3] = new System.Data.SqlClient.SqlParameter("@rowsetno", rowsetno);
                oParams[4] = new System.Data.SqlClient.SqlParameter("@rowsperpage", rowsperpage);
                oParams[5] = new System.Data.SqlClient.SqlParameter("@colSetNo", colSetNo);
                oParams[6] = new System.Data.SqlClient.SqlParameter("@columnCount", columnCount);
                oParams[7] = new System.Data.SqlClient.SqlParameter("@visibilityFilter", visibilityFilter);
                oParams[8] = new System.Data.SqlClient.SqlParameter("@IsStandAlonePage", isStandAlonePage);
                //decide operation type
                switch (mappingCode)
                { 
                    case "QUG":
                        cmd = objDBAccess.GetDBCommand("USP_GetWorkflowObjectMapping", oParams);
                        cmd.CommandType = CommandType.StoredProcedure;
                        objDBAccess.FillDataSet(ds, cmd, "Table");
                        break;
                    case "WUG":
                        cmd = objDBAccess.GetDBCommand("USP_GetWorkflowUserGroupMapping", oParams);
                        cmd.CommandType = CommandType.StoredProcedure;
                        objDBAccess.FillDataSet(ds, cmd, "Table");
                        break;
                    case "QBM":
                        cmd = objDBAccess.GetDBCommand("USP_GetQueueButtonObjectMapping", oParams);
                        cmd.CommandType = CommandType.StoredProcedure;
                        objDBAccess.FillDataSet(ds, cmd, "Table");
                        break;
                    case "BUG":
                        cmd = objDBAccess.GetDBCommand("USP_GetButtonUserObjectMapping", oParams);
                        cmd.CommandType = CommandType.StoredProcedure;
                        objDBAccess.FillDataSet(ds, cmd, "Table");
                        break;
                    case "CUG":
                        cmd = objDBAccess.GetDBCommand("USP_GetWorkflowColumnObjectMapping", oParams);
                        cmd.CommandType = CommandType.StoredProcedure;
                        objDBAccess.FillDataSet(ds, cmd, "Table");
                        break;
                }

                if (ds.Tables[0] != null)
                {
                    objWFOM.Rows = ds.Tables[0].ToList<MappingObject>();
                }

                if (ds.Tables[1] != null)
                {
                    objWFOM.Columns = ds.Tables[1].ToList<MappingObject>();
                }

                //if it has more record then set flag to false
                objWFOM.TotalRowCount = (int)ds.Tables[2].Rows[0][0];
                if (rowsetno * rowsperpage >= objWFOM.TotalRowCount)
                {
                    objWFOM.IsLastRowSet = true;
                }
                else
                {
                    objWFOM.IsLastRowSet = false;
                }

                //if it has more record then set flag to false
                objWFOM.TotalColCount = (int)ds.Tables[2].Rows[0][1];
                if (colSetNo * columnCount >= objWFOM.TotalColCount)
                {
                    objWFOM.IsLastColSet = true;
                }
                else
                {
                    objWFOM.IsLastColSet = false;
                }

                if (ds.Tables.Count == 4)
                {
                    ds.Tables[3].WriteXml(sw);
                    objWFOM.GridRepresentation = sw.ToString();
                    objWFOM.ReasonForFailue = "";
                    objWFOM.IsRequestSuccessfull = true;
                }
                else
                {
                    objWFOM.ReasonForFailue = "No Data Found.";
                    objWFOM.IsRequestSuccessfull = false;
                }

            }
            catch (Exception ex)
            {
                objWFOM.ReasonForFailue = ex.Message;
                objWFOM.IsRequestSuccessfull = false;
                return objWFOM;
            }
            finally
            {
                objDBAccess = null;
                cmd = null;
            }
            return objWFOM;
        }

        /// <summary>
        /// Maps or unmaps based on the filters passed.
        /// </summary>
        ///<param name="pageIdentifier">identifies what type of record is requested</param>
        ///<param name="operation">mapping or unmapping to be done</param>
        ///<param name="user">login id of the person triggering the operation</param>
        ///<param name="rowIdentifier">identifies the tree item that is to be mapped (mutliple values to be passed by comma seperated value)</param>
        ///<param name="columnIdentifier">identifies the grid record that is to be mapped (mutliple values to be passed by comma seperated value)</param>
        /// <returns>Status</returns>

        public bool MapUnmap( string workflowId, string pageIdentifier, string operation, string user, string rowIdentifier, string columnIdentifier)
        {
            MyLog oEventLog = new MyLog("System");
            oEventLog.writeMethodEntry();
            bool isSuccess = false;//holds the final operation status to be returned back
            try
            {
                oEventLog.writeLog(Core_Log.LogType.Info_Log, "before update.");
                oEventLog.writeLog(Core_Log.LogType.Info_Log, "input received:");
                oEventLog.writeLog(Core_Log.LogType.Info_Log, pageIdentifier + "," + operation + "," + user + "," + rowIdentifier + "," + columnIdentifier);
                switch (pageIdentifier)
                {
                    case "QUG":
                        isSuccess = oDB.DB_MapUnmap_QueueUserGroup( workflowId, operation, columnIdentifier, rowIdentifier, user);
                        break;
                    case "WUG":
                        isSuccess = oDB.DB_MapUnmap_WorkflowUserGroup( operation, columnIdentifier, rowIdentifier, user);
                        break;
                    case "QBM":
                        isSuccess = oDB.DB_MapUnmap_QueueButton(operation, columnIdentifier, rowIdentifier,workflowId, user);
                        break;
                    case "BUG":
                        isSuccess = oDB.DB_MapUnmap_ButtonUserGroup(operation, columnIdentifier, rowIdentifier, workflowId, user);
                        break;
                    case "CUG":
                        isSuccess = oDB.DB_MapUnmap_ColumnUserGroup(operation, columnIdentifier, rowIdentifier, workflowId, user);
                        break;
                }
                oEventLog.writeLog(Core_Log.LogType.Info_Log, "after update.");
                return isSuccess;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oEventLog.writeMethodExit();
            }
        }
        /// <summary>
        /// Gets the connected configuration directory name for Maple Icon
        /// </summary>
        public MAPLEContractGetData[] GetMapleIconData(string Wtm_code)
        {
            try
            {
                return oDB.DB_GetMapleIconData(Wtm_code).ToList<MAPLEContractGetData>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }          
        }
        /// <summary>
        /// Gets the pelrivo configuration directory name for pelrivo(workbench)
        /// </summary>
        public WBPelriVoData[] GetWBPelriVoData(int wbId)
        {
            try
            {
                return oDB.DB_GetWBPelriVoData(wbId).ToList<WBPelriVoData>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Boolean SetWBPelriVoData(int WbId, string successpath, string failPath,string initExpression,string pathExpression,string outputExpression)
        {
            try
            {
                return oDB.DB_SetWBPelriVoData(WbId, successpath, failPath, initExpression, pathExpression, outputExpression);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
