/*
 * Runs the stored procedure USP_UACViewByEntity against the common database for one entity and a
 * search text, and returns its result set as a DataTable. The service class in
 * UserAppAccessVIew.cs calls this and converts the table into data contracts.
 */
using System;
using System.Data;
using System.ServiceModel;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.UserAppAccessView
{
    /// <summary>
    /// Data access for the application access view, running one stored procedure per call against
    /// the PelroRio database.
    /// </summary>
    internal class DB_UserAppAccessVIew
    {

        internal DataTable DB_GetApplicationDetails(int EntityID, string strSearch = "")
        {
            DataTable dt = new DataTable();
            IFINIQDBAccess DB = null;
            try
            {
                DB =
                    PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The search text is wrapped in percent signs, so "abc" is sent as "%abc%", the
                // SQL LIKE form for substring matching. EntityID is passed as a string but typed
                // as Int32.
                IDbDataParameter[] arrParameters = new IDbDataParameter[] {
                               DB.GetINParameter("@SearchText","%" + strSearch + "%",DbType.String )
                             , DB.GetINParameter("@EntityID",EntityID.ToString(),DbType.Int32 )
                    };
                dt =
                   DB.GetDataTableFromStProc("USP_UACViewByEntity",
                  arrParameters);
                return dt;
            }
            catch (Exception ex)
            {

                // Rethrows unchanged; the service layer wraps and logs the exception.
                throw;
            }
            finally
            {
                DB = null;
            }
        }
    }
}
