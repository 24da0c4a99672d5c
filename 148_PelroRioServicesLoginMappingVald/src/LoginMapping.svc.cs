/*
 * Implements the service contract by creating a fresh DB_LoginMapping for each call. Each read
 * converts the returned DataTable into an array of the contract type through the ToList extension
 * from the NDLib extended-methods namespace. Any exception is wrapped in a
 * PelroRioServiceException labelled with the operation name, so callers receive that type rather
 * than the raw database error. Because every call builds its own DB_LoginMapping, the shared oCon
 * and param fields in that class are never used by two requests at once.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.LoginMapping_Valdanix.DataContract;
using System.Data;
using PelroRio.Services.LoginMapping_Valdanix.DB_Provider;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.LoginMapping_Valdanix
{
    public class LoginMapping : ILoginMapping
    {

        public DC_Logins[] GetLogins()
        {
            try
            {
                DataTable dt = new DataTable();
                DB_LoginMapping login = new DB_LoginMapping();
                // ToList<DC_Logins> turns the rows into contract objects, and ToArray copies them
                // into the array type the contract declares. An empty table gives an empty array.
                return login.db_getLogins().ToList<DC_Logins>().ToArray();
            }
            catch (Exception ex)
            {
                // The string passed with the wrapped exception names the failing operation, so
                // each catch here carries its own label.
                throw new PelroRioServiceException(ex, "GetLogins()");
            }
        }

        public DC_LoginRMMap[] getLoginRMMap(string LoginID)
        {
            try
            {
                DataTable dt = new DataTable();
                DB_LoginMapping login = new DB_LoginMapping();
                // Rows from Login_RM_Map become DC_LoginRMMap objects, one per row.
                return login.db_getLoginRMMap(LoginID).ToList<DC_LoginRMMap>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "getLoginRMMap()");
            }
        }

        public DC_LoginBookMap[] getLoginBookMap(string LoginID)
        {
            try
            {
                DataTable dt = new DataTable();
                DB_LoginMapping login = new DB_LoginMapping();
                // Only book mappings whose book and entity both matched the inner joins come back
                // here.
                return login.db_getLoginBookMap(LoginID).ToList<DC_LoginBookMap>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "getLoginBookMap()");
            }
        }

        public DC_PersonalSettings[] getPersonalSettings(string LoginID)
        {
            try
            {
                DataTable dt = new DataTable();
                DB_LoginMapping login = new DB_LoginMapping();
                return login.db_getPersonalSettings(LoginID).ToList<DC_PersonalSettings>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "getPersonalSettings()");
            }
        }

        public DC_EntityMemberMap[] getEntityMemberMap(string LoginID)
        {
            try
            {
                DataTable dt = new DataTable();
                DB_LoginMapping login = new DB_LoginMapping();
                return login.db_getEntityMemberMap(LoginID).ToList<DC_EntityMemberMap>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "getEntityMemberMap()");
            }
        }

        public DC_ApplicationAccess[] getApplicationAccess(string LoginID, string UserID)
        {
            try
            {
                DataTable dt = new DataTable();
                DB_LoginMapping login = new DB_LoginMapping();
                // Both ids are passed on. The rows returned are those db_getAppAccess selects by
                // L_Id.
                return login.db_getAppAccess(LoginID, UserID).ToList<DC_ApplicationAccess>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "getApplicationAccess()");
            }
        }

        /// <summary>
        /// Returns nothing, so success is signalled only by the absence of an exception. A table
        /// name that db_insertdata does not recognise also returns normally.
        /// </summary>
        public void insertData(string xml, string tableNmae, string mapAction,string LoginID)
        {
            try
            {
                DB_LoginMapping login = new DB_LoginMapping();
                login.db_insertdata(xml, tableNmae, mapAction, LoginID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "insertData()");
            }
        }
    }
}
