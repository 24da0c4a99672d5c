/*
 * Fetches login and customer detail rows from stored procedures in a common database and returns
 * them as DataTables. Each method asks the factory for a new accessor on DBN.CommonDBName, binds
 * one string input parameter and calls its own procedure, so no state is kept between calls.
 * Failures from the factory, the parameter binding or the procedure call reach the caller as
 * exceptions.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace PelroRio.Services.LoginRMCustDetailsService.V47.DB_Provider
{
    internal class DB_LoginRMCustDetailsService
    {
        internal DataTable DB_GetLoginRMCustDetailsService(string sEntityID)
        {
            DataTable dtReturn;

            IFINIQDBAccess oAccessor = null;

            try
            {
                StringBuilder strSQLStmt = new StringBuilder();

                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor( DBN.CommonDBName);

                List<System.Data.IDbDataParameter> IDBParams = new List<IDbDataParameter>();

                IDBParams.Add(oAccessor.GetINParameter("@I_Entity_ID", sEntityID, DbType.String));

                dtReturn = oAccessor.GetDataTableFromStProc("Get_LoginRMCustomerDetails", IDBParams.ToArray());
                return dtReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal DataTable DB_GetLoginRMDetailsService(string customerID)
        {
            DataTable dtReturn;

            IFINIQDBAccess oAccessor = null;

            try
            {
                StringBuilder strSQLStmt = new StringBuilder();

                oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<System.Data.IDbDataParameter> IDBParams = new List<IDbDataParameter>();

                IDBParams.Add(oAccessor.GetINParameter("@customerID", customerID, DbType.String));

                dtReturn = oAccessor.GetDataTableFromStProc("Get_LoginCustomerDetails", IDBParams.ToArray());
                return dtReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
