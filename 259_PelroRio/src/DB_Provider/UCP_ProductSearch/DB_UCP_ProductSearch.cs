/*
 * Runs the UCPGetProductDetails stored procedure on the common database with the search text as
 * its one string parameter, and returns the result table, or null if any exception is raised.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.DB_Provider.UCP_ProductSearch
{
    class DB_UCP_ProductSearch
    {
        IFINIQDBAccess oConn;
        internal DataTable DB_GetProductDetails(string sSearch)
        {
            // The accessor is fetched on every call.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParams = new IDbDataParameter[1];

            try
            {

                oParams[0] = oConn.GetINParameter("@SearchLike", sSearch, DbType.String);
                return oConn.GetDataTableFromStProc(@"UCPGetProductDetails", oParams);

            }
            catch (Exception)
            {
                // Errors are swallowed here, so callers see null instead of an exception.
                return null;
            }
            finally
            {
                oConn = null;
            }
        }
    }
}
