/*
 * Exposes workflow graph reads and updates as a service: each operation logs its entry, asks the
 * shared DB_WorkflowGraph accessor for data and either returns its string as is or turns a
 * DataTable into a JSON array through ConvertDataTabletoString. The logger made in the constructor
 * is handed to that accessor, so both write to one log. Most failures are logged with their inner
 * exception, when there is one, and rethrown wrapped in PelroRioServiceException. The method-end
 * marker is written in finally blocks, so it appears on success and failure alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.SqlClient;
using PelroRio.Services.WorkflowGraph.Class.DB_Class;
using System.Web.Script.Serialization;

namespace PelroRio.Services.WorkflowGraph
{
    /// <summary>
    /// Compatibility mode is Allowed, so the service runs whether or not ASP.NET compatibility is
    /// on in the host.
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class WorkflowGraphService : IWorkflowGraphService
    {
        /// <summary>
        /// Database accessor used by the operations; it is created in the constructor with this
        /// instance's logger.
        /// </summary>
        public DB_WorkflowGraph objDB_WorkflowGraph;
        Logger oLogger;

        /// <summary>
        /// The logger field is still null here, so InitializeClassObject builds a fresh one, and
        /// the accessor is created after it so it receives a ready logger.
        /// </summary>
        public WorkflowGraphService()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);

            if (objDB_WorkflowGraph == null)
                objDB_WorkflowGraph = new DB_WorkflowGraph(oLogger);
        }

        /// <summary>
        /// Returns the nodes of the given workflow type as a JSON array of row objects; getAllNodes
        /// is passed straight to the accessor.
        /// </summary>
        public string GetWorkflowNodes(string WorkFlowTypeId, bool getAllNodes)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ConvertDataTabletoString(objDB_WorkflowGraph.GetWorkflowNodes(WorkFlowTypeId, getAllNodes));
            }
            catch (Exception ex)
            {
                // Only the inner exception is logged; an exception without one is wrapped and
                // rethrown with no log entry here.
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'GetWorkflowNodes' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same flow as GetWorkflowNodes, but for the links between nodes.
        /// </summary>
        public string GetWorkflowLinks(string WorkFlowTypeId, bool getAllNodes)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ConvertDataTabletoString(objDB_WorkflowGraph.GetWorkflowLinks(WorkFlowTypeId, getAllNodes));
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'GetWorkflowLinks' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks the nodes up by token rather than by workflow type, returning them in the same
        /// JSON form.
        /// </summary>
        public string GetWorkflowNodes_QMovement(string TokenId, bool getAllNodes)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ConvertDataTabletoString(objDB_WorkflowGraph.GetWorkflowNodes_QMovement(TokenId, getAllNodes));
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'GetWorkflowLinks' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Turns each DataRow into a dictionary keyed by column name and serializes the list, so a
        /// table with columns Id and Name and one row (1, "A") becomes [{"Id":1,"Name":"A"}], and a
        /// table with no rows gives [].
        /// </summary>
        public string ConvertDataTabletoString(DataTable dt)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row = null;
                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }
                return serializer.Serialize(rows);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'ConvertDataTabletoString' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns the title string from the accessor unchanged, without JSON conversion.
        /// </summary>
        public string GetWorkflowTitle(string WTM_ID)
        {
            string myTitle = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                myTitle = objDB_WorkflowGraph.DB_GetWorkflowTitle(WTM_ID);
                return myTitle;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'GetWorkflowTitle' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Parses a JSON-like array of flat objects by string handling rather than a serializer and
        /// sends each object's values to the accessor in order; only the last call's result is
        /// returned.
        /// </summary>
        public string Update_WorkFlowGraph_Coordinates(string WorkFlowData)
        {
            string strResult = "";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Stripping the outer brackets and turning each },{ into | leaves one
                // pipe-separated segment per object, e.g. [{"a":"1","b":"2"},{"a":"3","b":"4"}]
                // becomes "a":"1","b":"2"|"a":"3","b":"4".
                WorkFlowData = WorkFlowData.Replace("[{", "");
                WorkFlowData = WorkFlowData.Replace("}]", "");
                WorkFlowData = WorkFlowData.Replace("},{", "|");
                string[] Record = WorkFlowData.Split('|');
                // One buffer of seven slots is filled by column position and reused for every
                // record.
                string[] SubRecord = new string[7];
                for (int i = 0; i < Record.Length; i++)
                {
                    string[] Column = Record[i].Split(',');
                    for (int j = 0; j < Column.Length; j++)
                    {
                        // Keys are dropped: only the text between the first and second colon is
                        // kept, with quotes removed, so values map to slots purely by their order
                        // in the object.
                        string[] Cells = Column[j].Split(':');
                        SubRecord[j] = Cells[1].Replace("\"", "");
                        // Commas split the fields above, so a value holding a comma must arrive
                        // with ~ in its place; it is restored here.
                        SubRecord[j] = SubRecord[j].Replace("~", ",");
                    }

                    // The accessor is called once per record, before the next record is parsed.
                    strResult= objDB_WorkflowGraph.DB_Update_WorkFlowGraph_Coordinates(SubRecord);
                }

                return strResult;

            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Update_WorkFlowGraph_Coordinates' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes the token and login to the accessor and returns its string as is.
        /// </summary>
        public string Get_QueueMovementHistory(string TokenId, string LoginId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return objDB_WorkflowGraph.DB_Get_QueueMovementHistory(TokenId, LoginId);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Get_QueueMovementHistory' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns null when the accessor returns null, otherwise the settings as an array.
        /// </summary>
        public Class.DataContracts.DCWorkflow_Custom_Settings[] getWorkflowCustomSettings(string Login_Id)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (objDB_WorkflowGraph.DB_getWorkflowCustomSettings(Login_Id) != null)
                {
                    return objDB_WorkflowGraph.DB_getWorkflowCustomSettings(Login_Id).ToList<Class.DataContracts.DCWorkflow_Custom_Settings>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors here are not logged; they go out as a FaultException carrying the
                // innermost exception's message.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns every path of the workflow as a JSON array; ShowAllNodes is passed as a string
        /// to the accessor.
        /// </summary>
        public string Get_WorkflowAllPaths(int Workflow_ID, string ShowAllNodes)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ConvertDataTabletoString(objDB_WorkflowGraph.DB_GetAllWorkflowPaths(Workflow_ID, ShowAllNodes));
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'Get_WorkflowAllPaths' " + ex.InnerException.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs the USP_WF_GetAllPaths stored procedure on the common database and returns its
        /// table directly; both parameters are sent as strings, so WorkflowID 12 goes in as "12".
        /// </summary>
        public DataTable DB_GetAllWorkflowPaths(int WorkflowID, string ShowAllNodes)
        {
            DataTable objDT_NameValuePairs = new DataTable();
            IFINIQDBAccess objFINIQDB = null;
            try
            {
                IFinIQDBFactory objFINIQDBFactory = PELRORIO_DB_FACTORY.CreateFactory();
                objFINIQDB = objFINIQDBFactory.GetAccessor(DBN.CommonDBName);
                List<System.Data.IDbDataParameter> objParams = new List<IDbDataParameter>();
                objParams.Add(objFINIQDB.GetINParameter("@WorkflowID", WorkflowID.ToString(), DbType.String));
                objParams.Add(objFINIQDB.GetINParameter("@ShowAllNodes", ShowAllNodes.ToString(), DbType.String));
                return objFINIQDB.GetDataTableFromStProc("USP_WF_GetAllPaths", objParams.ToArray());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
