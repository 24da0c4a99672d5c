/*
 * Runs three stored procedures against the common database and returns each result as a DataTable.
 * Each method gets a fresh accessor from the factory into the shared field, binds its parameters,
 * calls the procedure, and clears the field in finally, so the field holds an accessor only while
 * one call is running. Failures are logged as critical and rethrown, so the caller's own catch
 * decides what the client sees.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;

namespace EQConnectWatchListServer.DBOperations
{
    public class DB_PelroRioWatchListService
    {
        private PelroRio.SVCLib.Core.DB.IFINIQDBAccess objDBAcc;

        public DataTable DB_GetDefaultSettings(Logger oLogger, string UserID)
        {
            IDbDataParameter[] pars = new IDbDataParameter[2];
            DataTable dtDefaultSettings = new DataTable();
            try
            {
                // The accessor is fetched again on every call, because the finally block below
                // always leaves the field null.
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                pars[0] = objDBAcc.GetINParameter("@UserID", UserID, DbType.String);
                return objDBAcc.GetDataTableFromStProc("USP_getWatchListDefaultSettings", pars);
            }
            catch (Exception ex)
            {
                oLogger.LogCriticalMessage(ex.ToString());
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        public DataTable DB_setDefaultSettings(Logger oLogger, string userID, DataTable dtSettings)
        {
            IDbDataParameter[] pars = new IDbDataParameter[2];
            DataTable dtDefaultSettings = new DataTable();
            try
            {
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                pars[0] = objDBAcc.GetINParameter("@userID", userID, DbType.String);
                // A DataTable given as a SqlParameter value is sent as a table-valued parameter,
                // so its columns have to line up with the table type the procedure declares. The
                // user ID travels as a separate scalar parameter next to it.
                pars[1] = new SqlParameter("@UDTWatchListDefaultSettings", dtSettings);

                // The procedure's result is returned to the caller, even though the service layer
                // only checks whether an exception was thrown.
                return objDBAcc.GetDataTableFromStProc("USP_setWatchListDefaultSettings", pars);
            }
            catch (Exception ex)
            {
                oLogger.LogCriticalMessage(ex.ToString());
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }
        
        /// <summary>
        /// FOR KYB_Dashboard
        /// </summary>
        public DataTable DB_getKYBDashboardDetails(Logger oLogger, string Date)
        {
            IDbDataParameter[] pars = new IDbDataParameter[2];
            DataTable dtDefaultSettings = new DataTable();
            try
            {
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                // The date goes through as an unparsed string, so its format is whatever the
                // procedure expects.
                pars[0] = objDBAcc.GetINParameter("@ForDate", Date, DbType.String);
                return objDBAcc.GetDataTableFromStProc("KYB_Dashboard", pars);
            }
            catch (Exception ex)
            {
                oLogger.LogCriticalMessage(ex.ToString());
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }
    }
}
