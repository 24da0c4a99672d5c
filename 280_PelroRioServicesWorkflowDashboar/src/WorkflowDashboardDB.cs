/*
 * Runs the dashboard's stored procedures against the common database and hands each result back as
 * a DataTable. Each method logs its begin and end and gets a database accessor from the factory.
 * It binds the date range, login and entity as SQL parameters, plus a workflow id for the
 * queue-wise query, and returns the procedure's table. Any failure is logged and rethrown as a
 * FaultException carrying the innermost exception's message. The accessor field is cleared in
 * every finally block, so each call builds a new one and no accessor carries over between calls.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDashboard
{
    internal class WorkflowDashboardDB
    {
        /// <summary>
        /// Holds the accessor only for the length of one call; it is null between calls because
        /// every method resets it in finally.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        private Logger oLogger;

        /// <summary>
        /// The logger is supplied by the service and shared with it, so both layers write to the
        /// same log.
        /// </summary>
        public WorkflowDashboardDB(Logger oLog)
        {
            oLogger = oLog;
        }

        /// <summary>
        /// Returns the rows of USP_WF_GetDashboardTokenCount for the given range, login and entity;
        /// the strings are bound as given, with no parsing or checks here.
        /// </summary>
        internal DataTable DB_getTokenData(string fromDate, string toDate, string loginId, string entityId)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[4];
                oLogger.WriteMethodBeginDebugSymbol();

                // The null check always passes on entry, since the previous call's finally set the
                // field back to null.
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParams[0] = new SqlParameter("@fromDate ", fromDate);
                oParams[1] = new SqlParameter("@toDate ", toDate);
                oParams[2] = new SqlParameter("@loginId ", loginId);
                oParams[3] = new SqlParameter("@entityId ", entityId);

                oLogger.LogDebugMessage("Before Calling of 'GetDataTable FROM SP : USP_WF_GetDashboardTokenCount' inside FUNCTION: DB_getTokenData");
                return oConn.GetDataTableFromStProc("USP_WF_GetDashboardTokenCount", oParams);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getTokenData' FUNCTION ");
                // GetBaseException skips wrapper exceptions, so the fault message is that of the
                // innermost cause.
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable FROM SP : USP_WF_GetDashboardTokenCount' inside FUNCTION: DB_getTokenData");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        /// <summary>
        /// Runs the same stored procedure with the same four parameters as DB_getTokenData, so it
        /// returns the same table.
        /// </summary>
        internal DataTable DB_getWFName(string fromDate, string toDate, string loginId, string entityId)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[4];
                oLogger.WriteMethodBeginDebugSymbol();

                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParams[0] = new SqlParameter("@fromDate ", fromDate);
                oParams[1] = new SqlParameter("@toDate ", toDate);
                oParams[2] = new SqlParameter("@loginId ", loginId);
                oParams[3] = new SqlParameter("@entityId ", entityId);

                oLogger.LogDebugMessage("Before Calling of 'GetDataTable FROM SP : USP_WF_GetDashboardTokenCount' inside FUNCTION: DB_getWFName");
                return oConn.GetDataTableFromStProc("USP_WF_GetDashboardTokenCount", oParams);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getWFName' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable FROM SP : USP_WF_GetDashboardTokenCount' inside FUNCTION: DB_getWFName");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        /// <summary>
        /// Queue-wise query: the fifth parameter narrows USP_WF_GetDashboardQueuewiseData to one
        /// workflow id.
        /// </summary>
        internal DataTable DB_getWFTokenList(string fromDate, string toDate, string loginId, string entityId, string wfId)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[5];
                oLogger.WriteMethodBeginDebugSymbol();

                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParams[0] = new SqlParameter("@fromDate ", fromDate);
                oParams[1] = new SqlParameter("@toDate ", toDate);
                oParams[2] = new SqlParameter("@loginId ", loginId);
                oParams[3] = new SqlParameter("@entityId ", entityId);
                oParams[4] = new SqlParameter("@wfId", wfId);

                oLogger.LogDebugMessage("Before Calling of 'GetDataTable FROM SP : USP_WF_GetDashboardQueuewiseData' inside FUNCTION: DB_getWFTokenList");
                return oConn.GetDataTableFromStProc("USP_WF_GetDashboardQueuewiseData", oParams);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getWFTokenList' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable FROM SP : USP_WF_GetDashboardQueuewiseData' inside FUNCTION: DB_getWFTokenList");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }
    }
}
