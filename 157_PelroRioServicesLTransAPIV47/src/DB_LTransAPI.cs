/*
 * Fetches a customer's latest transactions for one portfolio by running a stored procedure with
 * both values as string input parameters and returning the resulting DataTable to the caller.
 */
namespace PelroRio.Services.LTransAPI.V47 {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PelroRio.SVCLib.Core.DB;
    class DB_LTransAPI {
        /// <summary>
        /// A fresh accessor is obtained on each call and cleared in the finally block, so no
        /// connection state carries between calls.
        /// </summary>
        private IFINIQDBAccess I_dbConn;
        internal DataTable DB_GetCustomerLatestTransactions(string CustomerId, string Portfolio)
        {
            List<IDbDataParameter> spParams = null;
            try
            {
                //open database connection
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                spParams = new List<IDbDataParameter>();
                spParams.Add(I_dbConn.GetINParameter("@CutomerID", CustomerId, DbType.String));
                spParams.Add(I_dbConn.GetINParameter("@Portfolio", Portfolio, DbType.String));
                
                // The stored procedure's name is fixed here. Its rows go back unchanged for the
                // service layer to map.
                return I_dbConn.GetDataTableFromStProc("USP_GetCustomerLatestTransactions", spParams.ToArray());
                
            } catch (Exception ex) {
                throw ex;
            } finally {
                I_dbConn = null;
                spParams = null;
            }
        }
    }
}
