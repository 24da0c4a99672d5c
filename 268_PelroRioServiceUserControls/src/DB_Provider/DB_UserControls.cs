/*
 * Sets an application's shell type in the common database by calling the
 * USP_Update_Registration_forCapsule stored procedure with the shell type, application id and
 * name. The accessor and parameter list are fields created afresh on each call and cleared in
 * finally, and any exception is rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.Service.UserControls.DataContract;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Service.UserControls.DB_Provider
{
    class DB_UserControls
    {
        List<IDbDataParameter> parameters;
        IFINIQDBAccess oConn;

        internal bool DB_UpdateShellType(string ShellType, string App_Id, string App_Name)
        
        {
            
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 

                parameters = new List<IDbDataParameter>();
                // An empty App_Id skips the stored procedure entirely, and the method still
                // reports success by returning true.
                if (Convert.ToString(App_Id) != string.Empty)
                    {
                        parameters.Add(new SqlParameter("@ShellType", ShellType.ToString()));
                        parameters.Add(new SqlParameter("@App_Id", App_Id.ToString()));
                        parameters.Add(new SqlParameter("@App_Name", App_Name.ToString()));

                        // Whatever boolean the accessor reports for the procedure is returned
                        // unchanged.
                        if (oConn.ExecuteStoredProc("USP_Update_Registration_forCapsule", parameters.ToArray()) == true)
                        {
                            return true;
                        }
                        return false;
                    }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                parameters = null;
            }
        }

    }
}
