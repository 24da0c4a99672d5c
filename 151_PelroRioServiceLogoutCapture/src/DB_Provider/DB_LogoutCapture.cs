/*
 * Runs the stored procedure USP_Update_Login on the common database for one login id and reports
 * the result as a boolean. Each call creates the connection accessor and the parameter list in the
 * class-level fields, then sets both to null in its finally block. The fields therefore hold
 * values only while a call is running, and no state carries over from one call to the next.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.LogoutCapture.DataContract;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.Service.LogoutCapture.DB_Provider
{
    internal class DB_LogoutCapture
    {

        #region "Variables"

        private List<IDbDataParameter> parameters;
        private IFINIQDBAccess oConn;

        #endregion

        #region "METHODS"

        internal bool DB_Update_Login(string Login_Id)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();

                // A null or empty id skips the database.
                // A whitespace-only id is not empty and still reaches the procedure.
                if (!String.IsNullOrEmpty(Login_Id))
                {
                    parameters.Add(new SqlParameter("@LoginID", Login_Id.ToString()));
                    // The accessor's boolean result is passed back to the caller as is.
                    if (oConn.ExecuteStoredProc("USP_Update_Login", parameters.ToArray()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // An empty id counts as success, so the caller sees true even though the
                    // procedure was not called.
                    return true;
                }
            }
            catch (Exception pEx)
            {
                throw pEx;
            }
            finally
            {
                oConn = null;
                parameters = null;
            }
        }
        #endregion
    }
}
