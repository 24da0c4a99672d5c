/*
 * Fetches, for a deal number, the logins returned by the stored procedure
 * USP_GetAttentionMarkerLogins_New from the common database, through two internal methods that run
 * the same steps. Each call gets an accessor from the database factory, keeps it in the shared
 * oConn field while the call runs and clears it in finally.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.DB_Provider
{
    internal class DBWorkflowCallback
    {
        private StringBuilder SQLData;
        /// <summary>
        /// Holds an accessor only while a query method runs; it is set to null between calls.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Supplied by the caller; it receives both row counts and error text.
        /// </summary>
        private Logger oLogger;

        #region Constructors
        public DBWorkflowCallback(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        #endregion

        #region Database Functions
        internal DataTable DB_GetUsers(string Internal, string type)
        {
            SQLData = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable result_Table = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                // The Internal argument is sent as the procedure's @DealNO parameter.
                lstParam.Add(oConn.GetINParameter("@DealNO", Internal, DbType.String));
                result_Table = oConn.GetDataTableFromStProc("USP_GetAttentionMarkerLogins_New", lstParam.ToArray());
                // The row count is written through the error log method, so successful calls also
                // appear there.
                oLogger.LogErrorMessage("DB_GetUsers results count " + result_Table.Rows.Count);
                return result_Table;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUsers' " + ex.Message);
                // Rethrows with the message text only; the original exception is not attached as
                // the inner exception, so its type and stack do not reach the caller.
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
            }
        }

        internal DataTable DB_GetUsersForWorkflowRefresh(string Internal, string type)
        {
            SQLData = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable result_Table = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> lstParam = new List<IDbDataParameter>();
                lstParam.Add(oConn.GetINParameter("@DealNO", Internal, DbType.String));
                result_Table = oConn.GetDataTableFromStProc("USP_GetAttentionMarkerLogins_New", lstParam.ToArray());
                // Logs under the name DB_GetUsers, so entries from both methods look the same.
                oLogger.LogErrorMessage("DB_GetUsers results count " + result_Table.Rows.Count);
                return result_Table;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUsers' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;

            }
        }

        #endregion
    }
}
