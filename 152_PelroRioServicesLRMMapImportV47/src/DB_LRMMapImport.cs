/*
 * Runs four stored procedures against the database that PELRORIO_DB_FACTORY resolves for
 * DBN.CommonDBName. Three are lookups that hand back the procedure's result set as a DataTable,
 * and one is an insert that returns the accessor's success flag. Each method gets a fresh
 * accessor, binds its string arguments as input parameters and clears the accessor field in
 * finally, so no accessor outlives a call. Exceptions reach the caller with their type unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core; 
using static PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY;
using System.Data.SqlClient;

namespace PelroRio.Services.LRMMapImport.V47
{
    public class DB_LRMMapImport
    {
        StringBuilder strSQL;
        /// <summary>
        /// Holds an accessor only for the span of one method call: every method assigns it before
        /// use and nulls it in finally.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        List<IDbDataParameter> ParamList;

        /// <summary>
        /// Passes the staff id to USP_LRMMapImport_CheckExistRM and returns its rows unfiltered;
        /// the service layer turns this table into DC_RM objects.
        /// </summary>
        internal DataTable DB_Check_Exist_RM(string strStaffId)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pars = new IDbDataParameter[1];
                pars[0] = I_dbConn.GetINParameter("@strStaffId", strStaffId, DbType.String);
                // The procedure is called by name with the parameter array, so "@strStaffId" must
                // match the procedure's declared parameter name.
                DataTable table = I_dbConn.GetDataTableFromStProc("USP_LRMMapImport_CheckExistRM", pars);
                int Row_Count = table.Rows.Count;
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs on both success and failure, so the next call on this instance always
                // asks the factory for a new accessor.
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same pattern as the staff lookup, but for a login id; the result feeds DC_Login
        /// conversion in the service.
        /// </summary>
        internal DataTable DB_Check_Exist_Login(string strLogin)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pars = new IDbDataParameter[1];
                pars[0] = I_dbConn.GetINParameter("@strLogin", strLogin, DbType.String);
                DataTable table = I_dbConn.GetDataTableFromStProc("USP_LRMMapImport_CheckExistLogin", pars);
                int Row_Count = table.Rows.Count;
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Sends login and staff id together as two parameters, in that order, and returns the
        /// procedure's rows for DC_LoginRM conversion.
        /// </summary>
        internal DataTable DB_Check_Exist_LoginRM(string strLogin, string strStaffId)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pars = new IDbDataParameter[2];
                pars[0] = I_dbConn.GetINParameter("@strLogin", strLogin, DbType.String);
                pars[1] = I_dbConn.GetINParameter("@strStaffId", strStaffId, DbType.String);
                DataTable table = I_dbConn.GetDataTableFromStProc("USP_LRMMapImport_CheckExistLoginRM", pars);
                int Row_Count = table.Rows.Count;
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the flag that ExecuteStoredProc reports rather than a result set; a false result
        /// is returned to the caller, not thrown.
        /// </summary>
        internal bool DB_Insert_LoginRMMap(string strLogin, string strRM)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] pars = new IDbDataParameter[2];
                pars[0] = I_dbConn.GetINParameter("@strLogin", strLogin, DbType.String);
                pars[1] = I_dbConn.GetINParameter("@strRM", strRM, DbType.String);
                // The if/else passes the accessor's boolean straight through: true gives true and
                // false gives false.
                if (I_dbConn.ExecuteStoredProc("USP_LRMMapImport_Insert_LoginRMMap", pars))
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
                I_dbConn = null;
                strSQL = null;
            }
        }
    }
}
