/*
 * Fetches the logins tied to one RFQ ID by running USP_GetLoginsForRFQ on the main database, and
 * returns the rows as a DataTable. Each call creates its own accessor in the oConn field and
 * clears it afterwards. Failures are logged and then rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DB_Provider
{
    internal class DBWorkflowCallback
    {
        private System.Text.StringBuilder SQLData;
        private IFINIQDBAccess oConn;
        private Logger oLogger;

        #region constructors
        public DBWorkflowCallback(Logger oLogger)
        {
            this.oLogger = oLogger;
        }
        #endregion constructors


        internal DataTable DB_GetUsers(string Internal, string type)
        {
            SQLData = new System.Text.StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_MAIN);
            DataTable dataTable = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_MAIN);
                List<IDbDataParameter> listParam = new List<IDbDataParameter>();
                listParam.Add(oConn.GetINParameter("@RFQID", Internal, DbType.String));
                dataTable = oConn.GetDataTableFromStProc("USP_GetLoginsForRFQ", listParam.ToArray());
                oLogger.LogInformationMessage("DB_GetUsers results count " + dataTable.Rows.Count);
                return dataTable;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUsers' " + ex.Message);
                // Only the message is carried over, so callers get a plain Exception without the
                // original exception type or stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Clearing the field means no accessor stays referenced between calls.
                oConn = null;
            }
        }
    }
}
