/*
 * Looks up the logins linked to an RFQ. It calls a stored procedure on the common database and
 * returns the rows as a DataTable, logging either the row count or the error.
 */
using PelroRio.DataContracts.WSCallback.SpreadEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.DB_Provider.SpreadEngine
{
    internal class DBWorkflowCallback
    {
        private StringBuilder SQLData;
        private IFINIQDBAccess oConn;
        private Logger oLogger;
        public DBWorkflowCallback(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        #region Database retrival methods
        /// <summary>
        /// This method is used to retrive login details related to an RFQ to push response to booking box
        /// </summary>
        internal DataTable DB_GetUsers(string Internal, string type)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDT = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                List<IDbDataParameter> oParam = new List<IDbDataParameter>();
                // The identifier passed in Internal is bound as the @RFQID string input of the
                // procedure.
                oParam.Add(oConn.GetINParameter("@RFQID", Internal, DbType.String));
                oDT = oConn.GetDataTableFromStProc("USP_GetLoginsForRFQ", oParam.ToArray());
                oLogger.LogInformationMessage("DB_GetUsers results count " + oDT.Rows.Count.ToString());
                return oDT;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUsers' " + ex.Message);
                // Rethrows as a new plain Exception that holds only the original message, so
                // callers see neither the original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Clears the shared accessor field after every call, whether the query succeeded
                // or threw.
                oConn = null;
            }
        }

        #endregion
    }
}
