/*
 * Reads workflow access-matrix data and lookup lists from the common database, and runs a stored
 * procedure for a matrix cell change. Results go back to the service layer as DataTables or a
 * success flag. Each method follows one pattern: create a StringBuilder and a database accessor
 * from PELRORIO_DB_FACTORY for DBN.CommonDBName, bind parameters or build a query, execute it, and
 * clear both fields in finally. The two matrix methods call stored procedures with bound input
 * parameters. The four lookup methods each build a sorted single-table SELECT. Exceptions are
 * rethrown to the caller.
 */
namespace PelroRio.Services.WorkflowAccess.V47
{
    using System;
    using System.Text;

    using System.Linq;

    using System.Data;


    using PelroRio.SVCLib.Core.DB;

    using System.Data.SqlClient;   

    public class DB_PelroRio_WorkflowAccess
    {
        /// <summary>
        /// Query buffer held by the instance. Each method assigns a new one at the start and sets
        /// it to null in finally, so it holds nothing between calls.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database. Each method fetches a new one from the factory before
        /// use and sets it to null in finally.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Runs the GetALLAccessMatrixs_New stored procedure with the matrix name and four filter
        /// strings, each bound as a String input parameter, and returns the resulting table. The
        /// table is returned as the procedure produced it, whether null, empty or filled; the
        /// service layer decides what an empty result means.
        /// </summary>
        internal DataTable DB_GetWorkflowAccessData(string MatrixName, string filtergroup,string Filterworkflow,string FilterQueue,string FilterButton)
        {
            DataTable oDT = new DataTable();
            IDbDataParameter[] oParms = new IDbDataParameter[9];
            try
            {

                strSQL = new StringBuilder();
                // The accessor must exist before the parameters are made, because GetINParameter
                // is called on it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParms[0] = oConn.GetINParameter("@MatrixName", MatrixName, System.Data.DbType.String);
                oParms[1] = oConn.GetINParameter("@filtergroup", filtergroup, System.Data.DbType.String);
                oParms[2] = oConn.GetINParameter("@Filterworkflow", Filterworkflow, System.Data.DbType.String);
                oParms[3] = oConn.GetINParameter("@FilterQueue", FilterQueue, System.Data.DbType.String);
                oParms[4] = oConn.GetINParameter("@FilterButton", FilterButton, System.Data.DbType.String);

                // The parameter names bound above must match the ones the stored procedure
                // declares; the five values sit in slots 0 to 4 of the array.
                oDT = oConn.GetDataTableFromStProc("GetALLAccessMatrixs_New", oParms);  
              
                
                if (oDT != null)
                {
                    int iCnt = oDT.Rows.Count;

                    return oDT;
                }
                else
                {
                    return oDT;
                }
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; the finally block below still runs and clears both
                // fields.
                throw ex;
            }
            finally
            {
                // Runs on every exit, success or exception, so the fields never keep an accessor
                // or builder from a finished call.
                oConn = null;
                strSQL = null;
            }
        }       
        /// <summary>
        /// No setup is needed here, because each method creates its own builder and accessor.
        /// </summary>
        public DB_PelroRio_WorkflowAccess()
        {
        }

        /// <summary>
        /// Runs the GetAccessMatrix stored procedure with six values that describe one matrix cell
        /// change. The values are bound in order to slots 0 to 5 as String inputs, and the boolean
        /// from ExecuteStoredProc is passed straight back to the caller.
        /// </summary>
        internal bool DB_AccessMatrixcellchange(string cellvalue, string loginname, string workflowname,
             string workflowcode, string buttonqueuename, string accessmatrixname)
        {
            string log_Details = string.Empty;

            try
            {
                IDbDataParameter[] oParms = new IDbDataParameter[8];
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParms[0] = oConn.GetINParameter("@cellvalue", cellvalue, System.Data.DbType.String);
                oParms[1] = oConn.GetINParameter("@loginname", loginname, System.Data.DbType.String);
                oParms[2] = oConn.GetINParameter("@workflowname", workflowname, System.Data.DbType.String);
                oParms[3] = oConn.GetINParameter("@workflowcode", workflowcode, System.Data.DbType.String);
                oParms[4] = oConn.GetINParameter("@buttonqueuename", buttonqueuename, System.Data.DbType.String);
                oParms[5] = oConn.GetINParameter("@accessmatrixname", accessmatrixname, System.Data.DbType.String);
                
                if (oConn.ExecuteStoredProc("GetAccessMatrix", oParms))
                {
                    return true;
                }
                else
                {
                    return false;
                }                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }           

        }

        /// <summary>
        /// Lists workflow types as WTM_Title and WTM_Code, sorted by title, from the
        /// Workflow_Type_Master table of the common database.
        /// </summary>
        internal DataTable DB_GetWorkflow()
        {
            DataTable oDT = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // AppendLine ends each fragment with a newline, and each fragment begins with a
                // space, so the column list and the table name stay separated in the final text.
                // The database name is concatenated into the query rather than bound, since SQL
                // Server does not accept an object name as a parameter.
                strSQL.AppendLine(" Select WTM_Title,WTM_Code from ");
                // The db..table form names the table in the database's default schema. WITH
                // (NOLOCK) reads without taking shared locks, so rows from uncommitted
                // transactions may appear.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master  WITH (NOLOCK) order by WTM_Title asc ");
                oDT = oConn.GetDataTable(strSQL.ToString());

                if (oDT != null)
                {
                    int iCnt = oDT.Rows.Count;
                    return oDT;
                }
                else
                {
                    return oDT;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        
        /// <summary>
        /// Lists queue names from QueueMaster, sorted ascending, using the same query pattern as
        /// DB_GetWorkflow.
        /// </summary>
        internal DataTable DB_GetQueueName()
        {
            DataTable oDT = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                
                strSQL.AppendLine(" Select QM_Name from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH (NOLOCK) order by QM_Name asc ");
                oDT = oConn.GetDataTable(strSQL.ToString());

                if (oDT != null)
                {
                    int iCnt = oDT.Rows.Count;

                    return oDT;
                }
                else
                {
                    return oDT;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Lists user IDs from the Users table, sorted ascending, using the same pattern.
        /// </summary>
        internal DataTable DB_GetUsername()
        {
            DataTable oDT = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" Select U_Id from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Users WITH (NOLOCK) order by U_Id asc ");
                oDT = oConn.GetDataTable(strSQL.ToString());

                if (oDT != null)
                {
                    int iCnt = oDT.Rows.Count;

                    return oDT;
                }
                else
                {
                    return oDT;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Lists workflow button captions from Workflow_Buttons, sorted ascending; like the other
        /// lookups, it returns the table even when it has no rows.
        /// </summary>
        internal DataTable DB_GetButtonname()
        {
            DataTable oDT = new DataTable();
            try
            {

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" Select WB_Caption from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons WITH (NOLOCK) order by WB_Caption asc");
                oDT = oConn.GetDataTable(strSQL.ToString());

                if (oDT != null)
                {
                    int iCnt = oDT.Rows.Count;

                    return oDT;
                }
                else
                {
                    return oDT;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }
}
