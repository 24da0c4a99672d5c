/*
 * Service implementation behind IApplicationAccess. Every operation creates a new
 * DB_ApplicationAccess and passes its arguments through unchanged. It then returns either the
 * provider's bool, or the provider's DataTable converted with ToList<T>() and ToArray() into a
 * typed array. Any exception from the provider or from that conversion is wrapped in
 * PelroRioServiceException. The odb field is cleared in finally, so no provider instance survives
 * between calls, and the operations need no particular call order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ApplicationAccess.DB_Provider;
using PelroRio.Services.ApplicationAccess.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;



namespace PelroRio.Services.ApplicationAccess
{
    public class ApplicationAccess : IApplicationAccess
    {
        /// <summary>
        /// Holds the provider only for the length of one call. Each method assigns a new instance
        /// before its try block and sets it back to null in finally, whether the call returned or
        /// threw.
        /// </summary>
        private DB_ApplicationAccess odb;

        /// <summary>
        /// Each row of the provider's stored-procedure result becomes one ApplicationAccessUser
        /// element of the returned array.
        /// </summary>
        public  ApplicationAccessUser[] DB_Get_Accessible_Application_USer( string LoginID ,string GroupID)
        {
            DataTable dt = new DataTable();
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Get_Accessible_Application_USer(LoginID, GroupID).ToList<ApplicationAccessUser>().ToArray();
            }
            catch (Exception ex)
            {
                // Clients receive PelroRioServiceException for both database failures and
                // row-conversion failures, with the original exception passed to its constructor.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        public ApplicationAccessUser[] DB_Get_Accessible_Application_USerGroup(string LoginID, string GroupID)
        {
            DataTable dt = new DataTable();
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Get_Accessible_Application_USerGroup(LoginID, GroupID).ToList<ApplicationAccessUser>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        public bool DB_Insert_AccessibleApplicationUSer(string strApplicationAccess, string App_name, string strUID, string strLoginID, string StrPageGroupName)
        {
          
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Insert_AccessibleApplicationUSer(strApplicationAccess, App_name, strUID, strLoginID, StrPageGroupName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        /// <summary>
        /// The two sequence integers are passed on as ints; the provider turns them into strings
        /// before sending them.
        /// </summary>
        public bool DB_Insert_AccessibleApplicationUSerGroup(string strAppID, string strAppName, string StrPageGroupName, int Menu_Sequence, int Application_Sequence, string Active_YN, string sAppUser, string I_strDate)
        {
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Insert_AccessibleApplicationUSerGroup(strAppID, strAppName, StrPageGroupName, Menu_Sequence, Application_Sequence, Active_YN, sAppUser, I_strDate);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        /// <summary>
        /// Takes no input and returns one MenuHeader for each distinct non-empty caption of
        /// registered .aspx applications.
        /// </summary>
        public MenuHeader[] DB_Get_MenuHeader_Caption()
        {

            DataTable dt = new DataTable();
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Get_MenuHeader_Caption().ToList<MenuHeader>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        /// <summary>
        /// An empty MenuCaption returns entries under every menu header, and each entry's access
        /// flag is worked out for LoginId.
        /// </summary>
        public Menudetails[] DB_Get_Menu_SubDetails(string MenuCaption, string LoginId)
        {
            DataTable dt = new DataTable();
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Get_Menu_SubDetails(MenuCaption, LoginId).ToList<Menudetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        /// <summary>
        /// Either argument may be empty to drop that filter. L_ID is matched as a substring of the
        /// stored L_Id.
        /// </summary>
        public UserDetails[] DB_Get_Login_User_Details(string LoginID, string L_ID)
        {
            DataTable dt = new DataTable();
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Get_Login_User_Details(LoginID, L_ID).ToList<UserDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

        public AppDetails[] DB_Get_Details_loginpagegroup(string APP_ID)
        {

            DataTable dt = new DataTable();
            odb = new DB_ApplicationAccess();
            try
            {
                return odb.DB_Get_Details_loginpagegroup(APP_ID).ToList<AppDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                odb = null;
            }
        }

    }
}
